using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    [Fact]
    public void ANewPlayerRunsTheTutorialToItsEndAndTheNextStartHasNone()
    {
        Start.NewGame(tutorialDone: false);
        Assert.NotNull(GameObject.Find("CanvasInterface/PanelGDPR"));

        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Data", "tutorial.txt")))
        {
            Commands.Run(line, TextWriter.Null);
        }

        Assert.Equal("World", Engine.CurrentScene);
        Assert.DoesNotContain(Engine.Log, line => line.StartsWith("Error"));
        Assert.Contains("\"TutorialActive\":false", File.ReadAllText(Path.Combine(Start.DataDir, "save.json")));
        Start.Restart();
        Assert.Null(GameObject.Find("CanvasInterface/PanelGDPR"));
        Assert.True(Start.Find("CanvasInterface/PanelMain/Character").GetComponent<Button>().interactable);
        Assert.True(Hero.Get(HeroType.Falgrim).Bought);
    }
}
