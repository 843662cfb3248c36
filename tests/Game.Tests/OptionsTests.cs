/*
 * Tests the options panel and the screens beside it: audio and services toggles kept through a
 * restart, language choice, statistics, paid offers in the shop, the lockpicking puzzle and the
 * consent panel. The offers are paid for through StandInStore.MarkPaid before being tapped again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class OptionsTests
{
    [Fact]
    public void TheOptionTogglesSetAudioAndGoogleServices()
    {
        Start.NewGame();
        Start.Click("CanvasInterface/PanelMain/Options");
        Start.Click("CanvasInterface/PanelOptions/Audio");
        Start.Click("CanvasInterface/PanelOptions/Google");
        Assert.False(Player.Instance.AudioEnabled);
        Assert.False(Player.Instance.GoogleServicesEnabled);
        // Turning audio off mutes the scene's audio source.
        Assert.True(Object.FindObjectOfType<AudioSource>().mute);

        // Saved off, the next start doesn't sign in and nothing is reported.
        Start.Click("CanvasInterface/PanelOptions/ButtonClose");
        Start.Click("CanvasInterface/PanelMain/World");
        Start.Restart();
        SocialManager.Instance.ReportAchievement(AchievementsIds.Victory, 100);
        SocialManager.Instance.ReportKillsAchievements(new List<EnemyType> { EnemyType.Goblin });
        // With services saved off, nothing beginning with "Social" reaches the log, and no
        // achievement is recorded.
        Assert.DoesNotContain(Engine.Log, line => line.StartsWith("Social"));
        Assert.Empty(Social.Achievements);
        Start.Click("CanvasInterface/PanelMain/Options");
        Start.Click("CanvasInterface/PanelOptions/Google");
        // Turning services back on signs in at once.
        Assert.Contains("Social: signed in", Engine.Log);
    }

    [Fact]
    public void ALanguageChoiceReTextsTheInterfaceMarksTheChoiceAndIsSaved()
    {
        Start.NewGame();
        Start.Click("CanvasInterface/PanelMain/Options");
        Start.Click("CanvasInterface/PanelOptions/Language");
        Start.Click("CanvasInterface/PanelSelectLanguage/Content/PL");
        Assert.Equal("Język", Start.Find("CanvasInterface/PanelSelectLanguage/Title").GetComponent<Text>().text);
        // Find fails if the chosen language has no outline, so this line checks the mark without
        // an assert.
        Start.Find("CanvasInterface/PanelSelectLanguage/Content/PL/Outline");
        Assert.Null(GameObject.Find("CanvasInterface/PanelSelectLanguage/Content/EN/Outline"));
        Start.Click("CanvasInterface/PanelSelectLanguage/Ok");

        Start.Restart();

        Assert.Equal("Plecak", Start.Find("CanvasInterface/PanelMain/Inventory/Text").GetComponent<Text>().text);
    }

    [Fact]
    public void StatisticsShowTheSkillsAndTheReportedAchievements()
    {
        Start.NewGame();
        Player.AddFarming(40);
        SocialManager.Instance.ReportAchievement(AchievementsIds.Victory, 100);
        Start.Click("CanvasInterface/PanelMain/Statistics");
        // The slider and the text both show the farming skill as a percentage.
        Assert.Equal(40, Start.Find("CanvasInterface/PanelStatistics/Skills/Farming/Skill").GetComponent<Slider>().value);
        Assert.Equal("40%", Start.Find("CanvasInterface/PanelStatistics/Skills/Farming/Percent").GetComponent<Text>().text);
        Start.Click("CanvasInterface/PanelStatistics/Achievements");
        Assert.Contains("Achievements: " + AchievementsIds.Victory + " 100%", Engine.Log);
    }

    [Fact]
    public void OnlyAPaidOfferGrantsItsRewardAndGreys()
    {
        Start.NewGame();
        Player.Instance.Alchemy = Player.Instance.Crafting = 100;
        Player.Instance.Farming = 90;
        Start.Click("CanvasInterface/PanelTop/Shop");
        string offer = "CanvasInterface/PanelIAP/Content/IAP3";
        Assert.True(Start.Find(offer).GetComponent<Button>().enabled);
        Start.Click(offer);
        // An unpaid tap grants nothing, so farming stays at 90.
        Assert.Equal(90, Player.Instance.Farming);

        StandInStore.MarkPaid("crafting_skills");
        Start.Click(offer);
        // Paid, the offer raises the skill to 100, then greys out at half alpha and disables
        // itself.
        Assert.Equal(100, Player.Instance.Farming);
        Assert.Equal(0.5f, Start.Find(offer).GetComponent<CanvasGroup>().alpha);
        Assert.False(Start.Find(offer).GetComponent<Button>().enabled);

        // The gold-and-diamonds pack can be bought again and again.
        string pack = "CanvasInterface/PanelIAP/Content/IAP1";
        Start.Click(pack);
        // Unpaid, the pack gives nothing; paid, it adds 1000 to the starting 100 gold and the
        // diamonds come to 35, and its button stays enabled.
        Assert.Equal(100, Player.Instance.Gold);
        StandInStore.MarkPaid("diamonds_and_gold");
        Start.Click(pack);
        Assert.Equal(1100, Player.Instance.Gold);
        Assert.Equal(35, Player.Instance.Diamonds);
        Assert.True(Start.Find(pack).GetComponent<Button>().enabled);
    }

    [Fact]
    public void TheLockPaysForTheHiddenOrderAndAWrongPinResetsIt()
    {
        Start.NewGame();
        Lockpicking lockpicking = Object.FindObjectOfType<Lockpicking>();
        Button[] pins = lockpicking.GetComponentsInChildren<Button>();
        int wrong = 0;
        // Solves the lock by trial as a player would, until a wrong pin has been seen.
        do
        {
            int gold = Player.Instance.Gold;
            List<int> order = new List<int>();
            // Cycles the pins 0 to 4, skipping those already in the order, until five are known.
            for (int pin = 0; order.Count < 5; pin = (pin + 1) % 5)
            {
                if (order.Contains(pin)) continue;
                Engine.Click(pins[pin].gameObject);
                // A correct pin keeps its sprite, while a wrong one shows the failed sprite.
                if (pins[pin].image.sprite != lockpicking.failed)
                {
                    order.Add(pin);
                    continue;
                }
                wrong++;
                // After a wrong pin all pins reset within 1.1 seconds, so the known order is
                // tapped again to get back to where it was.
                Engine.Run(1.1f);
                Assert.All(pins, p => Assert.True(p.interactable && p.image.sprite == lockpicking.normal));
                order.ForEach(p => Engine.Click(pins[p].gameObject));
            }
            Engine.Run(2);
            // A solved lock pays between 8 and 24 gold.
            Assert.InRange(Player.Instance.Gold - gold, 8, 24);
        } while (wrong == 0);
    }

    [Fact]
    public void TheConsentPanelClosesWithItsButton()
    {
        // Starts without the finished first start, so the consent panel is shown.
        Start.NewGame(false);
        Start.Click("CanvasInterface/PanelGDPR/Ok");
        Assert.Null(GameObject.Find("CanvasInterface/PanelGDPR"));
    }
}
