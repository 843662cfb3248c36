/*
 * Holds a static table of recruitable heroes, filled once by Init, and answers whether a hero's
 * class may use an item of a given class group. Each entry carries its class, attack type, text
 * keys, gold and diamond prices, a BuyReqMissionComplete count, base stats and three skills
 * resolved through SkillData.Get.
 */
using System.Collections.Generic;

/// <summary>
/// The five heroes that can be recruited, one of each class, with their prices, base stats and
/// skills in the order of their description texts.
/// </summary>
public class HeroData
{
    /// <summary>
    /// Shared by every caller; Init fills it, and nothing here clears it.
    /// </summary>
    public static List<HeroData> mData = new List<HeroData>();

    public HeroType mType;
    public HeroClassType mClassType;
    public HeroAttackType mAttackType;
    public TranslateState mClassName;
    public TranslateState mDescription;
    public int mPriceGold;
    public int mPriceDiamonds;
    public int BuyReqMissionComplete;
    public int BaseHealth;
    public int BaseStrength;
    public int BaseMagic;
    public int BaseHitChance;
    public int BaseCritChance;
    public SkillData[] mSkills;

    public static void Init()
    {
        // A second call returns at once, so Init can be called from several places without adding
        // the heroes twice.
        if (mData.Count > 0) return;

        // Falgrim is the only entry with zero prices and a zero BuyReqMissionComplete. The other
        // entries rise together, from 500 gold and 5 diamonds at 3 up to 2000 gold and 30 diamonds
        // at 15.
        mData.Add(new HeroData { mType = HeroType.Falgrim, mClassType = HeroClassType.Warrior, mAttackType = HeroAttackType.Force,
            mClassName = TranslateState.ClassWarrior, mDescription = TranslateState.DescriptionWarrior, mPriceGold = 0, mPriceDiamonds = 0, BuyReqMissionComplete = 0,
            BaseHealth = 120, BaseStrength = 12, BaseMagic = 2, BaseHitChance = 80, BaseCritChance = 5,
            mSkills = Skills(SkillState.WarriorHit, SkillState.WarriorFocus, SkillState.WarriorCharge) });
        mData.Add(new HeroData { mType = HeroType.Borin, mClassType = HeroClassType.Rogue, mAttackType = HeroAttackType.Physic,
            mClassName = TranslateState.ClassRogue, mDescription = TranslateState.DescriptionRogue, mPriceGold = 500, mPriceDiamonds = 5, BuyReqMissionComplete = 3,
            BaseHealth = 90, BaseStrength = 10, BaseMagic = 4, BaseHitChance = 85, BaseCritChance = 12,
            mSkills = Skills(SkillState.RogueFastAttack, SkillState.RogueThrow, SkillState.RogueAreaAttack) });
        mData.Add(new HeroData { mType = HeroType.Agammer, mClassType = HeroClassType.FireMage, mAttackType = HeroAttackType.MagicFire,
            mClassName = TranslateState.ClassFireMage, mDescription = TranslateState.DescriptionFireMage, mPriceGold = 800, mPriceDiamonds = 10, BuyReqMissionComplete = 6,
            BaseHealth = 80, BaseStrength = 3, BaseMagic = 14, BaseHitChance = 80, BaseCritChance = 6,
            mSkills = Skills(SkillState.MageFireBall, SkillState.MageFireWave, SkillState.MageMeteorStrike) });
        mData.Add(new HeroData { mType = HeroType.Talven, mClassType = HeroClassType.FrostMage, mAttackType = HeroAttackType.MagicFrost,
            mClassName = TranslateState.ClassFrostMage, mDescription = TranslateState.DescriptionFrostMage, mPriceGold = 1200, mPriceDiamonds = 15, BuyReqMissionComplete = 10,
            BaseHealth = 85, BaseStrength = 3, BaseMagic = 13, BaseHitChance = 80, BaseCritChance = 6,
            mSkills = Skills(SkillState.MageFrostBolt, SkillState.MageIceBlock, SkillState.MageFrezee) });
        mData.Add(new HeroData { mType = HeroType.Durak, mClassType = HeroClassType.Paladin, mAttackType = HeroAttackType.Holy,
            mClassName = TranslateState.ClassPaladin, mDescription = TranslateState.DescriptionPaladin, mPriceGold = 2000, mPriceDiamonds = 30, BuyReqMissionComplete = 15,
            BaseHealth = 130, BaseStrength = 10, BaseMagic = 8, BaseHitChance = 80, BaseCritChance = 5,
            mSkills = Skills(SkillState.PaladinHolyAttack, SkillState.PaladinHolyEnergy, SkillState.PaladinGodHeal) });
    }

    private static SkillData[] Skills(params SkillState[] types)
    {
        // Keeps the argument order, so mSkills[0] is the first skill passed, e.g. WarriorHit for
        // Falgrim.
        return System.Array.ConvertAll(types, SkillData.Get);
    }

    public bool CanUseItemClassGroupType(HeroClassUseItemGroupType type)
    {
        // None accepts every hero. A single-class group needs that exact class and a two-class
        // group accepts either of its classes, so Talven, a FrostMage, passes FrostAndFireMage but
        // not WarriorAndRogue.
        switch (type)
        {
            case HeroClassUseItemGroupType.None: return true;
            case HeroClassUseItemGroupType.Warrior: return mClassType == HeroClassType.Warrior;
            case HeroClassUseItemGroupType.Rogue: return mClassType == HeroClassType.Rogue;
            case HeroClassUseItemGroupType.FrostMage: return mClassType == HeroClassType.FrostMage;
            case HeroClassUseItemGroupType.FireMage: return mClassType == HeroClassType.FireMage;
            case HeroClassUseItemGroupType.Paladin: return mClassType == HeroClassType.Paladin;
            case HeroClassUseItemGroupType.WarriorAndRogue: return mClassType == HeroClassType.Warrior || mClassType == HeroClassType.Rogue;
            case HeroClassUseItemGroupType.FrostAndFireMage: return mClassType == HeroClassType.FrostMage || mClassType == HeroClassType.FireMage;
        }
        // Any group value not listed in the switch is refused.
        return false;
    }
}
