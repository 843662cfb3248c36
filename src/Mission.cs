/*
 * Missions built from Content.MissionData. Init creates each mission and its waves once and adds
 * them to a static list, and GetMission looks them up by ID. Each mission gives its wave and enemy
 * counts, its enemy level range and its list of enemy types. The reward is diamonds for the
 * player's current and later missions, and gold for earlier ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class Mission
{
    private static List<Mission> Missions = new List<Mission>();

    public int ID;
    public TranslateState Title = TranslateState.None;
    public TranslateState Description = TranslateState.None;
    public MapType Map = MapType.None;
    public DifficultyType Difficulty;
    public List<Wave> Waves = new List<Wave>();
    public int Diamonds;
    public int Gold;

    public GameDataScriptable.SingleMissionData Data;

    public Mission(GameDataScriptable.SingleMissionData data, List<Wave> waves)
    {
        Data = data;
        ID = Data.ID;
        Title = Data.Title;
        Map = Data.Map;
        Difficulty = Data.Difficulty;
        Waves = waves;
        Diamonds = Data.Diamonds;
        Gold = Data.Gold;
    }

    public int WavesCount { get { return Waves.Count; } }

    public int EnemiesCount
    {
        get
        {
            int count = 0;
            foreach (Wave wave in Waves)
            {
                count += wave.Enemies.Length;
            }
            return count;
        }
    }

    public int[] MinMaxLevel
    {
        get
        {
            // The _levels buffer is reused and cleared on each read, then filled with the level of
            // every enemy in every wave.
            _levels.Clear();
            for (int i = 0; i < Waves.Count; i++)
            {
                for (int a = 0; a < Waves[i].Enemies.Length; a++)
                {
                    _levels.Add(Waves[i].Enemies[a].Level);
                }
            }
            // The result holds two values: the lowest level first, then the highest.
            return new int[] { Mathf.Min(_levels.ToArray()), Mathf.Max(_levels.ToArray()) };
        }
    }

    public static void Init()
    {
        // Missions already loaded are kept, so repeated calls do nothing.
        if (Missions.Count > 0) return;

        for (int i = 0; i < Content.MissionData.Length; i++)
        {
            Create(Content.MissionData[i]);
        }
    }

    private static void Create(GameDataScriptable.SingleMissionData data)
    {
        List<Wave> waves = new List<Wave>();
        foreach (GameDataScriptable.MissionDataWave wave in data.Waves)
        {
            waves.Add(new Wave(wave.Enemies));
        }
        Missions.Add(new Mission(data, waves));
    }

    public static Mission GetMission(int id)
    {
        // GetMission returns null when no mission has this ID.
        return Missions.Find(m => m.ID == id);
    }

    public string GetAwardName()
    {
        // With Player.Instance.Mission at 3, missions 3 and above reward diamonds and missions 1
        // and 2 reward gold.
        return ID >= Player.Instance.Mission ? "Diamonds" : "Gold";
    }

    public int GetAwardCount()
    {
        return ID >= Player.Instance.Mission ? Diamonds : Gold;
    }

    public EnemyType[] GetEnemies()
    {
        // The shared buffer is refilled on each call, but the caller gets a new array.
        _enemies.Clear();
        for (int i = 0; i < Waves.Count; i++)
        {
            for (int a = 0; a < Waves[i].Enemies.Length; a++)
            {
                _enemies.Add(Waves[i].Enemies[a].Type);
            }
        }
        return _enemies.ToArray();
    }

    private List<int> _levels = new List<int>();

    private List<EnemyType> _enemies = new List<EnemyType>();
}
