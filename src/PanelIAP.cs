/*
 * Shows the in-app purchase offers and greys out those already owned each time it opens. Show
 * remembers the last active panel, skipping the listed overlay panels, and Hide gives the black
 * screen back to that panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Panel with in-app purchases
/// </summary>
public class PanelIAP : Panel
{
    /// <summary>
    /// The names match child objects under Content, which LockIAPWhenIsBought finds by name.
    /// </summary>
    private enum IAPType
    {
        IAP2,
        IAP3,
        IAP4,
        IAP5,
        IAP6
    }

    private Panel _activePanel;

    public PanelIAP()
    {
     
    }

    public override void Awake()
    {
        base.Awake();
        SetPosition(new Vector2(0, 0));
    }

    public override void Show()
    {
        UpdateLockBoughtIAP();
        _activePanel = ManagerUI.GetLastActivePanel("PanelMain", "PanelTop", "PanelAD", "PanelRecipePreview", "PanelPreview", "PanelTutorial", "PanelDialogue","PanelDrag");
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
        if (_activePanel != null)
        {
            ManagerUI.SetBlackScreen(true, _activePanel.mRect);
            _activePanel = null;
        }
    }

    public void UpdateLockBoughtIAP()
    {
        if (Player.Instance == null)
            return;

        if (Player.Instance.IAPJewleryBought)
        {
            LockIAPWhenIsBought(IAPType.IAP2);
        }

        // IAP3 is greyed out by progress rather than a purchase flag: alchemy, crafting and
        // farming must all be 100 or more.
        if(Player.Instance.Alchemy >= 100 && Player.Instance.Crafting >= 100 && Player.Instance.Farming >= 100)
        {
            LockIAPWhenIsBought(IAPType.IAP3);
        }

        if (Player.Instance.IAPUnlockDragonFight)
        {
            LockIAPWhenIsBought(IAPType.IAP4);
        }

        if (Player.Instance.IAPLicencesBought)
        {
            LockIAPWhenIsBought(IAPType.IAP5);
        }

        if (Player.Instance.IAPPanadinBought)
        {
            LockIAPWhenIsBought(IAPType.IAP6);
        }
    }

    private void LockIAPWhenIsBought(IAPType type)
    {
        var panel = transform.Find("Content/" + type).GetComponent<CanvasGroup>();
        // Half transparency, a grayscale icon and a disabled button together mark the offer as
        // owned.
        panel.alpha = 0.5f;
        panel.transform.Find("Icon").GetComponent<Image>().material = Content.MaterialGrayscale;
        panel.GetComponent<Button>().enabled = false;
    }

}
