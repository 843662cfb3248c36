/*
 * Shows a floating preview of a recipe item, with its buy button. Set anchors the panel to a
 * corner of the clicked slot, picked by the screen quadrant under the pointer. It then fills in
 * the localized texts and price colours, applies the skill requirement and enables Buy only when
 * every cost is met. Set also fills the ingredient and result slots from the item's combination.
 * onBuy and onYes act on the static mSelectedItem, so Set must run before them. Non-stackable
 * items go through a yes/no question, and stackable ones go to the count panel. Update closes the
 * preview once the UI selection is lost.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelRecipePreview : Panel
{
    private RectTransform mButtonsRect;
    private RectTransform mRequireRect;
    private Button mBuy;

    private Text mName;
    private Text mGold;
    private Text mDiamonds;
    private Text mType;
    private Text mRequireInfo;
    private Text mSkill;
    private Text mUse;

    /// <summary>
    /// Static, so the item passed to the latest Set call on any instance is the one onBuy and onYes
    /// buy.
    /// </summary>
    private static ItemData mSelectedItem;

    /// <summary>
    /// Replaced in Awake by the Item components found under "Items". SetPreviewItems treats the
    /// last one as the result and the others as ingredients.
    /// </summary>
    private Item[] _items = new Item[4];


    public override void Awake()
    {
        base.Awake();
        // Children are looked up by fixed names, so renaming any of them in the hierarchy makes
        // Awake throw.
        mButtonsRect = transform.Find("ButtonsHolder").GetComponent<RectTransform>();
        mRequireRect = transform.Find("RequireRect").GetComponent<RectTransform>();
        mBuy = mButtonsRect.Find("Buy").GetComponent<Button>();
        mBuy.onClick.AddListener(onBuy);
        mName = transform.Find("Name").GetComponent<Text>();
        mGold = transform.Find("Price/GoldCount").GetComponent<Text>();
        mDiamonds = transform.Find("Price/DiamondCount").GetComponent<Text>();
        mType = transform.Find("Price/Type").GetComponent<Text>();
        mRequireInfo = mRequireRect.Find("Require").GetComponent<Text>();
        mSkill = mRequireRect.Find("Skill").GetComponent<Text>();
        mUse = transform.Find("Use").GetComponent<Text>();
        _items = transform.Find("Items").GetComponentsInChildren<Item>();
    }

    public void Set(RectTransform rect, ItemData item, bool buy)
    {
        mSelectedItem = item;
        SetPosition(rect);

        // Re-enabled on every call because the no-requirement branch below may have hidden it for
        // the previous item.
        mRequireRect.gameObject.SetActive(true);

        mName.text = Language.GetString(item.Name);
        // A price turns red when the player cannot cover it. For example, 40 gold against a 50
        // gold price is red.
        mGold.color = (Player.Instance.Gold < item.PriceGold) ? Color.red : Color.white;
        mDiamonds.color = (Player.Instance.Diamonds < item.PriceDiamonds) ? Color.red : Color.white;
        mGold.text = item.PriceGold.ToString();
        mDiamonds.text = item.PriceDiamonds.ToString();
        mType.text = Language.GetString(item.TypeName);
        mRequireInfo.text = Language.GetString(TranslateState.Require);
        mUse.text = Language.GetString(item.Use);
        // This is the base rule. The skill branches below overwrite it with the same check plus
        // the skill level.
        mBuy.interactable = Player.Instance.Gold >= item.PriceGold && Player.Instance.Diamonds >= item.PriceDiamonds;
        // Only one requirement is shown. Alchemy wins when both ReqAlchemy and ReqCrafting are
        // nonzero.
        if (item.ReqAlchemy != 0)
        {
            // For ReqAlchemy 30 this reads as the localized label followed by ": 30%".
            mSkill.text = Language.GetString(TranslateState.Alchemy) + ": " + item.ReqAlchemy + "%";
            mSkill.color = Player.Instance.Alchemy < item.ReqAlchemy ? Color.red : Color.white;
            mBuy.interactable = Player.Instance.Gold >= item.PriceGold && Player.Instance.Diamonds >= item.PriceDiamonds && Player.Instance.Alchemy >= item.ReqAlchemy;
        }
        else if (item.ReqCrafting != 0)
        {
            mSkill.text = Language.GetString(TranslateState.Crafting) + ": " + item.ReqCrafting + "%";
            mSkill.color = Player.Instance.Crafting < item.ReqCrafting ? Color.red : Color.white;
            mBuy.interactable = Player.Instance.Gold >= item.PriceGold && Player.Instance.Diamonds >= item.PriceDiamonds && Player.Instance.Crafting >= item.ReqCrafting;
        }
        else
        {
            // With no skill requirement, the whole requirement block is hidden rather than left
            // empty.
            mRequireRect.gameObject.SetActive(false);
        }

        // A diamond price of 0 hides both the count and the icon, leaving only the gold price.
        SetDiamondsActive(item.PriceDiamonds > 0);

        // During the tutorial this item stays buyable whatever the player's resources or skills.
        if (Tutorial.Instance.IsActive && item.Type == ItemType.SmallHealthPotionBook)
        {
            mBuy.interactable = true;
        }

        mButtonsRect.gameObject.SetActive(buy);
        // The label colour is computed after every change to interactable, including the tutorial
        // override, so it matches the final state.
        mBuy.transform.Find("Text").GetComponent<Text>().color = !mBuy.interactable ? ManagerUI.mDisableTextColor : ManagerUI.mNormalTextColor;
        mBuy.gameObject.SetActive(buy);
        SetPreviewItems(Content.GetCombinationItem(item.Type));
    }

    private void SetPosition(RectTransform item)
    {
        // The panel is parented to the slot first, so the anchors and the zero anchored position
        // below are relative to that slot.
        mRect.SetParent(item);

        // Quadrant 1, top-left, anchors the panel's top-left corner to the slot's top-right
        // corner, so the panel opens toward the screen centre. The other cases mirror this. A
        // result of 0 matches no case and keeps the previous anchors and pivot.
        switch (GetScreenPart())
        {
            case 1:
                SetRect(new Vector2(1f, 1f), new Vector2(0f, 1f));
                break;
            case 2:
                SetRect(new Vector2(0f, 1f), new Vector2(1f, 1f));
                break;
            case 3:
                SetRect(new Vector2(1f, 0f), new Vector2(0f, 0f));
                break;
            case 4:
                SetRect(new Vector2(0f, 0f), new Vector2(1f, 0f));
                break;
        }

        // This is placed while still under the slot. SetParent keeps world position by default, so
        // the panel stays at that corner once it moves under the canvas.
        mRect.anchoredPosition3D = Vector3.zero;
        mRect.SetParent(ManagerUI.Canvas.transform);
        // Scale is reset after reparenting because keeping world position can leave a non-unit
        // local scale.
        mRect.localScale = Vector3.one;
    }

    private void SetRect(Vector2 anchors, Vector2 pivot)
    {
        mRect.anchorMax = anchors;
        mRect.anchorMin = anchors;
        mRect.pivot = pivot;
    }

    /// <summary>
    /// 1-й квадрант экрана: 1
    /// 2-й квадрант экрана: 2
    /// 3-й квадрант экрана: 3
    /// 4-й квадрант экрана: 4
    /// </summary>
    /// <returns>Номера указанных квадрантов</returns>
    private byte GetScreenPart()
    {
        // On mobile this reads the first touch, so at least one touch must be active when it runs.
        float mousePosX = ((Application.isMobilePlatform) ? Input.GetTouch(0).position.x : Input.mousePosition.x);
        float mousePosY = ((Application.isMobilePlatform) ? Input.GetTouch(0).position.y : Input.mousePosition.y);

        // Screen.width / 2 is integer division; a width of 1081 gives 540. Screen y grows upward,
        // so a larger y means the top half. A pointer exactly on a centre line falls through to 0.
        if (mousePosX < Screen.width / 2 && mousePosY > Screen.height / 2)
        {
            return 1;
        }
        if (mousePosX > Screen.width / 2 && mousePosY > Screen.height / 2)
        {
            return 2;
        }
        if (mousePosX < Screen.width / 2 && mousePosY < Screen.height / 2)
        {
            return 3;
        }
        if (mousePosX > Screen.width / 2 && mousePosY < Screen.height / 2)
        {
            return 4;
        }

        return 0;
    }

    private void Update()
    {
        // While the tutorial disallows deselecting, the preview stays open whatever is selected.
        if (!Tutorial.Instance.CanDeselectItemPreview)
        {
            return;
        }

        GameObject current = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
        if (current != null)
        {
            // Closes when the selected object has become inactive, or when it is an Item slot that
            // is now empty.
            if (!current.activeInHierarchy || (current.GetComponent<Item>() != null && current.GetComponent<Item>().Data == null))
            {
                HideSilent();
            }
        }
        else
        {
            // Nothing selected in the EventSystem, such as after a click on empty space, also
            // closes the preview.
            HideSilent();
        }
    }

    public override void Show()
    {
        ShowSilent();
    }

    private void SetDiamondsActive(bool state)
    {
        mDiamonds.gameObject.SetActive(state);
        transform.Find("Price/DiamondIcon").gameObject.SetActive(state);
    }

    public void onBuy()
    {
        // Diamond purchases skip the inventory space check. When the inventory is full, the early
        // return leaves the preview open behind the info panel.
        if (mSelectedItem.Type != ItemType.DiamondPlayer && !ManagerUI.GetPanel<PanelInventory>().CanAddItem(mSelectedItem.Type))
        {
            ManagerUI.GetPanel<PanelInfo>().Set(Language.GetString(TranslateState.InventoryIsFull), null);
            ManagerUI.GetPanel<PanelInfo>().Show();
            return;
        }

        if (!mSelectedItem.Stackable)
        {
            // The question is positioned against PanelBuy's rect. Yes buys one unit through onYes,
            // and No just hides the question.
            ManagerUI.GetPanel<PanelQuestion>().Set(Language.GetString(TranslateState.QuestionBuy, mSelectedItem.Name), onYes, ManagerUI.GetPanel<PanelQuestion>().Hide, ManagerUI.GetPanel<PanelBuy>().mRect);
            ManagerUI.GetPanel<PanelQuestion>().Show();
        }
        else
        {
            // Stackable items pass to the count panel, which takes over choosing the amount.
            ManagerUI.GetPanel<PanelBuyCount>().Set(mSelectedItem);
            ManagerUI.GetPanel<PanelBuyCount>().Show();
        }

        // The preview is closed after either dialog has been opened.
        HideSilent();
    }

    private void onYes()
    {
        // Prices are passed as negative amounts to subtract them through the same add methods.
        Player.AddGold(-mSelectedItem.PriceGold);
        Player.AddDiamond(-mSelectedItem.PriceDiamonds);
        ManagerUI.GetPanel<PanelInventory>().AddItem(mSelectedItem.Type, 1);
        ManagerUI.GetPanel<PanelQuestion>().Hide();
    }

    private void SetPreviewItems(ItemCombinationData data)
    {
        // The loop covers every slot except the last. With the 4 slots, ingredients 0 to 2 go to
        // slots 0 to 2, so CombinationItem needs at least Length - 1 entries.
        for (int i = 0; i < _items.Length - 1; i++)
        {
            _items[i].Set(Content.GetItemData(data.CombinationItem[i].Type));
        }

        _items[_items.Length - 1].Set(Content.GetItemData(data.ResultItem));
    }
}
