/*
 * Asset data for one mission: its ID, a title key, waves of typed enemies with levels, difficulty,
 * map, and rewards that default to 1 diamond and 10 gold. EnemyGenerator may overwrite a
 * MissionEnemy's Level at runtime when random levels are in use.
 */
using System;
using UnityEngine;

namespace GameDataScriptable
{
    [CreateAssetMenu()]
    public class SingleMissionData : ScriptableObject
    {
        public int ID;
        public TranslateState Title = TranslateState.None;
        public MissionDataWave[] Waves;
        public DifficultyType Difficulty;
        public MapType Map = MapType.None;
        public int Diamonds = 1;
        public int Gold = 10;
    }

    [Serializable]
    public class MissionDataWave
    {
        public MissionEnemy[] Enemies;
    }

    [Serializable]
    public class MissionEnemy
    {
        public int Level;
        public EnemyType Type = EnemyType.None;
    }
}
