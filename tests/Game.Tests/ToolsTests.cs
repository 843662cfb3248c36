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
        // Per enemy: health = Health + 8 x level, dps = (Damage + 1.5 x level) / WaitTime; Goblin 8, 1,
        // 4 s; GoblinArcher 5, 0, 8 s; Spider 5, 0, 5 s; Orc 12, 1, 5.5 s. Damage needed =
        // 28 x health / health of mission 1 (16), health needed = 216 x dps / dps of mission 1 (0.625).
        // ID 0: Goblin L1: 16, 2.5/4 = 0.625, the reference itself.
        AssertLine(lines[0], 1, 16, 0.625, 28, 216);
        // ID 1: 2 Goblin L1 + GoblinArcher L1: 16+16+13 = 45, 0.625+0.625+1.5/8 = 1.4375;
        // 28x45/16 = 78.75, 216x1.4375/0.625 = 496.8.
        AssertLine(lines[1], 2, 45, 1.4375, 78.75, 496.8);
        // ID 2: Goblin L1, Goblin L2, 2 Spider L2: 16+24+21+21 = 82, 0.625+4/4+2x3/5 = 2.825;
        // 28x82/16 = 143.5, 216x2.825/0.625 = 976.32.
        AssertLine(lines[2], 3, 82, 2.825, 143.5, 976.32);
        // ID 3: Goblin L2, GoblinArcher L2, Spider L2, Goblin L3, Orc L3: 24+21+21+32+36 = 134,
        // 1+3/8+3/5+5.5/4+5.5/5.5 = 4.35; 28x134/16 = 234.5, 216x4.35/0.625 = 1503.36.
        AssertLine(lines[3], 4, 134, 4.35, 234.5, 1503.36);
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
