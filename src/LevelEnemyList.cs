/*
 * An asset listing enemy types, one LevelEnemy entry per type, each defaulting to None.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu()]
public class LevelEnemyList : ScriptableObject
{
    public List<LevelEnemy> LevelEnemyData = new List<LevelEnemy>();
}

[Serializable]
public class LevelEnemy
{
    public EnemyType Type = EnemyType.None;
}
