/*
 * Runs the alchemy station. Four ingredient slots are checked against the combination looked up
 * for the recipe slot, and the cook button is enabled only when every required ingredient is
 * present. A click first confirms the inventory can take one result. A three-second coroutine then
 * locks the slots and screen while the progress bar fills. At the end the slots are emptied and
 * the result is handed to PanelInfo as a callback that adds it to the inventory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelAlchemy : Panel
{
    private Item _recipe;
    private Text _percent;
    private Slider _sliderTime;
    private Button _buttonCook;
    private Animator mAnimator;
    private ItemCombinationData _combination;
    [System.NonSerialized]
    public List<Item> mItems = new List<Item>();

    /// <summary>
    /// Reused by CheckCorrectItems, which clears and refills it on every check.
    /// </summary>
    private List<ItemType> _checkingList = new List<ItemType>();

    public bool HasRecipe => _recipe.Data != null;

    public override void Awake()
    {
        base.Awake();

        SetPosition(Vector2.zero);

        _percent = transform.Find("SliderTime/Percent").GetComponent<Text>();
        _sliderTime = transform.Find("SliderTime").GetComponent<Slider>();
        _buttonCook = transform.Find("ButtonCook").GetComponent<Button>();
        mAnimator = transform.Find("Cauldron").GetComponent<Animator>();
        mAnimator.enabled = false;

        mItems.Clear();
        // Slots are the first four children of Slots, in child order; GetChild throws if there are
        // fewer.
        for (var i = 0; i < 4; i++)
        {
            mItems.Add(transform.Find("Slots").GetChild(i).GetComponent<Item>());
        }
        

        _recipe = transform.Find("Recipe").GetComponent<Item>();
    }
    public override void Start()
    {
        base.Start();

        _buttonCook.onClick.AddListener(OnButtonCreateClick);
        transform.Find("ButtonCook/Text").GetComponent<Text>().text = Language.GetString(TranslateState.Cook);
        transform.Find("Title/Text").GetComponent<Text>().text = Language.GetString(TranslateState.Alchemy);
    }



    private void OnButtonCreateClick()
    {
        // _combination is the one set by the last CheckCorrectItems call, which returned true for
        // the button to be clickable.
        if (!ManagerUI.GetPanel<PanelInventory>().CanAddItem(Content.GetItemData(_combination.ResultItem).Type, 1))
        {
            ManagerUI.GetPanel<PanelInfo>().Set(Language.GetString(TranslateState.InventoryIsFull), null, null, false, null, null, 0);
            ManagerUI.GetPanel<PanelInfo>().Show();
            return;
        }
        StartCoroutine(Cooking(3f));
    }

    public void OnEnable()
    {
        RefreshButtonActive(CheckCorrectItems());
    }

    private IEnumerator Cooking(float cookingTime)
    {
        mAnimator.enabled = true;
        _sliderTime.value = 0f;
        _sliderTime.maxValue = cookingTime;
        _buttonCook.interactable = false;
        SetItemsDraggable(false);
        ManagerUI.BlockScreen(true);

        // The percent label trails the slider by one step, for example 1.5 s of 3 s shows 50%. The
        // final frame can push the value past cookingTime before the loop exits.
        while (_sliderTime.value < cookingTime)
        {
            _percent.text = Mathf.CeilToInt(_sliderTime.value * 100f / cookingTime) + "%";
            _sliderTime.value += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }

        _sliderTime.value = 0f;
        _percent.text = "0%";
        mAnimator.enabled = false;
        // Disabling the animator leaves the cauldron wherever the animation stopped, so its
        // rotation and position are reset by hand.
        mAnimator.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0f, 0f, 0f);
        mAnimator.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        _buttonCook.interactable = true;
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
            // The slider is nonzero only while cooking runs, so input during a run keeps the
            // button off.
            RefreshButtonActive(_sliderTime.value == 0f && CheckCorrectItems());
        }
    }

    private bool CheckCorrectItems()
    {
        if (!HasRecipe)
        {
            return false;
        }

        // Each filled slot removes one matching entry, whatever its Count, and types not in the
        // combination are ignored. Example: needs A, A, B; slots A, B, C leave [A] and fail; slots
        // A, A, B, C leave nothing and pass.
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
        _buttonCook.interactable = state;
        _buttonCook.GetComponentInChildren<Text>().color = !_buttonCook.interactable ? ManagerUI.mDisableTextColor : ManagerUI.mNormalTextColor;
    }

    private void CreateResultItem()
    {
        for (var i = 0; i < mItems.Count; i++)
        {
            // Every slot is cleared, including any extra item the check ignored.
            mItems[i].SetEmpty();
        }

        // The result is added only through this callback; inventory space for it was checked
        // before cooking began.
        ManagerUI.GetPanel<PanelInfo>().Set(Language.GetString(TranslateState.CreateCongrats), () => ManagerUI.GetPanel<PanelInventory>().AddItem(_combination.ResultItem, 1), mRect, false, Content.GetItemData(_combination.ResultItem), new RectOffset(0, 0, 46, 90), 24f);
        ManagerUI.GetPanel<PanelInfo>().Show();
        Player.AddAlchemy();
        // With the slots now empty, this passes only for a combination that lists no ingredients.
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
        // Null means every slot is filled.
        return null;
	}
}
