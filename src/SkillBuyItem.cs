/*
 * Shows one skill's icon and rank in the skill shop; Set fills it, and a click either reports that
 * the skill is fully upgraded or opens the preview panel for it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillBuyItem : MonoBehaviour
{
    public ISkill Skill { get; set; }

    private RectTransform mRect;
    private Image mIcon;
    private Text mRank;

    void Awake()
    {
        mRect = GetComponent<RectTransform>();
        mIcon = transform.Find("Icon").GetComponent<Image>();
        mRank = transform.Find("Text").GetComponent<Text>();        
        GetComponent<Button>().onClick.AddListener(onClick);
    }

    public void Set(ISkill skill)
    {
        Skill = skill;

        // A level of -1 marks an inactive skill; ranks are shown 1-based, so level 0 displays as
        // rank 1.
        mRank.text = skill.Level != -1 ?
            Language.GetString(TranslateState.Rank, skill.Level + 1) :
            Language.GetString(TranslateState.Inactive);

        mIcon.sprite = Content.GetIcon(skill.data.mType.ToString());
        // Inactive skills get the grayscale material, while null returns the icon to its default
        // material.
        mIcon.material = skill.Level != -1 ? null : Content.MaterialGrayscale;

        mIcon.SetNativeSize();
    }

    void onClick()
    {
        // A gold cost of -1 for the next upgrade marks a skill that cannot be upgraded further.
        if (Skill.data.GetUpgradeGoldCost(Skill.data.mType, Skill.Level) == -1)
        {
            // max upgrade
            ManagerUI.GetPanel<PanelInfo>().Set(Language.GetString(TranslateState.InfoMaxUpgrade), null, ManagerUI.GetPanel<PanelSkills>().mRect);
            ManagerUI.GetPanel<PanelInfo>().Show();
            ManagerUI.GetPanel<PanelPreview>().HideSilent();
        }
        else
        {
            ManagerUI.GetPanel<PanelPreview>().Show();
            ManagerUI.GetPanel<PanelPreview>().Set(mRect, Skill, true, false);
        }
    }
}
