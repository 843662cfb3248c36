using System.Collections;
using UnityEngine;

/// <summary>
/// Adds its bonus to the hero's physical damage in one blow.
/// </summary>
public class WarriorHit : SkillBase
{
    public WarriorHit() : base(SkillState.WarriorHit) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        yield return Approach(owner, target, 1);
        owner.PlayAnimation("Skill1", 0.1f);
        yield return new WaitForSeconds(0.5f);
        target.SetDamage(HeroOf(owner).AttackPower + Bonus, owner);
    }
}

/// <summary>
/// Gives the hero its bonus in percent as a chance that the next hit is absorbed.
/// </summary>
public class WarriorFocus : SkillBase
{
    public WarriorFocus() : base(SkillState.WarriorFocus) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        owner.PlayAnimation("Skill2", 0.1f);
        ((HeroFight)owner).NextHitImmune = Random.value * 100 < Bonus;
        yield return new WaitForSeconds(0.5f);
    }
}

/// <summary>
/// Rushes at the target and hits it with its bonus in percent of the physical damage.
/// </summary>
public class WarriorCharge : SkillBase
{
    public WarriorCharge() : base(SkillState.WarriorCharge) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        owner.PlayAnimation("Run", 0.1f);
        yield return Approach(owner, target, 3);
        owner.PlayAnimation("Skill3", 0.1f);
        target.SetDamage(HeroOf(owner).AttackPower * Bonus / 100, owner);
    }
}
