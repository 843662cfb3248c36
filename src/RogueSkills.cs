using System.Collections;
using UnityEngine;

/// <summary>
/// Rushes at the target and strikes with its bonus in percent of the physical damage.
/// </summary>
public class RogueFastAttack : SkillBase
{
    public RogueFastAttack() : base(SkillState.RogueFastAttack) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        yield return Approach(owner, target, 3);
        owner.PlayAnimation("Skill1", 0.1f);
        target.SetDamage(HeroOf(owner).AttackPower * Bonus / 100, owner);
    }
}

/// <summary>
/// Throws a dagger that deals physical damage.
/// </summary>
public class RogueThrow : SkillBase
{
    public RogueThrow() : base(SkillState.RogueThrow) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        owner.LookAtTarget(target.transform.position, 1);
        owner.PlayAnimation("Skill2", 0.1f);
        yield return new WaitForSeconds(0.3f);
        Throw(owner, target, HeroOf(owner).AttackPower + Bonus);
    }
}

/// <summary>
/// Blades around the hero hurt every enemy within their range.
/// </summary>
public class RogueAreaAttack : SkillBase
{
    public RogueAreaAttack() : base(SkillState.RogueAreaAttack) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        owner.PlayAnimation("Skill3", 0.1f);
        yield return new WaitForSeconds(0.5f);
        HitInRange(owner, 4, HeroOf(owner).AttackPower + Bonus);
    }
}
