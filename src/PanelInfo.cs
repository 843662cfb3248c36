/*
 * Shows a message dialog with an OK button, an optional diamond icon and an optional item preview.
 * Set fills the text and layout and adds the OK callback to OkEvent. Pressing OK raises OkEvent
 * once, then clears all handlers and hides the panel.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PanelInfo : Panel
{
  public event UnityAction OkEvent;

  private UnityEngine.UI.Button mOk;
  private UnityEngine.UI.Text mInfo;
  private Item _item;
  private UnityEngine.RectTransform _icon;
  private UnityEngine.RectTransform mUnder;
  private UnityEngine.UI.VerticalLayoutGroup _vlg;

  public override void Awake()
  {
    base.Awake();
    this.mRect.anchoredPosition = UnityEngine.Vector2.zero;
    this.mOk = this.transform.Find("Ok").GetComponent<UnityEngine.UI.Button>();
    this.mInfo = this.transform.Find("Info").GetComponent<UnityEngine.UI.Text>();
    this._item = this.transform.Find("Item").GetComponent<Item>();
    this._icon = this.transform.Find("Icon").GetComponent<UnityEngine.RectTransform>();
    this._vlg = this.GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
  }

  public void Set(string info, UnityEngine.Events.UnityAction ok = null, UnityEngine.RectTransform under = null, bool iconDiamond = false, ItemData itemData = null, UnityEngine.RectOffset offset = null, float spacing = 0.0f)
  {
    if (null != this.OkEvent)
    {
      foreach (System.Delegate handler in this.OkEvent.GetInvocationList())
      {
        // An earlier handler whose method has the same name as ok is dropped, so calling Set again
        // with the same callback does not fire it twice. This means ok must be non-null whenever
        // OkEvent already has handlers.
        if (ok.Method.Name == handler.Method.Name)
        {
          this.OkEvent -= (UnityEngine.Events.UnityAction)handler;
        }
      }
    }
    this.mInfo.text = info;
    this.OkEvent += ok;
    // Listeners are cleared first, so repeated Set calls leave exactly one click handler on the
    // button.
    this.mOk.onClick.RemoveAllListeners();
    this.mOk.onClick.AddListener(() =>
    {
      if (null != this.OkEvent)
      {
        this.OkEvent();
      }
      this.OkEvent = null;
      this.Hide();
    });
    this.mUnder = under;
    this._icon.gameObject.SetActive(iconDiamond);
    this._item.gameObject.SetActive(null != itemData);
    this._item.Set(itemData);
    // Without an offset, the layout falls back to 46 top and 115 bottom padding.
    this._vlg.padding = null != offset ? offset : new UnityEngine.RectOffset(0, 0, 46, 115);
    this._vlg.spacing = spacing;
  }

  public override void Show()
  {
    // Moving the panel to the last sibling draws the dialog above its sibling panels.
    this.transform.SetAsLastSibling();
    this.ShowSilent();
  }

  public override void Hide()
  {
    this.HideSilent();
  }
}
