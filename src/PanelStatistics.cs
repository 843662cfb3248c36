/*
 * Shows the player's alchemy, farming and crafting levels as sliders with percentages. The titles
 * are localized once in Start. Values are re-read on every Show, so reopening the panel reflects
 * current levels. Two methods hand off to the scene's SocialManager for leaderboards and
 * achievements.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelStatistics : Panel
{
    private RectTransform mAlchemyHolder;
    private RectTransform mFarmingHolder;
    private RectTransform mCraftingHolder;

    public override void Awake()
    {
        base.Awake();
        SetPosition(Vector2.zero);
        mAlchemyHolder = transform.Find("Skills/Alchemy").GetComponent<RectTransform>();
        mFarmingHolder = transform.Find("Skills/Farming").GetComponent<RectTransform>();
        mCraftingHolder = transform.Find("Skills/Crafting").GetComponent<RectTransform>();
    }

    public override void Start()
    {
        base.Start();
        transform.Find("Title/Text").GetComponent<Text>().text = Language.GetString(TranslateState.Statistics);
        mAlchemyHolder.Find("Title").GetComponent<Text>().text = Language.GetString(TranslateState.Alchemy);
        mFarmingHolder.Find("Title").GetComponent<Text>().text = Language.GetString(TranslateState.Farming);
        mCraftingHolder.Find("Title").GetComponent<Text>().text = Language.GetString(TranslateState.Crafting);
    }

    public override void Show()
    {
        base.Show();
        // Read on each Show rather than once, so changes made while the panel was closed appear.
        SetSkill(mAlchemyHolder, Player.Instance.Alchemy);
        SetSkill(mFarmingHolder, Player.Instance.Farming);
        SetSkill(mCraftingHolder, Player.Instance.Crafting);
    }

    private void SetSkill(RectTransform holder, int val)
    {
        // The slider takes the raw level, and the label shows it as a percentage. A level of 45
        // shows "45%".
        holder.Find("Skill").GetComponent<Slider>().value = val;
        holder.Find("Percent").GetComponent<Text>().text = val + "%";
    }

    public void ShowLeaderboards()
    {
        // Searches the scene for the SocialManager on each click.
        FindObjectOfType<SocialManager>().ShowLeaderboards();
    }

    public void ShowAchievements()
    {
        FindObjectOfType<SocialManager>().ShowAchievements();
    }
}
