/*
 * Covers heroes in the city: recruiting and activating them, equipping items with level and class
 * checks, buying experience and skill ranks, and keeping a hero's state through a save.
 * RecruitFalgrim leads a fresh game to Falgrim's choice panel, and Equip drags inventory slots
 * onto named equipment slots.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests
{
    /// <summary>
    /// The path prefix of the hero list entries, where entry 0 is "Hero" and later ones are "Hero
    /// (i)".
    /// </summary>
    private const string List = "CanvasInterface/PanelCharacterBuy/ScrollView/Viewport/Content/";

    private static string Text(string path)
    {
        return Start.Find(path).GetComponent<Text>().text;
    }

    /// <summary>
    /// Recruits Falgrim, makes him the active hero and opens his choice panel in the city.
    /// </summary>
    private static Hero RecruitFalgrim()
    {
        Start.Click("CanvasInterface/PanelMain/Character");
        // The first tap on the list's first entry opens its recruit panel, and the second tap,
        // once he is bought, makes him active.
        Start.Click(List + "Hero");
        Start.Click("CanvasInterface/PanelRecruit/Recruit");
        Start.Click("CanvasInterface/PanelQuestion/Yes");
        Start.Click(List + "Hero");
        Start.Click("CanvasInterface/PanelCharacterBuy/ButtonClose");
        // Only the active hero stands in the city, so this button exists only after the activation
        // above.
        Start.Click("CityHero_1/Falgrim/Button");
        return Hero.Get(HeroType.Falgrim);
    }

    private static void Equip(int item, string slot)
    {
        // Slot names follow the inventory naming, where slot 0 has no suffix.
        Engine.Drag(Start.Find("CanvasInterface/PanelInventory/Items/Item" + (item > 0 ? " (" + item + ")" : "")),
            Start.Find("CanvasInterface/PanelEquipment/Slots/" + slot));
    }

    [Fact]
    public void RecruitingAndActivatingAHero()
    {
        Start.NewGame();
        // The 900 added to the starting 100 gives 1000, and recruiting Borin at 500 leaves 500.
        Player.AddGold(900);
        Player.AddDiamond(10);
        Player.Instance.Mission = 3;
        Start.Click("CanvasInterface/PanelMain/Character");
        Assert.Equal("Durak", Text(List + "Hero (4)/Name"));
        Start.Click(List + "Hero (1)");
        Assert.Equal("Borin (" + Language.GetString(TranslateState.ClassRogue) + ")", Text("CanvasInterface/PanelRecruit/Name"));
        Assert.Equal("500", Text("CanvasInterface/PanelRecruit/Cost/Gold/Count"));
        Start.Click("CanvasInterface/PanelRecruit/Skills/Skill (1)");
        Assert.Equal(Language.GetString(TranslateState.RogueThrow), Text("CanvasInterface/PanelPreview/Name"));
        // A skill preview opened from the recruit panel has no action buttons.
        Assert.Null(GameObject.Find("CanvasInterface/PanelPreview/ButtonsHolder"));

        Start.Click("CanvasInterface/PanelRecruit/Recruit");
        Start.Click("CanvasInterface/PanelQuestion/Yes");
        Assert.True(Hero.Get(HeroType.Borin).Bought);
        Assert.Equal(500, Player.Instance.Gold);
        Assert.Equal(10, Player.Instance.Diamonds);
        // A bought hero still isn't in the city until he is made active.
        Assert.Null(GameObject.Find("CityHero_1/Borin"));

        Start.Click(List + "Hero (1)");
        Assert.Equal(HeroType.Borin, Team.Instance.ActiveHero);
        Assert.NotNull(GameObject.Find(List + "Hero (1)/Active"));
        Start.Click("CanvasInterface/PanelCharacterBuy/ButtonClose");
        Start.Click("CityHero_1/Borin/Button");
        // The choice panel breaks the name and class onto two lines, while the recruit panel keeps
        // them on one.
        Assert.Equal("Borin\n(" + Language.GetString(TranslateState.ClassRogue) + ")", Text("CanvasInterface/PanelChoose/Name"));
    }

    [Fact]
    public void EquippingAnItemRaisesTheStatAndTheHeroSurvivesASave()
    {
        Start.NewGame();
        Start.Panel<PanelInventory>().AddItem(ItemType.RingOfStrength);
        Hero hero = RecruitFalgrim();
        int strength = hero.Strength;
        Start.Click("CanvasInterface/PanelChoose/Equipment");
        Equip(0, "Ring");
        // The ring adds 2 to strength, and the stats text shows the new value.
        Assert.Equal(strength + 2, hero.Strength);
        Assert.StartsWith(Language.GetString(TranslateState.Strength) + ": " + (strength + 2), Text("CanvasInterface/PanelEquipment/Stats/Text"));

        // Buying experience gives 3 points and leaves 4 diamonds.
        Start.Click("CanvasInterface/PanelEquipment/ButtonExp");
        Assert.Equal(3, hero.Experience);
        Assert.Equal(4, Player.Instance.Diamonds);
        Start.Click("CanvasInterface/PanelInventory/ButtonClose");
        Start.Click("CanvasInterface/PanelMain/World");

        Start.Restart();

        hero = Hero.Get(HeroType.Falgrim);
        Assert.True(hero.Bought);
        Assert.Equal(3, hero.Experience);
        // Index 7 of the equipment array is where the Ring slot's item is stored.
        Assert.Equal(ItemType.RingOfStrength, hero.Equipment[7]);
        Assert.NotNull(GameObject.Find("CityHero_1/Falgrim"));
    }

    [Fact]
    public void ATooLowLevelOrAnotherClassIsRefused()
    {
        Start.NewGame();
        Start.Panel<PanelInventory>().AddItem(ItemType.RingOfStr);
        Start.Panel<PanelInventory>().AddItem(ItemType.MagicCap);
        RecruitFalgrim();
        Start.Click("CanvasInterface/PanelChoose/Equipment");
        // Falgrim's level is too low for this ring, so the info panel reports it and the slot
        // stays empty.
        Equip(0, "Ring");
        Assert.Equal(Language.GetString(TranslateState.TooLowLevel), Text("CanvasInterface/PanelInfo/Info"));
        Assert.Null(Start.Find("CanvasInterface/PanelEquipment/Slots/Ring").GetComponent<Item>().Data);
        Start.Click("CanvasInterface/PanelInfo/Ok");

        Hero.Get(HeroType.Falgrim).Level = 4;
        // The refused ring stays in slot 0, so the cap is taken from slot 1; with the level
        // raised, the cap is now refused because of its class group.
        Equip(1, "Head");
        Assert.Equal(Language.GetString(TranslateState.InvalidItemClassGroup), Text("CanvasInterface/PanelInfo/Info"));
        Assert.Null(Start.Find("CanvasInterface/PanelEquipment/Slots/Head").GetComponent<Item>().Data);
    }

    [Fact]
    public void ASkillUpgradeTakesItsPriceAndRaisesTheRank()
    {
        Start.NewGame();
        Player.AddGold(1000);
        Hero hero = RecruitFalgrim();
        hero.Skill[0].Level = 2;
        Start.Click("CanvasInterface/PanelChoose/Skills");
        string skill = "CanvasInterface/PanelSkills/ScrollView/Viewport/Content/SkillBuyItem";
        // The button shows the rank an upgrade would reach, which is Rank 3 at level 2.
        Assert.Equal(Language.GetString(TranslateState.Rank, 3), Text(skill + "/Text"));
        Start.Click(skill);
        Start.Click("CanvasInterface/PanelPreview/ButtonsHolder/Upgrade");
        Start.Click("CanvasInterface/PanelQuestion/Yes");
        Assert.Equal(3, hero.Skill[0].Level);
        Assert.Equal(700, Player.Instance.Gold);
        Assert.Equal(3, Player.Instance.Diamonds);
        Assert.Equal(Language.GetString(TranslateState.Rank, 4), Text(skill + "/Text"));

        // At level 4 the upgrade is refused with the max-upgrade info.
        hero.Skill[0].Level = 4;
        Start.Click(skill);
        Assert.Equal(Language.GetString(TranslateState.InfoMaxUpgrade), Text("CanvasInterface/PanelInfo/Info"));
    }
}
