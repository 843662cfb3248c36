/*
 * Holds a fixed table of the fifteen skills and answers lookups from it. Init builds the table
 * once into the shared static list mData, and Get finds an entry by SkillState. GetCooldown and
 * GetBonusValue pick a per-level value from five-entry arrays, clamping the level into 0..4. The
 * two upgrade-cost methods read class-wide tables by the level being bought. Init must run before
 * Get or GetBonusValue, since until then the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What each skill is: its texts, whether it needs a target, and per level (0 to 4) its cooldown
/// in seconds and the value its description shows. Level -1 is a skill not learned yet.
/// </summary>
public class SkillData
{
    /// <summary>
    /// Every caller shares this list, and only Init fills it. Entries follow Init's order, not the
    /// SkillState numbering, so look them up with Get rather than by index.
    /// </summary>
    public static List<SkillData> mData = new List<SkillData>();

    private const int MaxLevel = 4;
    /// <summary>
    /// Both cost tables are indexed by the level being bought (level + 1) and are the same for
    /// every skill. Buying the first level, from -1, costs 50 gold and no diamonds; buying level 4,
    /// from 3, costs 800 gold and 3 diamonds.
    /// </summary>
    private static readonly int[] UpgradeGold = { 50, 100, 200, 400, 800 };
    private static readonly int[] UpgradeDiamonds = { 0, 0, 1, 2, 3 };

    public SkillState mType;
    public TranslateState mName;
    public TranslateState mDesctiption;
    public bool IsNeedTarget;

    /// <summary>
    /// Each array holds five values, one per level from 0 to 4, and is read only after the level is
    /// clamped into that range.
    /// </summary>
    private float[] _cooldown;
    private float[] _bonus;

    private SkillData(SkillState type, TranslateState name, TranslateState description, bool needTarget, float[] cooldown, float[] bonus)
    {
        mType = type;
        mName = name;
        mDesctiption = description;
        IsNeedTarget = needTarget;
        _cooldown = cooldown;
        _bonus = bonus;
    }

    public static void Init()
    {
        // Makes repeated calls harmless: a second Init adds nothing, so no skill appears twice.
        if (mData.Count > 0) return;

        // Arguments are type, name key, description key, needs-target, then cooldowns and bonuses
        // for levels 0 to 4. Two entries use a name key unlike their state: RogueAreaAttack shows
        // RogueSleep and MageFrezee shows MageFrostArea.
        mData.Add(new SkillData(SkillState.WarriorHit, TranslateState.WarriorHit, TranslateState.SkillW1, true, new float[] { 6, 5.5f, 5, 4.5f, 4 }, new float[] { 5, 8, 11, 14, 18 }));
        mData.Add(new SkillData(SkillState.WarriorFocus, TranslateState.WarriorFocus, TranslateState.SkillW2, false, new float[] { 15, 14, 13, 12, 10 }, new float[] { 30, 40, 50, 60, 75 }));
        mData.Add(new SkillData(SkillState.WarriorCharge, TranslateState.WarriorCharge, TranslateState.SkillW3, true, new float[] { 12, 11, 10, 9, 8 }, new float[] { 150, 175, 200, 225, 250 }));
        mData.Add(new SkillData(SkillState.RogueFastAttack, TranslateState.RogueFastAttack, TranslateState.SkillR1, true, new float[] { 8, 7.5f, 7, 6.5f, 6 }, new float[] { 120, 140, 160, 180, 200 }));
        mData.Add(new SkillData(SkillState.RogueThrow, TranslateState.RogueThrow, TranslateState.SkillR2, true, new float[] { 5, 4.5f, 4, 3.5f, 3 }, new float[] { 10, 14, 18, 22, 26 }));
        mData.Add(new SkillData(SkillState.RogueAreaAttack, TranslateState.RogueSleep, TranslateState.SkillR3, false, new float[] { 14, 13, 12, 11, 10 }, new float[] { 8, 11, 14, 17, 20 }));
        mData.Add(new SkillData(SkillState.MageFrostBolt, TranslateState.MageFrostBolt, TranslateState.SkillFR1, true, new float[] { 4, 3.75f, 3.5f, 3.25f, 3 }, new float[] { 6, 9, 12, 15, 19 }));
        mData.Add(new SkillData(SkillState.MageIceBlock, TranslateState.MageIceBlock, TranslateState.SkillFR2, false, new float[] { 20, 19, 18, 17, 15 }, new float[] { 10, 15, 20, 25, 30 }));
        mData.Add(new SkillData(SkillState.MageFrezee, TranslateState.MageFrostArea, TranslateState.SkillFR3, false, new float[] { 16, 15, 14, 13, 12 }, new float[] { 50, 60, 70, 80, 100 }));
        mData.Add(new SkillData(SkillState.MageFireBall, TranslateState.MageFireBall, TranslateState.SkillFI1, true, new float[] { 5, 4.5f, 4, 3.5f, 3 }, new float[] { 120, 140, 160, 180, 200 }));
        mData.Add(new SkillData(SkillState.MageFireWave, TranslateState.MageFireWave, TranslateState.SkillFI2, false, new float[] { 12, 11, 10, 9, 8 }, new float[] { 8, 11, 14, 17, 20 }));
        mData.Add(new SkillData(SkillState.MageMeteorStrike, TranslateState.MageMeteorStrike, TranslateState.SkillFI3, true, new float[] { 20, 18, 16, 14, 12 }, new float[] { 20, 28, 36, 44, 52 }));
        mData.Add(new SkillData(SkillState.PaladinHolyAttack, TranslateState.PaladinHolyAttack, TranslateState.SkillP1, true, new float[] { 6, 5.5f, 5, 4.5f, 4 }, new float[] { 130, 150, 170, 190, 210 }));
        mData.Add(new SkillData(SkillState.PaladinHolyEnergy, TranslateState.PaladinHolyEnergy, TranslateState.SkillP2, false, new float[] { 12, 11, 10, 9, 8 }, new float[] { 8, 11, 14, 17, 20 }));
        mData.Add(new SkillData(SkillState.PaladinGodHeal, TranslateState.PaladinGodHeal, TranslateState.SkillP3, false, new float[] { 25, 23, 21, 19, 17 }, new float[] { 20, 25, 30, 35, 40 }));
    }

    public static SkillData Get(SkillState type)
    {
        // A linear search over fifteen entries. List.Find gives null when the type is not in the
        // list, which is true of every type before Init runs.
        return mData.Find(s => s.mType == type);
    }

    public float GetCooldown(int level)
    {
        // A not-learned skill (level -1) reads level 0, and anything past 4 reads level 4.
        // WarriorHit gives 6 seconds at -1 and 4 seconds at 9.
        return _cooldown[Mathf.Clamp(level, 0, MaxLevel)];
    }

    /// <summary>
    /// Gold for the next level of the skill; -1 when it is at its top level.
    /// </summary>
    public int GetUpgradeGoldCost(SkillState type, int level)
    {
        // Level 4 or above gives -1, and level -1 reads UpgradeGold[0], which is 50. The level
        // must be at least -1, because -2 would index -1 and throw IndexOutOfRangeException.
        return level < MaxLevel ? UpgradeGold[level + 1] : -1;
    }

    public int GetUpgradeDiamondsCost(SkillState type, int level)
    {
        // Indexed the same way as the gold cost: from level 0 the next level costs 0 diamonds, and
        // from level 2 it costs 2.
        return level < MaxLevel ? UpgradeDiamonds[level + 1] : -1;
    }

    public float GetBonusValue(SkillState type, int level)
    {
        // Reads the entry found by type, not this instance, so it throws NullReferenceException if
        // Init has not run. MageFireBall at level 2 gives 160.
        return Get(type)._bonus[Mathf.Clamp(level, 0, MaxLevel)];
    }
}
