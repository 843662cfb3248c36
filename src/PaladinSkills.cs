using System.Collections;
using UnityEngine;

/// <summary>
/// A strong blow with its bonus in percent of the physical damage.
/// </summary>
public class PaladinHolyAttack : SkillBase
{
    public PaladinHolyAttack() : base(SkillState.PaladinHolyAttack) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        yield return Approach(owner, target, 1);
        owner.PlayAnimation("Skill1", 0.1f);
        yield return new WaitForSeconds(0.5f);
        target.SetDamage(HeroOf(owner).AttackPower * Bonus / 100, owner);
    }
}

/// <summary>
/// A sphere of holy energy hits every enemy around the paladin with magic damage.
/// </summary>
public class PaladinHolyEnergy : SkillBase
{
    public PaladinHolyEnergy() : base(SkillState.PaladinHolyEnergy) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        owner.SetCastReady(true);
        yield return new WaitForSeconds(0.5f);
        HitInRange(owner, 5, HeroOf(owner).MagicPower + Bonus);
    }
}

/// <summary>
/// Heals the bonus in percent of the paladin's total health.
/// </summary>
public class PaladinGodHeal : SkillBase
{
    public PaladinGodHeal() : base(SkillState.PaladinGodHeal) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        owner.SetCastReady(true);
        yield return new WaitForSeconds(0.5f);
        owner.AddHealth(owner.mCharacterBar.mHealth.maxValue * Bonus / 100);
    }
}
