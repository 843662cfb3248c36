using System.Collections.Generic;
using UnityEngine;

public static class AchievementsIds
{
    public const string Victory = "achievement_victory";
    public const string Kills = "leaderboard_kills";
}

/// <summary>
/// Reports achievements and scores to the platform's social service and shows its screens, while
/// the player's Google services option is on.
/// </summary>
public class SocialManager : MonoBehaviour
{
    public static SocialManager Instance;

    private void Awake()
    {
        Instance = this;
        // The option is known once the saved data is loaded.
        GameEventManager.AddListener(GameEventManager.Event.DataLoaded, SignIn);
    }

    public void SignIn()
    {
        if (Player.Instance.GoogleServicesEnabled && !Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(success => Debug.Log("Social sign-in: " + success));
        }
    }

    public void ShowLeaderboards()
    {
        if (Player.Instance.GoogleServicesEnabled)
        {
            Social.ShowLeaderboardUI();
        }
    }

    public void ShowAchievements()
    {
        if (Player.Instance.GoogleServicesEnabled)
        {
            Social.ShowAchievementsUI();
        }
    }

    public void ReportAchievement(string id, double progress)
    {
        if (!Player.Instance.GoogleServicesEnabled)
        {
            return;
        }
        Social.ReportProgress(id, progress, success => Debug.Log("Achievement " + id + " reported: " + success));
    }

    /// <summary>
    /// Adds the fight's kills to the player's total and reports the total to the kills leaderboard.
    /// </summary>
    public void ReportKillsAchievements(List<EnemyType> enemies)
    {
        int total = PlayerPrefs.GetInt("Kills") + enemies.Count;
        PlayerPrefs.SetInt("Kills", total);
        PlayerPrefs.Save();
        if (Player.Instance.GoogleServicesEnabled)
        {
            Social.ReportScore(total, AchievementsIds.Kills, success => Debug.Log("Kills reported: " + success));
        }
    }
}
