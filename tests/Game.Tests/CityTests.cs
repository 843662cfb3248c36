/*
 * Covers the city screen: what a save keeps across a restart, the main buttons that open and close
 * their panels, and how a covering screen blocks taps on what lies beneath it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CityTests
{
    [Fact]
    public void GoldItemsAndTheFinishedTutorialSurviveASaveAndANewStart()
    {
        Start.NewGame();
        Player.AddGold(50);
        Start.Panel<PanelInventory>().AddItem(ItemType.Pumpkin, 3);
        // The World button saves before it looks for an active hero.
        Start.Click("CanvasInterface/PanelMain/World");

        Start.Restart();

        // A new game starts with 100 gold, so adding 50 gives the 150 shown after the reload.
        Assert.Equal("150", Start.Find("CanvasInterface/PanelTop/Gold/Count").GetComponent<Text>().text);
        Item slot = Start.Panel<PanelInventory>().mItems[0];
        Assert.Equal(ItemType.Pumpkin, slot.Data.Type);
        Assert.Equal(3, slot.Count);
        Assert.False(Tutorial.Instance.IsActive);
        // A finished first start doesn't show the consent panel again.
        Assert.Null(GameObject.Find("CanvasInterface/PanelGDPR"));
    }

    [Fact]
    public void TheMainButtonsOpenTheirPanelsAndTheCloseButtonsCloseThem()
    {
        Start.NewGame();
        // Each pair gives the main button's name and the panel that button opens.
        foreach (string[] pair in new[] { new[] { "Inventory", "PanelInventory" }, new[] { "Character", "PanelCharacterBuy" },
            new[] { "Statistics", "PanelStatistics" }, new[] { "Options", "PanelOptions" } })
        {
            Start.Click("CanvasInterface/PanelMain/" + pair[0]);
            Start.Click("CanvasInterface/" + pair[1] + "/ButtonClose");
            Assert.Null(GameObject.Find("CanvasInterface/" + pair[1]));
        }
    }

    [Fact]
    public void AFullScreenScreenTakesTheTapsOnWhatLiesUnderIt()
    {
        // A first start: the consent panel's black screen covers PanelMain.
        Start.NewGame(tutorialDone: false);
        Start.Click("CanvasInterface/PanelMain/Inventory");
        Assert.Null(GameObject.Find("CanvasInterface/PanelInventory"));
        // The engine logs the blocked tap, and the test relies on that exact text.
        Assert.Contains("Warning: Click: Inventory is covered by BlackScreen", Engine.Log);
    }
}
