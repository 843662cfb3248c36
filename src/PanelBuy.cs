/*
 * Shop panel with a buy tab listing purchasable items and a sell tab that collects items moved out
 * of the inventory. Switching to the sell tab slides the panel left and opens the inventory beside
 * it; the buy tab hides the inventory again. The sell total is recomputed from the sell tab's
 * children after each add or remove. Selling asks for confirmation through PanelQuestion, then
 * clears the tab and pays the displayed total.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelBuy : PanelDynamicContent<BuyItem>
{
    private RectTransform mBuyTab;
    private RectTransform mSellTab;

    private RectTransform mContent;
    private RectTransform mSellContent;
    private ScrollRect _scrollRect;
    private Text mSellInfo;
    private Text mSellGold;
    private Button mSell;
    private Button mClose;

    public override void Awake()
    {
        base.Awake();

        mBuyTab = transform.Find("BuyTab").GetComponent<RectTransform>();
        mSellTab = transform.Find("SellTab").GetComponent<RectTransform>();
        _scrollRect = transform.Find("BuyTab/ScrollView").GetComponent<ScrollRect>();
        mContent = transform.Find("BuyTab/ScrollView/Viewport/Content").GetComponent<RectTransform>();
        mSellContent = transform.Find("SellTab/ScrollView/SellViewport/Content").GetComponent<RectTransform>();
        mSellInfo = transform.Find("SellTab/ScrollView/SellViewport/Info").GetComponent<Text>();
        mSellGold = transform.Find("SellTab/Gold/Count").GetComponent<Text>();
        mSell = transform.Find("SellTab/ButtonSell").GetComponent<Button>();
        mSell.onClick.AddListener(onSell);
        mClose = transform.Find("ButtonClose").GetComponent<Button>();

        SetPosition(Vector2.zero);
    }
    public override void Start()
    {
        base.Start();

        transform.Find("Title/Text").GetComponent<Text>().text = Language.GetString(TranslateState.Shop);
    }


    public void Set(List<ItemData> items)
    {
        // Scrolling is turned on only for more than nine entries.
        _scrollRect.enabled = items.Count > 9;
        for (var i = 0; i < items.Count; i++)
        {
            AddContentItem(Content.GetObject("UI/BuyItem"), mContent);
            mContentItem[i].Set(items[i]);
        }
    }


    private void SetTab(bool buy, bool sell)
    {
        mBuyTab.gameObject.SetActive(buy);
        mSellTab.gameObject.SetActive(sell);
        RefreshSellTab();
    }
    public override void Show()
    {
        base.Show();
        mContent.anchoredPosition3D = Vector3.zero;
        SetTab(true, false);
        SetPosition(Vector2.zero);
    }

    public void onBuyTab()
    {
        // Returning early keeps repeated clicks from re-hiding the inventory and resetting the
        // black screen.
        if (mBuyTab.gameObject.activeInHierarchy)
            return;

        SetTab(true, false);
        ManagerUI.GetPanel<PanelInventory>().HideSilent();
        ManagerUI.SetBlackScreen(true, mRect);
        SetPosition(new Vector2(0, 0));
        mClose.gameObject.SetActive(true);
    }

    public void onSellTab()
    {
        if (mSellTab.gameObject.activeInHierarchy)
            return;
        SetTab(false, true);
        // The panel moves 240 left and the inventory opens 260 right of centre so both fit side by
        // side; the close button stays hidden until the buy tab or Hide brings it back.
        SetPosition(new Vector2(-240, 0));
        ManagerUI.GetPanel<PanelInventory>().Show(this, new Vector2(260, 0));
        mClose.gameObject.SetActive(false);
    }

    public void AddSellItem(Item item)
    {
        var newItem = PoolManager.Create(Content.GetObject("UI/Item"), Vector3.zero, mSellContent);
        // The pooled copy takes the source item's data and count, then the source slot is emptied,
        // so the stack moves rather than duplicates.
        newItem.name = item.name.Replace("(Clone)", string.Empty);
        newItem.transform.localPosition = Vector3.zero;
        var sellItem = newItem.GetComponent<Item>();
        sellItem.Set(item.Data);
        sellItem.Count = item.Count;
        sellItem.RefreshCount();
        item.SetEmpty();
        RefreshSellTab();
    }

    public void RemoveSellItem(Item item)
    {
        PoolManager.Destroy(item.gameObject);
        RefreshSellTab();
    }

    public void RefreshSellTab()
    {
        mSell.interactable = mSellContent.childCount > 0;
        mSell.transform.Find("Text").GetComponent<Text>().color = !mSell.interactable ? ManagerUI.mDisableTextColor : ManagerUI.mNormalTextColor;
        mSellInfo.gameObject.SetActive(mSellContent.childCount == 0);

        var gold = 0;
        // Total is the sum of PriceGold × Count, for example two items at 10 plus three at 5 gives
        // 35.
        foreach (Transform item in mSellContent)
        {
            var sellItem = item.GetComponent<Item>();
            gold += sellItem.Data.PriceGold * sellItem.Count;
        }
        mSellGold.text = gold.ToString();
    }

    private void onSell()
    {
        ManagerUI.GetPanel<PanelQuestion>().Set(Language.GetString(TranslateState.SellAllQuestion), Sell, null, mRect);
        ManagerUI.GetPanel<PanelQuestion>().Show();
    }

    private void Sell()
    {
        // The loop ends only if PoolManager.Destroy detaches the child from mSellContent.
        while (mSellContent.transform.childCount > 0)
        {
            PoolManager.Destroy(mSellContent.GetChild(0).gameObject);
        }
        // Gold is parsed from the label, which still holds the last total because RefreshSellTab
        // runs only after this line.
        Player.AddGold(int.Parse(mSellGold.text));
        ManagerUI.GetPanel<PanelQuestion>().Hide();
        RefreshSellTab();
    }

    public override void Hide()
    {
        base.Hide();
        mClose.gameObject.SetActive(true);
    }
}
