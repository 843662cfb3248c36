/*
 * Plays fights through the fight scene: a won one-wave mission with loot, experience and rewards,
 * a lost one, damage immunity, and a skill button's choice of target. The helpers start a mission
 * from a hero save and poll the engine in half-second steps until a condition holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FightTests
{
    /// <summary>
    /// Steps the engine in 0.5-second slices until done holds or the time runs out, then asserts
    /// done; a time below 0.5 checks done without stepping.
    /// </summary>
    private static void RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.5f)
        {
            Engine.Run(0.5f);
        }
        Assert.True(done());
    }

    private static void StartMission(HeroType hero, int mission)
    {
        // Mission is zero-based, but the world buttons are named from 1, hence the +1 below.
        Start.NewGame(save: Start.HeroSave(hero, mission));
        Start.ToWorld();
        Start.Click("World/CanvasWorldMissions/Mission" + (mission + 1) + "/Button");
        Start.Click("CanvasInterface/PanelMissionInfo/Fight");
        Engine.Run(2);
    }

    private static Enemy WinTheGoblin()
    {
        // A one-wave first mission has the goblin as its only enemy; tapping it sets the hero
        // attacking.
        Enemy goblin = Fight.instance.mEnemies[0];
        Engine.Click(goblin.gameObject);
        // The end panel can be present before its button becomes interactable, so both are
        // awaited, for up to 60 seconds.
        RunUntil(() => GameObject.Find("CanvasInterface/PanelEndMission/Ok") != null && Start.Panel<PanelEndMission>().GetComponentInChildren<Button>().interactable, 60);
        return goblin;
    }

    [Fact]
    public void AOneWaveMissionIsWonWithLootAndExperienceAndOkGoesOnToTheNextMission()
    {
        StartMission(HeroType.Falgrim, 0);
        Enemy goblin = WinTheGoblin();

        Assert.False(goblin.IsAlive);
        // Each damage label went back to its pool when its rise ended.
        Assert.Null(GameObject.Find("CanvasDamage(Clone)"));
        Assert.NotNull(GameObject.Find("CanvasInterface/PanelLoot"));
        Assert.Equal(15, Hero.Get(HeroType.Falgrim).Experience);
        Start.Click("CanvasInterface/PanelLoot/GetAll");
        Start.Click("CanvasInterface/PanelEndMission/Ok");
        // Ok moves progress on to mission 1 and goes back to the World scene after a second.
        Engine.Run(1);
        Assert.Equal(1, Player.Instance.Mission);
        Assert.Equal("World", Engine.CurrentScene);

        // The first win paid the mission's diamonds; a replay pays its gold.
        Assert.Equal(6, Player.Instance.Diamonds);
        int gold = Player.Instance.Gold;
        Start.Click("World/CanvasWorldMissions/Mission1/Button");
        Start.Click("CanvasInterface/PanelMissionInfo/Fight");
        Engine.Run(2);
        WinTheGoblin();
        Start.Click("CanvasInterface/PanelEndMission/Ok");
        // The replay pays 10 gold and leaves the diamonds at 6.
        Assert.Equal(gold + 10, Player.Instance.Gold);
        Assert.Equal(6, Player.Instance.Diamonds);
    }

    [Fact]
    public void TheHerosDeathShowsTheMissionFailedPanel()
    {
        StartMission(HeroType.Falgrim, 0);
        // Leaves the hero with 1 health so the first enemy hit kills him.
        Fight.SelectedHero.mCharacterBar.mHealth.value = 1;
        RunUntil(() => GameObject.Find("CanvasInterface/PanelMissionFailed") != null, 30);
        // The black screen under the panel takes a tap on an enemy: the dead hero doesn't attack.
        Engine.Click(Fight.instance.mEnemies[0].gameObject);
        Assert.Null(Fight.SelectedHero.Target);
        Start.Click("CanvasInterface/PanelMissionFailed/Ok");
        Engine.Run(1);
        Assert.Equal("World", Engine.CurrentScene);
    }

    [Fact]
    public void APhysicImmuneEnemyTakesNoDamageFromAPhysicHero()
    {
        Start.NewGame(save: Start.HeroSave(HeroType.Borin));
        // Sets the waves before loading the fight map directly, which skips the world and mission
        // panels.
        Fight.Set(new List<Wave> { new Wave(EnemyType.Skeleton, 1) });
        SceneManager.LoadScene("FightMapForest");
        Engine.Run(2);
        Enemy skeleton = Fight.instance.mEnemies[0];
        Engine.Click(skeleton.gameObject);
        Engine.Run(5);

        // Five seconds of attacks leave the skeleton at full health, and a damage label shows the
        // resistance text instead of a number.
        Assert.Equal(skeleton.mCharacterBar.mHealth.maxValue, skeleton.mCharacterBar.mHealth.value);
        Assert.Equal("Physical resistance", GameObject.Find("CanvasDamage(Clone)/Damage").GetComponent<Text>().text);
    }

    [Fact]
    public void ASkillButtonPicksTheArcherAtTheMiddleSpawnPoint()
    {
        Start.NewGame(save: Start.HeroSave(HeroType.Falgrim));
        Fight.Set(new List<Wave> { new Wave(EnemyType.GoblinArcher, 3) });
        SceneManager.LoadScene("FightMapForest");
        Engine.Run(1);
        // The hero walks up within the archers' reach, so they stand at their spawn points.
        Engine.Click(Start.Find("Ground/North"));
        Engine.Run(3);
        // Of the three archers, the one at x = 0 stands at the middle spawn point.
        Enemy middle = Fight.instance.mEnemies.Find(x => x.transform.position.x == 0);
        Start.Click("CanvasInterface/PanelFight/Right/Skill_1");
        Assert.Same(middle, Fight.SelectedHero.Target);
    }
}
