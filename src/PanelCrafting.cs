/*
 * Runs the crafting station. Four ingredient slots are checked against the combination for the
 * recipe slot, and the craft button is enabled only when all required ingredients are present. A
 * click confirms the inventory has room for one result, then a three-second coroutine locks slots
 * and screen while the bar fills. Afterwards the slots are emptied and the result goes to the
 * inventory through a PanelInfo callback. Slot order in mItems is what CraftingPanelSave indexes
 * by sibling position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelCrafting : Panel
{
    private Item _recipe;
    private Text _percent;
    private Slider _sliderTime;
    private Button _button;
    private Animator mAnimator;
    private ItemCombinationData _combination;
    [System.NonSerialized]
    public List<Item> mItems = new List<Item>();

    /// <summary>
    /// Refilled from scratch by each CheckCorrectItems call.
    /// </summary>
    private List<ItemType> _checkingList = new List<ItemType>();

    public bool HasRecipe => _recipe.Data != null;

    public override void Awake()
    {
        base.Awake();

        SetPosition(Vector2.zero);

        _percent = transform.Find("SliderTime/Percent").GetComponent<Text>();
        _sliderTime = transform.Find("SliderTime").GetComponent<Slider>();
        _button = transform.Find("ButtonCraft").GetComponent<Button>();
        mAnimator = transform.Find("Anvil").GetComponent<Animator>();
        mAnimator.enabled = false;

        mItems.Clear();
        // The first four children of Slots, in child order, so mItems[i] is the slot whose sibling
        // index is i.
        for (var i = 0; i < 4; i++)
        {
            mItems.Add(transform.Find("Slots").GetChild(i).GetComponent<Item>());
        }

        _recipe = transform.Find("Recipe").GetComponent<Item>();
    }
    public override void Start()
    {
        base.Start();

        _button.onClick.AddListener(OnButtonCreateClick);
        transform.Find("ButtonCraft/Text").GetComponent<Text>().text = Language.GetString(TranslateState.Craft);
        transform.Find("Title/Text").GetComponent<Text>().text = Language.GetString(TranslateState.Crafting);
    }



    private void OnButtonCreateClick()
    {
        // Uses the _combination from the last successful CheckCorrectItems, since the button is
        // clickable only after one.
        if (!ManagerUI.GetPanel<PanelInventory>().CanAddItem(Content.GetItemData(_combination.ResultItem).Type, 1))
        {
            ManagerUI.GetPanel<PanelInfo>().Set(Language.GetString(TranslateState.InventoryIsFull), null, null, false, null, null, 0);
            ManagerUI.GetPanel<PanelInfo>().Show();
            return;
        }
        StartCoroutine(Crafting(3f));
    }

    public void OnEnable()
    {
        RefreshButtonActive(CheckCorrectItems());
    }

    private IEnumerator Crafting(float craftingTime)
    {
        mAnimator.enabled = true;
        _sliderTime.value = 0f;
        _sliderTime.maxValue = craftingTime;
        _button.interactable = false;
        SetItemsDraggable(false);
        ManagerUI.BlockScreen(true);

        // Example: at 0.75 s of 3 s the label shows 25%. The value grows by frame time, so the
        // last step may overshoot craftingTime.
        while (_sliderTime.value < craftingTime)
        {
            _percent.text = Mathf.CeilToInt(_sliderTime.value * 100f / craftingTime) + "%";
            _sliderTime.value += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        _sliderTime.value = 0f;
        _percent.text = "0%";
        mAnimator.enabled = false;
        // The anvil keeps its mid-animation pose when the animator stops, so the pose is reset
        // explicitly.
        mAnimator.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f, 0f, 0f);
        mAnimator.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        _button.interactable = true;
        SetItemsDraggable(true);
        CreateResultItem();
        ManagerUI.BlockScreen(false);
    }

    public void ReturnAllItems()
    {
        for (var i = 0; i < mItems.Count; i++)
        {
            if (mItems[i].Data != null)
            {
                ManagerUI.GetPanel<PanelInventory>().AddItem(mItems[i].Data.Type, mItems[i].Count);
                mItems[i].SetEmpty();
            }
        }
    }

    private void Update()
    {
        if (GameInput.InputUp())
        {
            // A nonzero slider means crafting is in progress, which keeps the button disabled.
            RefreshButtonActive(_sliderTime.value == 0f && CheckCorrectItems());
        }
    }

    private bool CheckCorrectItems()
    {
        if (!HasRecipe)
        {
            return false;
        }

        // Matching is by multiset: one required entry is removed per filled slot, whatever its
        // count, and unrelated types are ignored. Example: needs A, B, B; slots B, A leave [B] and
        // fail; slots A, B, B pass.
        _combination = Content.GetCombinationItem(_recipe.Data.Type);

        _checkingList.Clear();
        for (var i = 0; i < _combination.CombinationItem.Length; i++)
        {
            _checkingList.Add(_combination.CombinationItem[i].Type);
        }

        for (var i = 0; i < mItems.Count; i++)
        {
            if (mItems[i].Data != null)
            {
                _checkingList.Remove(mItems[i].Data.Type);
            }
        }

        return _checkingList.Count == 0;
    }

    private void RefreshButtonActive(bool state)
    {
        _button.interactable = state;
        _button.GetComponentInChildren<Text>().color = !_button.interactable ? ManagerUI.mDisableTextColor : ManagerUI.mNormalTextColor;
    }

    private void CreateResultItem()
    {
        for (var i = 0; i < mItems.Count; i++)
        {
            // Every slot is emptied, so ingredients are consumed even beyond what the combination
            // needed.
            mItems[i].SetEmpty();
        }

        // The inventory gains the result only when PanelInfo runs this callback; space was
        // confirmed before crafting started.
        ManagerUI.GetPanel<PanelInfo>().Set(Language.GetString(TranslateState.CreateCongrats), () => ManagerUI.GetPanel<PanelInventory>().AddItem(_combination.ResultItem, 1), mRect, false, Content.GetItemData(_combination.ResultItem), new RectOffset(0, 0, 46, 90), 24f);
        ManagerUI.GetPanel<PanelInfo>().Show();
        Player.AddCrafting();
        // The empty slots make this fail unless the combination needs nothing.
        RefreshButtonActive(CheckCorrectItems());
    }

    private void SetItemsDraggable(bool state)
    {
        mItems.ForEach(x => x.IsDraggable = state);
    }

    public Item GetRecipeItem() => _recipe;

    public Item GetItemSlotWhenEmpty()
	{
        foreach (var item in mItems)
		{
            if (item.Data == null)
			{
                return item;
			}
		}
        // Null when no slot is free.
        return null;
	}
}
