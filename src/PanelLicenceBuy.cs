/*
 * Offers a hunting licence for the gold price in a HuntingItem's data. Set fills in the icon, text
 * and price, and disables the buy button when the player lacks the gold. Pressing buy asks for
 * confirmation through PanelQuestion. onYes then charges the gold, marks the licence bought,
 * refreshes each HuntingItem in the scene and requests a save.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PanelLicenceBuy : Panel
{
  private Button _buttonBuy;
  private Text _buttonBuyText;
  private Image _icon;
  private Text _info;
  private RectTransform mUnder;
  private HuntingItem _huntingItem;
  private Text _gold;

  public override void Awake()
  {
    base.Awake();
    this.mRect.anchoredPosition = Vector2.zero;
    this._buttonBuy = this.transform.Find("Buy").GetComponent<Button>();
    this._buttonBuyText = this._buttonBuy.transform.Find("Text").GetComponent<Text>();
    this._icon = this.transform.Find("Icon").GetComponent<Image>();
    this._info = this.transform.Find("Info").GetComponent<Text>();
    this._gold = this.transform.Find("Gold/Count").GetComponent<Text>();
  }

  public override void Start()
  {
    base.Start();
    this._buttonBuyText.text = Language.GetString(TranslateState.Buy);
    this._buttonBuy.onClick.AddListener(new UnityAction(this.onBuy));
  }

  public void Set(HuntingItem item)
  {
    this._huntingItem = item;
    this._icon.sprite = item.Data.Icon;
    this._info.text = Language.GetString(TranslateState.InfoHuntingLicense, this._huntingItem.Data.LicenseType.ToString());
    this._gold.text = this._huntingItem.Data.LicensePrice.ToString();
    // Affordability is checked only when Set runs, so the button state and the red price colour
    // reflect the player's gold at that moment.
    this._buttonBuy.interactable = Player.Instance.Gold >= this._huntingItem.Data.LicensePrice;
    this._buttonBuyText.color = !this._buttonBuy.interactable ? ManagerUI.mDisableTextColor : ManagerUI.mNormalTextColor;
    this._gold.color = !this._buttonBuy.interactable ? Color.red : ManagerUI.mNormalTextColor;
  }

  private void onBuy()
  {
    // Only a yes handler is passed, so the purchase happens solely in onYes.
    ManagerUI.GetPanel<PanelQuestion>().Set(Language.GetString(TranslateState.QuestionLicenceBuy), new PanelQuestion.EventYes(this.onYes), (PanelQuestion.EventNo) null, this.mRect);
    ManagerUI.GetPanel<PanelQuestion>().Show();
  }

  private void onYes()
  {
    // A negative amount deducts the price. Each HuntingItem found in the scene is refreshed after
    // the licence is recorded.
    Player.AddGold(-this._huntingItem.Data.LicensePrice);
    Player.SetLicenseBought(this._huntingItem.Data.LicenseType);
    foreach (HuntingItem huntingItem in FindObjectsOfType<HuntingItem>())
      huntingItem.Refresh();
    ManagerUI.GetPanel<PanelQuestion>().Hide();
    this.Hide();
    GameEventManager.Dispatch(GameEventManager.Event.RequestSaveData);
  }

  public delegate void EventOk();
}
