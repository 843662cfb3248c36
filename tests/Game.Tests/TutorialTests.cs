/*
 * Runs the tutorial script from the build's Data folder line by line as game commands. It checks
 * the fight state at the switch to the potion lesson. It then checks that the finished tutorial is
 * saved and skipped on the next start.
 */
using System;
using System.IO;
using System.Linq;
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

        string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Data", "tutorial.txt"));
        // The split falls at the first click on the fight inventory; if that line were absent,
        // IndexOf would give -1, Take would run nothing and Skip would run every line.
        int potion = Array.IndexOf(lines, "click CanvasInterface/PanelFight/Left/Inventory");
        foreach (string line in lines.Take(potion))
        {
            Commands.Run(line, TextWriter.Null);
        }
        // The skill lesson's hits leave the enemy at half its health for the potion lesson.
        Assert.Equal(0.5f, Fight.instance.mEnemies[0].mCharacterBar.mHealth.normalizedValue);
        foreach (string line in lines.Skip(potion))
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
