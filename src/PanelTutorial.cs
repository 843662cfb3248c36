/*
 * Drives the tutorial overlay: an instruction window with text and an OK button, a dark screen, a
 * transparent input-blocking screen, a dwarf figure and a pointer arrow. An OK click only sets a
 * flag, which ClickOk reads and clears. A tutorial script can therefore poll it once per frame and
 * move on exactly once per click. SetPosition is overridden to move just the instruction window,
 * and the arrow can be reparented onto any target rect.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PanelTutorial : Panel
{
    [HideInInspector] public RectTransform Arrow2D;

    private RectTransform _contentWindow;
    private RectTransform _blackScreen;
    private RectTransform _blockScreen;
    private RectTransform _dwarf;
    private Button _btnOk;
    private Text _textInfo;

    /// <summary>
    /// Set by the OK button and cleared by ClickOk.
    /// </summary>
    private bool _clickOk;


    public override void Awake()
    {
        base.Awake();

        // The as casts give null if a child is not a RectTransform.
        _contentWindow = transform.Find("Window") as RectTransform;
        _blackScreen = transform.Find("BlackScreen") as RectTransform;
        _blockScreen = transform.Find("BlockScreen") as RectTransform;
        _dwarf = transform.Find("Dwarf") as RectTransform;
        Arrow2D = transform.Find("Arrow") as RectTransform;

        _btnOk = transform.Find("Window/Ok").GetComponent<Button>();
        _textInfo = transform.Find("Window/Info").GetComponent<Text>();
    }

    public override void Start()
    {
        base.Start();

        _btnOk.onClick.AddListener(OnClickOk);
    }

    public override void Show()
    {
        ShowSilent();
    }

    public override void Hide()
    {
        HideSilent();
    }

    public void SetContentWindowActive(bool state)
    {
        _contentWindow.gameObject.SetActive(state);
    }

    public override void SetPosition(Vector2 position)
    {
        // Only the window moves, not the whole panel, and z is forced to 0.
        _contentWindow.anchoredPosition3D = new Vector3(position.x, position.y, 0);
    }

    public void SetText(string text)
    {
        _textInfo.text = text;
        // From tweens the Y scale up from 0, so each new text pops open; a pop still running is
        // completed first, so the new one ends at the full scale.
        _contentWindow.DOKill(true);
        _contentWindow.DOScaleY(0, 0.2f).From();
    }

    private void OnClickOk()
    {
        _clickOk = true;
    }

    public bool ClickOk()
    {
        // Several clicks between two polls count as a single true.
        bool state = false;
        if (_clickOk)
        {
            state = true;
            _clickOk = false;
        }

        return state;
    }

    public void SetBlockScreens(bool black, bool alpha)
    {
        _blackScreen.gameObject.SetActive(black);
        // The alpha flag controls the transparent BlockScreen, which blocks input without
        // darkening the screen.
        _blockScreen.gameObject.SetActive(alpha);
    }

    public void SetDwarfActive(bool state)
    {
        _dwarf.gameObject.SetActive(state);
    }

    public void SetButtonOkActive(bool state)
    {
        _btnOk.interactable = state;
        // The label colour follows interactable, so a disabled OK button reads as disabled.
        _btnOk.GetComponentInChildren<Text>().color = !_btnOk.interactable ? ManagerUI.mDisableTextColor : ManagerUI.mNormalTextColor;
    }

    public void SetArrow2D(Vector3 pos, bool active = true, float rotZ = 0)
    {
        // The arrow moves back under this panel, and is made the last sibling so it draws above
        // the other overlay children.
        Arrow2D.transform.SetParent(mRect);
        Arrow2D.SetAsLastSibling();
        Arrow2D.gameObject.SetActive(active);
        Arrow2D.anchoredPosition3D = pos;
        // rotZ is in degrees around the screen axis.
        Arrow2D.localRotation = Quaternion.Euler(0, 0, rotZ);
    }

    public void SetArrow2D(RectTransform parent, Vector3 pos, bool active = true, float rotZ = 0)
    {
        // Unlike the other overload, this one keeps the arrow's sibling order within the new
        // parent.
        Arrow2D.transform.SetParent(parent);
        Arrow2D.gameObject.SetActive(active);
        Arrow2D.anchoredPosition3D = pos;
        Arrow2D.localRotation = Quaternion.Euler(0, 0, rotZ);
    }
}
