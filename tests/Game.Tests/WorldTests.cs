/*
 * Each test builds a save for Falgrim with a given mission, gold or defaults, and opens the world
 * map. It then checks how the mission and hunting buttons react: their look by mission progress,
 * the mission info panel, buying a hunting licence, and the start of a hunt fight.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
    [Fact]
    public void TheMissionButtonsFollowThePlayersMission()
    {
        Start.NewGame(save: Start.HeroSave(HeroType.Falgrim, mission: 3));
        Start.ToWorld();

        for (int i = 0; i < 6; i++)
        {
            Button button = Start.Find("World/CanvasWorldMissions/Mission" + (i + 1) + "/Button").GetComponent<Button>();
            // With mission 3, buttons 1 to 3 are brown, button 4 (i = 3) is green, clickable and
            // animated, and buttons 5 and 6 are red, not clickable and show their lock.
            Assert.Equal(i < 3 ? "CircleBrown" : i == 3 ? "CircleGreen" : "CircleRed", button.image.sprite.name);
            Assert.Equal(i <= 3, button.interactable);
            Assert.Equal(i == 3, button.GetComponent<Animator>().enabled);
            Assert.Equal(i > 3, button.transform.Find("Lock").gameObject.activeSelf);
        }
    }

    [Fact]
    public void AMissionsInfoListsItsWavesAndDropsWithTheirChance()
    {
        Start.NewGame(save: Start.HeroSave(HeroType.Falgrim, mission: 1));
        Start.ToWorld();
        // With mission 1, the second mission is the one open to play, and its panel lists the
        // waves, enemies and drops.
        Start.Click("World/CanvasWorldMissions/Mission2/Button");

        Assert.Equal("Mission 2", Start.Find("CanvasInterface/PanelMissionInfo/TitleFrame/Title").GetComponent<Text>().text);
        Assert.Equal("Waves: 2", Start.Find("CanvasInterface/PanelMissionInfo/Info/Waves").GetComponent<Text>().text);
        Assert.Equal("Enemies: 3", Start.Find("CanvasInterface/PanelMissionInfo/Info/Enemies").GetComponent<Text>().text);
        Item first = Start.Panel<PanelMissionInfo>().mItems[0];
        Assert.Equal(ItemType.GoblinFinger, first.Data.Type);
        // Clicking the first drop opens its preview, which shows that drop's chance.
        Engine.Click(first.gameObject);
        Assert.Equal("Drop chance: 40%", Start.Find("CanvasInterface/PanelPreview/DropChance").GetComponent<Text>().text);
    }

    [Fact]
    public void BuyingALicenceTakesItsGoldAndOpensTheHunt()
    {
        Start.NewGame(save: Start.HeroSave(HeroType.Falgrim, gold: 200));
        Start.ToWorld();
        Start.Click("CanvasInterface/PanelWorldType/MapType/Hunting");
        Start.Click("World/CanvasHunting/BlackGoblin");
        Start.Click("CanvasInterface/PanelLicenceBuy/Buy");
        // No closes the question, though the licence panel hands in no handler for it.
        Start.Click("CanvasInterface/PanelQuestion/No");
        Assert.Null(GameObject.Find("CanvasInterface/PanelQuestion"));
        Assert.Equal(200, Player.Instance.Gold);
        Start.Click("CanvasInterface/PanelLicenceBuy/Buy");
        Start.Click("CanvasInterface/PanelQuestion/Yes");

        // Only the confirmed buy takes gold: 50 left from 200 means the licence costs 150, and the
        // hunt button then turns green.
        Assert.Equal(50, Player.Instance.Gold);
        Assert.Equal("CircleGreen", Start.Find("World/CanvasHunting/BlackGoblin").GetComponent<Image>().sprite.name);
        Start.Click("World/CanvasHunting/BlackGoblin");
        Assert.NotNull(GameObject.Find("CanvasInterface/PanelHuntingSettings"));
    }

    [Fact]
    public void AHuntFightsTheChosenCountOfEnemiesInWaves()
    {
        Start.NewGame(save: Start.HeroSave(HeroType.Falgrim));
        Start.ToWorld();
        Start.Click("CanvasInterface/PanelWorldType/MapType/Hunting");
        Start.Click("World/CanvasHunting/Plague");
        for (int i = 0; i < 6; i++)
        {
            // Six clicks on Plus give the 7 enemies checked below, so the count starts at 1.
            Start.Click("CanvasInterface/PanelHuntingSettings/CountSelector/Plus");
        }
        Start.Click("CanvasInterface/PanelHuntingSettings/FightButton");
        Engine.Run(1);

        Assert.Equal("FightMapDesert", Engine.CurrentScene);
        Assert.Equal(7, Fight.EnemyTypes.Count);
        // The seven enemies are split into at least three waves.
        Assert.True(Fight.MissionWavesCount >= 3);
    }
}
