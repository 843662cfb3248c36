using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ToolsTests
{
    /// <summary>
    /// The Tools scene, started as `--scene Tools` is, with HOME at the test's folder and a Desktop
    /// in it (.NET gives no Desktop folder that does not exist).
    /// </summary>
    private static string StartTools()
    {
        Start.NewGame();
        string desktop = Directory.CreateDirectory(Path.Combine(Start.DataDir, "Desktop")).FullName;
        Engine.Reset();
        Engine.Start("Tools");
        Engine.Run(1);
        return desktop;
    }

    /// <summary>
    /// The numbers in brackets: enemies' health, dps, damage needed, health needed.
    /// </summary>
    private static void AssertLine(string line, int mission, params double[] expected)
    {
        Assert.StartsWith("Mission " + mission + " :", line);
        double[] numbers = Regex.Matches(line, @"\(([^)]*)\)").Select(m => double.Parse(m.Groups[1].Value)).ToArray();
        for (int i = 0; i < 4; i++) Assert.Equal(expected[i], numbers[i], 3);
    }

    [Fact]
    public void TheBalanceReportHasTheFirstMissionsFiguresFromTheirEnemies()
    {
        string[] lines = File.ReadAllLines(Path.Combine(StartTools(), "balance.txt"));

        // 27 missions less the boss missions 9, 18 and 27, which only log a warning.
        Assert.Equal(24, lines.Length);
        Assert.Contains("Warning: BOSS LEVEL: 9", Engine.Log);
        // Per enemy: health = Health + 8 x level, dps = (Damage + 1.5 x level) / WaitTime; Goblin 40, 4,
        // 2 s; GoblinArcher 30, 0, 3 s; Spider 35, 5, 1.5 s; Orc 80, 8, 2.5 s. Damage needed =
        // 28 x health / health of mission 1 (48), health needed = 216 x dps / dps of mission 1 (2.75).
        // ID 0: Goblin L1: 48, 5.5/2 = 2.75, the reference itself.
        AssertLine(lines[0], 1, 48, 2.75, 28, 216);
        // ID 1: 2 Goblin L1 + GoblinArcher L1: 48+48+38 = 134, 2.75+2.75+1.5/3 = 6;
        // 28x134/48 = 78.16667, 216x6/2.75 = 471.27273.
        AssertLine(lines[1], 2, 134, 6, 78.16667, 471.27273);
        // ID 2: Goblin L1, Goblin L2, 2 Spider L2: 48+56+51+51 = 206, 2.75+7/2+2x8/1.5 = 16.91667;
        // 28x206/48 = 120.16667, 216x16.91667/2.75 = 1328.72727.
        AssertLine(lines[2], 3, 206, 16.91667, 120.16667, 1328.72727);
        // ID 3: Goblin L2, GoblinArcher L2, Spider L2, Goblin L3, Orc L3: 56+46+51+64+104 = 321,
        // 3.5+3/3+5.33333+8.5/2+12.5/2.5 = 19.08333; 28x321/48 = 187.25, 216x19.08333/2.75 = 1498.90909.
        AssertLine(lines[3], 4, 321, 19.08333, 187.25, 1498.90909);
    }

    [Fact]
    public void TheBalanceButtonsEndTheTutorialAndAddAMission()
    {
        StartTools();
        Engine.Gui("TUTORIAL COMPLETE");
        Engine.Gui("MISSION +1");

        Assert.False(Tutorial.Instance.IsActive);
        Assert.Equal(1, Player.Instance.Mission);
    }

    [Fact]
    public void CreateIconsShowsEachContentChildAloneAndSavesItsPng()
    {
        string desktop = StartTools();
        Engine.Gui("Create Icons");
        Engine.Run(1);

        string[] names = { "HealPlant", "Pumpkin", "SmallHealthPotion" };
        Assert.Equal(names.Select(n => n + ".png"), Directory.GetFiles(Path.Combine(desktop, "IconCreator")).Select(Path.GetFileName).OrderBy(n => n));
        Assert.Equal(new[] { "SmallHealthPotion" }, names.Where(n => GameObject.Find("IconCreator/Content/" + n) != null));
    }

    [Fact]
    public void ZSavesAScreenshotUnderTheWorkingFolder()
    {
        StartTools();
        string folder = Directory.GetCurrentDirectory();
        Directory.CreateDirectory(Path.Combine(Start.DataDir, "C:/Users/player/Desktop/Nowy"));
        Directory.SetCurrentDirectory(Start.DataDir);
        Engine.Key(KeyCode.Z);
        Directory.SetCurrentDirectory(folder);

        Assert.True(File.Exists(Path.Combine(Start.DataDir, "C:/Users/player/Desktop/Nowy/zrzut.jpg")));
    }

    [Fact]
    public void TheTestButtonsAndZGrantGoldDiamondsSkillsAndMissions()
    {
        StartTools();
        Start.Click("CanvasInterface/GoldAndDiamonds");
        Start.Click("CanvasInterface/AddSkills");
        Engine.Key(KeyCode.Z);

        Assert.Equal(26, Player.Instance.Mission);
        Assert.Equal("20100", Start.Find("CanvasInterface/PanelTop/Gold/Count").GetComponent<Text>().text);
        Assert.Equal(20005, Player.Instance.Diamonds);
        Assert.Equal(new[] { 91, 91, 91 }, new[] { Player.Instance.Alchemy, Player.Instance.Crafting, Player.Instance.Farming });
    }
}
