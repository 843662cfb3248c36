/*
 * Lists the skills that can be bought for one hero as dynamic content items. Refresh clears the
 * list and rebuilds it for the stored hero.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelSkills : PanelDynamicContent<SkillBuyItem>
{
    private Hero mHero;
    private RectTransform mContent;

    public override void Awake()
    {
        base.Awake();
        mContent = transform.Find("ScrollView/Viewport/Content").GetComponent<RectTransform>();
        SetPosition(new Vector2(0f, 15f));
    }

    public void Set(Hero hero)
    {
        mHero = hero;
        // The count comes from mData.mSkills and the values from hero.Skill. Items are indexed in
        // the order they are added, so Set expects an empty list, which Refresh ensures.
        for (int i = 0; i < hero.mData.mSkills.Length; i++)
        {
            AddContentItem(Content.GetObject("UI/SkillBuyItem"), mContent);
            mContentItem[i].Set(hero.Skill[i]);
        }
    }

    public override void Hide()
    {
        // During the tutorial the panel closes through HideSilent instead of the base Hide.
        if (Tutorial.Instance.IsActive)
        {
            HideSilent();
            return;
        }

        base.Hide();
    }

    public void Refresh()
    {
        ClearContent();
        Set(mHero);
    }
}
