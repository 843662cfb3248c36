/*
 * Action menu for one hero, opening that hero's skills or equipment panel. Hide hides this panel
 * without a transition and clears the camera target. The two open actions put the black screen
 * behind the inventory panel's rect before this panel hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelChoose : Panel
{
    private Text mName;

    private Hero mHero;

    public override void Awake()
    {
        base.Awake();
        SetPosition(Vector2.zero);
        
        mName = transform.Find("Name").GetComponent<Text>();
    }
    public override void Start()
    {
        transform.Find("Title/Text").GetComponent<Text>().text = Language.GetString(TranslateState.Hero);
    }

    public override void Hide()
    {
        HideSilent();
	    CameraController.SetNoTarget();
    }
    public void CloseHide()
    {
        ManagerUI.SetBlackScreen(false, mRect);
    }
    public void Set(Hero hero)
    {
        mHero = hero;
        // The name is the hero type, with the localized class name in parentheses on the next
        // line.
        mName.text = mHero.mData.mType + $"\n({Language.GetString(mHero.mData.mClassName)})";
    }
    public void onSkills()
    {
        ManagerUI.GetPanel<PanelSkills>().Set(mHero);
        ManagerUI.GetPanel<PanelSkills>().Show();
        ManagerUI.SetBlackScreen(true, ManagerUI.GetPanel<PanelInventory>().mRect);
        Hide();
    }

    public void onEquipment()
    {
        ManagerUI.GetPanel<PanelEquipment>().Set(mHero);
        ManagerUI.GetPanel<PanelEquipment>().Show();
        ManagerUI.SetBlackScreen(true, ManagerUI.GetPanel<PanelInventory>().mRect);
        Hide();
    }
}
