/*
 * Each test starts a forest fight against one goblin from a save built for one hero, then drives
 * the game through clicks and engine time. It then checks the skill buttons, health bars and enemy
 * movement. StartFight must come first in every test, because it loads the scene and returns the
 * hero whose skills are clicked. Each skill button is reached by adding its number to the Skills
 * path.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SkillTests
{
    private const string Skills = "CanvasInterface/PanelFight/Right/Skill_";

    /// <summary>
    /// A forest fight against one goblin; the save's first brace is opened for the extra parts.
    /// </summary>
    private static HeroFight StartFight(HeroType hero, string skills = "[0,0,-1]", string extra = "")
    {
        // Substring(1) drops the save's own opening brace, so extra is spliced in as the first
        // members of the object and must end with a comma. Replace swaps every "[0,0,-1]" in the
        // hero save for skills; with that default, the third skill button is absent, as the first
        // test checks.
        Start.NewGame(save: "{" + extra + Start.HeroSave(hero).Replace("[0,0,-1]", skills).Substring(1));
        Fight.Set(new List<Wave> { new Wave(EnemyType.Goblin, 1) });
        SceneManager.LoadScene("FightMapForest");
        // The selected hero is read only after 1.5 s of engine time in the loaded scene.
        Engine.Run(1.5f);
        return Fight.SelectedHero;
    }

    [Fact]
    public void ADamageSkillHitsTheNearestEnemyThenCoolsDownWithItsButtonLocked()
    {
        HeroFight hero = StartFight(HeroType.Falgrim);
        Assert.Null(GameObject.Find(Skills + "3"));
        Engine.Run(1.5f);
        Enemy goblin = Fight.instance.mEnemies[0];
        // The first click only picks the target, the nearest enemy, and the second click casts the
        // skill.
        Start.Click(Skills + "1");
        Assert.Same(goblin, hero.Target);
        Start.Click(Skills + "1");
        Engine.Run(1);

        // WarriorHit: the attack power plus 5 at level 0 (a crit only adds to it).
        Assert.True(goblin.mCharacterBar.mHealth.value <= goblin.mCharacterBar.mHealth.maxValue - hero.mHero.AttackPower - 5);
        SkillItem skill = Start.Find(Skills + "1").GetComponent<SkillItem>();
        Image fill = skill.transform.Find("Cooldown").GetComponent<Image>();
        Assert.False(skill.mButton.interactable);
        // After 1 s the fill is still at least 0.8, and 6 s later it is empty, so under a linear
        // drain any cooldown from 5 to 7 s passes these checks.
        Assert.InRange(fill.fillAmount, 0.8f, 1f);
        Assert.Same(Content.MaterialGrayscale, skill.transform.Find("Icon").GetComponent<Image>().material);
        Engine.Run(6);
        Assert.True(skill.mButton.interactable);
        Assert.Equal(0, fill.fillAmount);
        Assert.True(skill.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("SkillReadyGlow"));
    }

    [Fact]
    public void TheIceBlockDropsEveryHitUntilItMelts()
    {
        HeroFight hero = StartFight(HeroType.Talven);
        Engine.Run(3);
        Start.Click(Skills + "2");
        // Find is used here only to require that the ice block exists on the hero.
        Start.Find("Team/Holder1/Talven(Clone)/IceBlock");
        float health = hero.mCharacterBar.mHealth.value;
        Engine.Run(3.5f);
        Assert.Equal(health, hero.mCharacterBar.mHealth.value);
        Engine.Run(5);
        Assert.Null(GameObject.Find("Team/Holder1/Talven(Clone)/IceBlock"));
        Assert.True(hero.mCharacterBar.mHealth.value < health);
    }

    [Fact]
    public void TheFrostWaveHoldsTheEnemiesInRangeForThreeSeconds()
    {
        HeroFight hero = StartFight(HeroType.Talven, "[0,0,0]");
        Enemy goblin = Fight.instance.mEnemies[0];
        // Single frame steps bring the goblin within 4 units of the hero before the wave is cast.
        while (Vector3.Distance(goblin.transform.position, hero.transform.position) > 4)
        {
            Engine.Step();
        }
        Start.Click(Skills + "3");
        Vector3 held = goblin.transform.position;
        Engine.Run(2.5f);
        Assert.Equal(held, goblin.transform.position);
        Assert.Equal(hero.mCharacterBar.mHealth.maxValue, hero.mCharacterBar.mHealth.value);
        // Checking at 2.5 s that the goblin is still held and at 3.5 s that it has moved brackets
        // the three-second hold.
        Engine.Run(1);
        Assert.NotEqual(held, goblin.transform.position);
    }

    [Fact]
    public void APotionHealsTheHeroAndLocksItsTypeWhilePanelUseCooldownShowsIt()
    {
        HeroFight hero = StartFight(HeroType.Falgrim, extra: "\"Inventory\":{\"List\":[{\"ID\":0,\"ItemType\":15,\"Count\":3}]},");
        Start.Click("CanvasInterface/PanelFight/Left/Inventory");
        // Health is set below the maximum so that the heal shows: 50 plus 125 × 0.15 = 18.75 gives
        // 68.75.
        hero.mCharacterBar.mHealth.value = 50;
        Start.Click("CanvasInterface/PanelInventory/Items/Item");
        Start.Click("CanvasInterface/PanelPreview/ButtonsHolder/UseButton");

        Assert.Equal(50 + 125 * 0.15f, hero.mCharacterBar.mHealth.value);
        Assert.Equal("20", Start.Find("CanvasInterface/PanelUseCooldown/Cooldown/Time").GetComponent<Text>().text);
        Start.Click("CanvasInterface/PanelFight/Left/Inventory");
        Start.Click("CanvasInterface/PanelInventory/Items/Item");
        // While the potion's type is on cooldown, its preview offers no Use button; after the 20 s
        // shown in the panel, the button returns.
        Assert.Null(GameObject.Find("CanvasInterface/PanelPreview/ButtonsHolder/UseButton"));
        Start.Click("CanvasInterface/PanelInventory/ButtonClose");
        Engine.Run(20);
        Assert.Null(GameObject.Find("CanvasInterface/PanelUseCooldown/Cooldown"));
        Start.Click("CanvasInterface/PanelFight/Left/Inventory");
        Start.Click("CanvasInterface/PanelInventory/Items/Item");
        Start.Find("CanvasInterface/PanelPreview/ButtonsHolder/UseButton");
    }
}
