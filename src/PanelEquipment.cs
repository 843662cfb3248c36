/*
 * Shows a hero's portrait, stats and equipped items, and lets the player rearrange gear with the
 * inventory panel beside it. Set chooses the hero and fills the text. Show then positions this
 * panel, opens the inventory next to it and fills one slot per equipment entry. On the frame input
 * is released, the slots are written back to the hero and the stats refreshed, so drags take
 * effect on drop. The experience button trades one diamond for a tenth of the experience the hero
 * needs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Panel for inspect information about hero and modify equipment
/// </summary>
public class PanelEquipment : Panel
{
    private RawImage mCharacter;
    private Text mMain;
    private Text mStats;
    private Text mBonus;
    private Slider _sliderExp;

    private Hero mHero;
    private Button _expButton;

    public Hero Hero{
        get { return mHero; }
    }

    private RectTransform _slots;
    private Item[] _items;
    private SlotType _currentSelected = SlotType.None;
    private SlotType[] SlotsToCheck = new [] { SlotType.Belt, SlotType.Boots, SlotType.Chest, SlotType.Hands, SlotType.Head, SlotType.Legs, SlotType.Neck, SlotType.Ring, SlotType.Shoulders, SlotType.Weapon };

    public PanelEquipment()
    {
     
    }

    public override void Awake()
    {
        base.Awake();

        mCharacter = transform.Find("Character").GetComponent<RawImage>();

        mMain = transform.Find("MainInfo").GetComponent<Text>();
        mStats = transform.Find("Stats/Text").GetComponent<Text>();
        mBonus = transform.Find("Stats/Bonus").GetComponent<Text>();
        _sliderExp = transform.Find("SliderExp").GetComponent<Slider>();
        _slots = transform.Find("Slots").GetComponent<RectTransform>();

        // There is one Item per child of Slots, in child order. Show reads mHero.Equipment with
        // the same index, so the child order must match the hero's equipment order.
        _items = new Item[_slots.childCount];
        _expButton = transform.Find("ButtonExp").GetComponent<Button>();

        for (int i = 0; i < _items.Length; i++){
            _items[i] = _slots.GetChild(i).GetComponent<Item>();
        }
    }

    public void Set(Hero hero)
    {
        mHero = hero;
        mCharacter.texture = Content.Get<Texture>("RenderTextures/" + mHero.mData.mType);
        mCharacter.SetNativeSize();
        RefreshStats();
    }

    public void RefreshStats()
    {
        // Labels are looked up through Language on every refresh, and the {n} slots take the
        // arguments in the order listed below.
        mMain.text = string.Format("{0}\n" +
                                   "" + Language.GetString(TranslateState.Level) + ": {1}\n" +
                                   "" + Language.GetString(TranslateState.Class) + ": {2}\n" +
                                   "" + Language.GetString(TranslateState.Health) + ": {3}\n",
                                  mHero.mData.mType, mHero.Level, Language.GetString(mHero.mData.mClassName), mHero.Health);

        mStats.text = string.Format("" + Language.GetString(TranslateState.Strength) + ": {0}\n" +
                                    "" + Language.GetString(TranslateState.Magic) + ": {1}\n" +
                                    "" + Language.GetString(TranslateState.Vitality) + ": {2}\n" +
                                    "" + Language.GetString(TranslateState.AttackPower) + ": {3}\n" +
                                    "" + Language.GetString(TranslateState.MagicPower) + ": {4}\n" +
                                    "" + Language.GetString(TranslateState.HitChance) + ": {5}%\n" +
                                    "" + Language.GetString(TranslateState.CritChance) + ": {6}%\n",
                                    mHero.Strength, mHero.Magic, mHero.Vitality, mHero.AttackPower, mHero.MagicPower, mHero.HitChance, mHero.CritChance);

        // Bonuses use the same seven rows as mStats, so each + value lines up beside its stat; the
        // last row has no trailing newline.
        mBonus.text = string.Format("+{0}\n" +
                                    "+{1}\n" +
                                    "+{2}\n" +
                                    "+{3}\n" +
                                    "+{4}\n" +
                                    "+{5}\n" +
                                    "+{6}",
                                    mHero.GetItemBonus(ParameterType.Strength),
                                    mHero.GetItemBonus(ParameterType.Magic),
                                    mHero.GetItemBonus(ParameterType.Vitality),
                                    mHero.GetItemBonus(ParameterType.AttackPower),
                                    mHero.GetItemBonus(ParameterType.MagicPower),
                                    mHero.GetItemBonus(ParameterType.HitChance),
                                    mHero.GetItemBonus(ParameterType.CritChance));

        _sliderExp.value = mHero.ExperienceNormalized;
    }

    public override void Show()
    {
        base.Show();
        SetPosition(new Vector2(-280, -40));
        // Passes this panel to the inventory and places it at (310, -10), to the right of this
        // panel at (-280, -40).
        ManagerUI.GetPanel<PanelInventory>().Show(this, new Vector2(310, -10));
        ManagerUI.Set3DRenderer(true);

        for (int i = 0; i < _items.Length; i++){
            // ItemType.None marks an empty slot; any other type is looked up in Content for its
            // data.
            if (mHero.Equipment[i] == ItemType.None){
                _items[i].SetEmpty();
            } else {
                _items[i].Set(Content.GetItemData(mHero.Equipment[i]));
            }
        }

        SetButtonExpActive();
    }

    public override void Hide()
    {
        base.Hide();
        ManagerUI.Set3DRenderer(false);
    }

    void Update()
    {
        UpdateItemsStatictics();
    }

    private void UpdateItemsStatictics()
    {
        // Slots are written back only on the frame input is released, which is when a drag ends.
        // SetEquipment receives all slots at once.
        if (GameInput.InputUp())
        {
            mHero.SetEquipment(_items);
            RefreshStats();
        }
    }

    public void SelectSlot(SlotType type)
    {
        // The call is ignored while the panel is inactive, when no slot has that type, or when the
        // type is not one of the ten equipment slots in SlotsToCheck.
        if (!this.gameObject.activeInHierarchy || GetItemBySlotType(type) == null || !SlotsToCheck.Contains(type))
            return;

        _currentSelected = type;
        // A selected slot is marked by turning on its Background child.
        GetItemBySlotType(_currentSelected).transform.Find("Background").gameObject.SetActive(true);
    }

    public void DeselectSlots()
    {
        if(_currentSelected != SlotType.None)
        {
            GetItemBySlotType(_currentSelected).transform.Find("Background").gameObject.SetActive(false);
            _currentSelected = SlotType.None;
        }
    }

    private Item GetItemBySlotType(SlotType type)
    {
        // Returns the first slot whose Slot matches, or null when none does.
        return _items.FirstOrDefault(x => x.Slot == type);
    }

    private void SetButtonExpActive()
    {
        // Needs at least one diamond, the price that AddExp charges.
        _expButton.interactable = Player.Instance.Diamonds >= 1;
        _expButton.GetComponentInChildren<Text>().color = _expButton.interactable ? ManagerUI.mNormalTextColor : ManagerUI.mDisableTextColor;
    }

    public void AddExp()
    {
        // Adds 10 percent of NeedExperience; for example, with 200 needed, one diamond gives 20
        // experience.
        mHero.AddExperience(mHero.NeedExperience * 0.1f);
        Player.AddDiamond(-1);
        SetButtonExpActive();
    }
}
