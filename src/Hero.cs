/*
 * Holds a hero's progression: bought flag, level, experience, three skills and ten equipment
 * slots. Every stat property is recomputed on each read from the base HeroData, the level, bonuses
 * from equipped items and the flat public bonus fields, so nothing is cached. Init fills the
 * shared static HeroesList with one Hero per HeroData entry, and Get finds a hero in it by type.
 * AddExperience raises LevelUp when the level threshold is reached.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class Hero
{
    public HeroData mData;

    public bool Bought;

    /// <summary>
    /// The constructor fills these three entries from mData.mSkills[0] to [2], so the hero data
    /// needs at least three skills.
    /// </summary>
    public ISkill[] Skill = new ISkill[3];

    public int Level = 1;
    public float Experience = 0;

    /// <summary>
    /// ItemType.None marks an empty slot, and GetItemBonus skips it.
    /// </summary>
    public ItemType[] Equipment = new ItemType[10] {ItemType.None, ItemType.None, ItemType.None, ItemType.None, ItemType.None, ItemType.None,
        ItemType.None, ItemType.None, ItemType.None, ItemType.None };


    public event Action LevelUp;
    /// <summary>
    /// NeedExperience is Level times this value, so level 1 needs 30 experience and level 4 needs
    /// 120.
    /// </summary>
    private const int ExpMultiplier = 30;

    /// <summary>
    /// These flat values are added by the matching stat properties below, on top of level and item
    /// bonuses.
    /// </summary>
    public int STR = 0;
    public int MAG = 0;
    public int VIT = 0;
    public int CRIT = 0;

    public int PP = 0;
    public int FP = 0;
    public int IP = 0;

    public int APow = 0;
    public int MPow = 0;

    public Hero(HeroData data, bool testMode = false)
    {
        mData = data;
        // In test mode no skills are created, and every Skill entry stays null.
        if (testMode) return;

        for (int s = 0; s < Skill.Length; s++)
        {
            Skill[s] = Skills.Get(mData.mSkills[s].mType);
            // FireMage, FrostMage and Rogue start with all three skills at level 0. Every other
            // class starts with skills 0 and 1 at level 0 and skill 2 at level -1.
            if (data.mClassType == HeroClassType.FireMage || data.mClassType == HeroClassType.FrostMage || data.mClassType == HeroClassType.Rogue)
            {
                Skill[s].Level = 0;
            }
            else
            {
                Skill[s].Level = s == 0 || s == 1 ? 0 : -1;
            }

        }        
    }

    public float NeedExperience { get { return Level * ExpMultiplier; } }
    public float ExperienceNormalized { get { return Experience / NeedExperience; } }

    /// <summary>
    /// Vitality includes Level. At level 2 with no items and VIT 0, Vitality is 2, so Health is
    /// BaseHealth + 10.
    /// </summary>
    public int Health { get { return mData.BaseHealth + Vitality * 5; } }
    public int Mana { get { return 100; } }
    /// <summary>
    /// This is integer division, so Strength 10 adds 3 and Strength 2 adds 0.
    /// </summary>
    public int AttackPower { get { return Strength / 3 + GetItemBonus(ParameterType.AttackPower) + APow; } }
    public int MagicPower { get { return Magic / 3 + GetItemBonus(ParameterType.MagicPower) + MPow; } }

    public int Strength { get { return mData.BaseStrength + GetItemBonus(ParameterType.Strength) + Level * 3 + STR; } }
    public int Magic { get { return mData.BaseMagic +  GetItemBonus(ParameterType.Magic) + Level * 3 + MAG; } }
    public int Vitality { get { return GetItemBonus(ParameterType.Vitality) + Level + VIT; } }
    public int HitChance { get { return mData.BaseHitChance + GetItemBonus(ParameterType.HitChance); } }
    public int CritChance { get { return mData.BaseCritChance + GetItemBonus(ParameterType.CritChance) + CRIT; } }

    public int PhysicProtection { get { return GetItemBonus(ParameterType.PhysicProtection) + PP; } }
    public int FireProtection { get { return GetItemBonus(ParameterType.FireProtection) + FP; } }
    public int IceProtection { get { return GetItemBonus(ParameterType.IceProtection) + IP; } }

    public void AddExperience(float count)
    {
        Experience += count;
        // Experience over the threshold is dropped, and one call gains at most one level. At level
        // 1 with 25 experience, adding 10 reaches 35 ≥ 30, so the hero becomes level 2 with 0
        // experience and the extra 5 is lost.
        if (Experience >= NeedExperience)
        {
            Experience = 0;
            Level++;

            if(LevelUp != null)
            {
                LevelUp();
            }
        }
    }

    public static void Init()
    {
        // Once the list has entries, later calls do nothing, so the heroes and their progress are
        // kept.
        if (HeroesList.Count > 0) return;
        foreach (HeroData data in HeroData.mData)
        {
            HeroesList.Add(new Hero(data));
        }
    }

    public void SetEquipment(Item[] equipment)
    {
        for (int i = 0; i < equipment.Length; i++)
        {
            // Entry i is written for each input item, and an item with null Data becomes an empty
            // slot.
            Equipment[i] = equipment[i].Data != null ? equipment[i].Data.Type : ItemType.None;
        }
    }

    public static Hero Get(HeroType type)
    {
        // This is a linear search by type. When no hero matches, it logs a warning and returns
        // null.
        for (int i = 0; i < HeroesList.Count; i++)
        {
            if (HeroesList[i].mData.mType == type)
            {
                return HeroesList[i];
            }
        }
        Debug.LogWarning("Not found : " + type + " in Hero list");
        return null;
    }

    public int GetItemBonus(ParameterType type)
    {
        int bonus = 0;
        for (int i = 0; i < Equipment.Length; i++)
        {
            if (Equipment[i] == ItemType.None) continue;
            // Each occupied slot adds only the one field that the switch selects. A ParameterType
            // with no case here adds 0.
            ItemData data = Content.GetItemData(Equipment[i]);
            switch (type)
            {
                case ParameterType.AttackPower:
                    bonus += data.AttackPower;
                    break;
                case ParameterType.MagicPower:
                    bonus += data.MagicPower;
                    break;
                case ParameterType.Strength:
                    bonus += data.Strength;
                    break;
                case ParameterType.Magic:
                    bonus += data.Magic;
                    break;
                case ParameterType.Vitality:
                    bonus += data.Vitality;
                    break;
                case ParameterType.HitChance:
                    bonus += data.HitChance;
                    break;
                case ParameterType.CritChance:
                    bonus += data.CritChance;
                    break;
                case ParameterType.PhysicProtection:
                    bonus += data.PhysicProtection;
                    break;
                case ParameterType.FireProtection:
                    bonus += data.FireProtection;
                    break;
                case ParameterType.IceProtection:
                    bonus += data.IceProtection;
                    break;
            }
        }
        return bonus;
    }


    /// <summary>
    /// This static list is shared by the whole game. Init fills it, and HeroesSave reads it and
    /// writes back into it.
    /// </summary>
    public static List<Hero> HeroesList = new List<Hero>();
}
