using System.Collections.Generic;
using UnityEngine;

public static class AchievementsIds
{
    public const string Victory = "achievement_victory";
    public const string Kills = "leaderboard_kills";
}

/// <summary>
/// Reports achievements and scores to the platform's social service and shows its screens.
/// </summary>
public class SocialManager : MonoBehaviour
{
    public static SocialManager Instance;

    private void Awake()
    {
        Instance = this;
        Social.localUser.Authenticate(success => Debug.Log("Social sign-in: " + success));
    }

    public void ShowLeaderboards()
    {
        Social.ShowLeaderboardUI();
    }

    public void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    public void ReportAchievement(string id, double progress)
    {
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
        Social.ReportScore(total, AchievementsIds.Kills, success => Debug.Log("Kills reported: " + success));
    }
}
