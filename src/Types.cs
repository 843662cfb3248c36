/// <summary>
/// Plain enumerations shared across the game for enemies, heroes, classes, attack kinds, item-use
/// groups, equipment slots, maps, stats, licenses, difficulty, skills and sounds. None sets
/// explicit values, so each counts from 0 in declared order. A default field therefore holds the
/// first member, which is None where an enum has one.
/// </summary>
public enum EnemyType
{
    None,
    Goblin,
    GoblinArcher,
    BlackGoblin,
    Orc,
    Spider,
    Skeleton,
    SkeletonMage,
    Plague,
    Death,
    Demon,
    GolemEarth,
    GolemFire,
    GolemIce,
    DragonFire,
    DragonIce,
    GoblinBoss,
    OrcBoss
}

public enum HeroType
{
    None,
    Falgrim,
    Borin,
    Agammer,
    Talven,
    Durak
}

public enum HeroClassType
{
    /// <summary>
    /// Unlike most enums here this one has no None, so an unset HeroClassType field reads as
    /// Warrior.
    /// </summary>
    Warrior,
    Rogue,
    FireMage,
    FrostMage,
    Paladin
}

public enum HeroAttackType
{
    Physic,
    MagicFire,
    MagicFrost,
    Force,
    Holy
}

public enum HeroClassUseItemGroupType
{
    None,
    Warrior,
    Rogue,
    FrostMage,
    FireMage,
    Paladin,
    WarriorAndRogue,
    FrostAndFireMage
}

public enum SlotType
{
    None,
    Alchemy,
    AlchemyRecipe,
    Craft,
    CraftRecipe,
    Belt,
    Boots,
    Chest,
    Hands,
    Head,
    Legs,
    Neck,
    Ring,
    Shoulders,
    Weapon
}

public enum MapType
{
    None,
    Desert,
    Forest,
    IceMap
}

public enum ParameterType
{
    Strength,
    Magic,
    Vitality,
    AttackPower,
    MagicPower,
    HitChance,
    CritChance,
    PhysicProtection,
    FireProtection,
    IceProtection
}

public enum LicenseType
{
    BlackGoblinHunter,
    DeathHunter,
    DemonHunter,
    PlagueHunter,
    SkeletonHunter
}

public enum DifficultyType
{
    Easy,
    Normal,
    Hard
}

/// <summary>
/// SkillData.Init adds its entries in another order, starting with WarriorHit, so a SkillState
/// value is not a position in SkillData.mData.
/// </summary>
public enum SkillState
{
    WarriorCharge,
    WarriorFocus,
    WarriorHit,
    RogueFastAttack,
    RogueAreaAttack,
    RogueThrow,
    MageFireBall,
    MageFireWave,
    MageMeteorStrike,
    MageFrostBolt,
    MageFrezee,
    MageIceBlock,
    PaladinHolyAttack,
    PaladinHolyEnergy,
    PaladinGodHeal
}

public enum SoundType
{
    UIClick_Loud,
    world_sea,
    gameover,
    CityBackground,
    fightmusic,
    orc_die,
    goblin_die,
    item_equipment
}
