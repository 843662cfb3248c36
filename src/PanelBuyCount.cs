/*
 * Quantity dialog for one shop item. The gold and diamond totals are the unit prices times the
 * selector count, and the OK button is enabled only when the player can afford both. On confirm
 * both totals are deducted. DiamondPlayer purchases are credited as player diamonds; any other
 * type goes into the inventory, one unit per call.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelBuyCount : Panel
{
    private CountSelector _countSelector;
    private ItemData _itemData;

    private Text _diamonds;
    private Text _gold;
    private Button _buttonOk;
    private Image _icon;

    private int TotalDiamondPrice => _itemData.PriceDiamonds * _countSelector.Count;
    private int TotalGoldPrice => _itemData.PriceGold * _countSelector.Count;

    public override void Awake()
    {
        base.Awake();

        SetPosition(Vector2.zero);

        _countSelector = transform.Find("CountSelector").GetComponent<CountSelector>();

        _diamonds = transform.Find("Price/Diamond/Count").GetComponent<Text>();
        _gold = transform.Find("Price/Gold/Count").GetComponent<Text>();
        _buttonOk = transform.Find("Ok").GetComponent<Button>();
        _icon = transform.Find("Icon").GetComponent<Image>();

        _countSelector.Init();
        _countSelector.Refresh += OnRefreshCountSelector;
    }

    public void Set(ItemData data)
    {
        _itemData = data;
        _icon.sprite = Content.GetIcon(data.Type.ToString());
        // The refresh is called directly so the labels and button match the new item even when the
        // count is already 1.
        _countSelector.Count = 1;
        OnRefreshCountSelector();
    }

    public override void Start()
    {
        base.Start();

        _buttonOk.onClick.AddListener(OnButtonOk);
    }

    private void OnRefreshCountSelector()
    {
        _diamonds.text = TotalDiamondPrice.ToString();
        _gold.text = TotalGoldPrice.ToString();
        
        _diamonds.color = !Player.IsEnoughtDiamond(TotalDiamondPrice) ? Color.red : ManagerUI.mNormalTextColor;
        _gold.color = !Player.IsEnoughtGold(TotalGoldPrice) ? Color.red : ManagerUI.mNormalTextColor;
        // Example: PriceGold 15 and count 4 gives 60 gold; the button stays off unless both the
        // gold and diamond totals are affordable.
        _buttonOk.interactable = Player.IsEnoughtGold(TotalGoldPrice) && Player.IsEnoughtDiamond(TotalDiamondPrice);

        _buttonOk.GetComponentInChildren<Text>().color = !_buttonOk.interactable ? ManagerUI.mDisableTextColor : ManagerUI.mNormalTextColor;
    }

    private void OnButtonOk()
    {
        // DiamondPlayer skips the inventory check because it never enters the inventory.
        if (_itemData.Type != ItemType.DiamondPlayer && !ManagerUI.GetPanel<PanelInventory>().CanAddItem(_itemData.Type, _countSelector.Count))
        {
            ManagerUI.GetPanel<PanelInfo>().Set(Language.GetString(TranslateState.InventoryIsFull), null, null, false, null, null, 0);
            ManagerUI.GetPanel<PanelInfo>().Show();
            return;
        }

        Player.AddGold(-TotalGoldPrice);
        Player.AddDiamond(-TotalDiamondPrice);
        if (_itemData.Type == ItemType.DiamondPlayer)
        {
            // The net result is paying the listed prices and gaining Count diamonds.
            Player.AddDiamond(_countSelector.Count);
        }
        else
        {
            // Added one at a time; CanAddItem has checked that all of them fit.
            for (var i = 0; i < _countSelector.Count; i++)
            {
                ManagerUI.GetPanel<PanelInventory>().AddItem(_itemData.Type, 1);
            }
        }
        Hide();
    }

    public override void Hide()
    {
        base.Hide();
        // The black screen is put back behind the shop panel that opened this dialog.
        ManagerUI.SetBlackScreen(true, ManagerUI.GetPanel<PanelBuy>().mRect);
    }
}
