/*
 * Shows a hero recruitment dialog. Set fills in the hero's name and class, description, gold and
 * diamond costs, and required completed missions, colouring any shortfall red and filling the
 * skill entries. Recruit is enabled only when all three requirements are met. onRecruit asks for
 * confirmation, and onYes marks the hero bought, redraws its list item, deducts the costs and
 * closes both dialogs. Hide restores the black screen behind the character purchase panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelRecruit : Panel
{
    private Text mName;
    private Text mDescription;
    private Image mIcon;
    private Text mCost;
    private Text mMission;
    private Text mGold;
    private Text mDiamonds;
    private Button mRecruit;
    private Text mRecruitText;
    /// <summary>
    /// Stored by Set. onYes charges and updates this item's hero, so Set must have been called
    /// before Recruit is pressed.
    /// </summary>
    private CharacterItem mSelected;

    public override void Awake()
    {
        base.Awake();
        SetPosition(Vector2.zero);
        mName = transform.Find("Name").GetComponent<Text>();
        mDescription = transform.Find("Description").GetComponent<Text>();
        mIcon = transform.Find("Icon").GetComponent<Image>();
        mCost = transform.Find("Cost").GetComponent<Text>();
        mMission = mCost.transform.Find("Mission/Text").GetComponent<Text>();
        mGold = mCost.transform.Find("Gold/Count").GetComponent<Text>();
        mDiamonds = mCost.transform.Find("Token/Count").GetComponent<Text>();
        mRecruit = transform.Find("Recruit").GetComponent<Button>();
        mRecruitText = mRecruit.transform.Find("Text").GetComponent<Text>();
    }

    public override void Start()
    {
        base.Start();
        mCost.text = Language.GetString(TranslateState.RecruitCost);
        mRecruitText.text = Language.GetString(TranslateState.RecruitText);
    }

    public void Set(Hero hero, CharacterItem item)
    {
        // Produces the hero type name followed by the localized class in parentheses, such as
        // "Type (Class)".
        mName.text = hero.mData.mType.ToString() + string.Format(" ({0})", Language.GetString(hero.mData.mClassName));
        mDescription.text = Language.GetString(hero.mData.mDescription);
        mGold.text = hero.mData.mPriceGold.ToString();
        mDiamonds.text = hero.mData.mPriceDiamonds.ToString();
        mGold.color = !Player.IsEnoughtGold(hero.mData.mPriceGold) ? Color.red : Color.white;
        mDiamonds.color = !Player.IsEnoughtDiamond(hero.mData.mPriceDiamonds) ? Color.red : Color.white;
        // The required mission count is appended straight after the localized label.
        mMission.text = Language.GetString(TranslateState.MissionRequire) + hero.mData.BuyReqMissionComplete;
        mMission.color = Player.Instance.Mission < hero.mData.BuyReqMissionComplete ? Color.red : Color.white;
        SetSkills(hero);

        mSelected = item;

        // Any one shortfall, whether gold, diamonds or completed missions, disables the button and
        // greys its text.
        if (Player.Instance.Gold < hero.mData.mPriceGold || Player.Instance.Diamonds < hero.mData.mPriceDiamonds || Player.Instance.Mission < hero.mData.BuyReqMissionComplete)
        {
            mRecruit.interactable = false;
            mRecruitText.color = ManagerUI.mDisableTextColor;
        }
        else
        {
            mRecruit.interactable = true;
            mRecruitText.color = ManagerUI.mNormalTextColor;
        }
    }

    private void SetSkills(Hero hero)
    {
        // Inactive entries are included. Entry i shows hero.Skill[i], so the hero needs at least
        // as many skills as there are entries.
        SkillRecruitItem[] items = GetComponentsInChildren<SkillRecruitItem>(true);
        for (int i = 0; i < items.Length; i++)
        {
            items[i].Set(hero.Skill[i]);
        }
    }

    public override void Hide()
    {
        base.Hide();
        // After closing, the black screen is re-applied behind PanelCharacterBuy's rect so that
        // panel stays in front.
        ManagerUI.SetBlackScreen(true, ManagerUI.GetPanel<PanelCharacterBuy>().mRect);
    }

    public void onRecruit()
    {
        ManagerUI.GetPanel<PanelQuestion>().Set(Language.GetString(TranslateState.RecruitQuestion), onYes, ManagerUI.GetPanel<PanelQuestion>().Hide, mRect);
        ManagerUI.GetPanel<PanelQuestion>().Show();
    }

    private void onYes()
    {
        // Bought is set before the item redraws, so the redraw shows the hero as recruited.
        mSelected.mHero.Bought = true;
        mSelected.Set(mSelected.mHero);
        Player.AddGold(-mSelected.mHero.mData.mPriceGold);
        Player.AddDiamond(-mSelected.mHero.mData.mPriceDiamonds);
        ManagerUI.GetPanel<PanelQuestion>().Hide();
        // Going through Hide also restores the black screen behind the character purchase panel.
        Hide();
    }
}
