using System.Collections;
using UnityEngine;

/// <summary>
/// A fire ball with its bonus in percent of the magic damage.
/// </summary>
public class MageFireBall : SkillBase
{
    public MageFireBall() : base(SkillState.MageFireBall) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        owner.LookAtTarget(target.transform.position, 1);
        owner.SetCastReady(true);
        yield return new WaitForSeconds(0.3f);
        Throw(owner, target, HeroOf(owner).MagicPower * Bonus / 100);
    }
}

/// <summary>
/// A shock wave that hits every enemy around the mage with magic damage.
/// </summary>
public class MageFireWave : SkillBase
{
    public MageFireWave() : base(SkillState.MageFireWave) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        owner.SetCastReady(true);
        yield return new WaitForSeconds(0.5f);
        HitInRange(owner, 5, HeroOf(owner).MagicPower + Bonus);
    }
}

/// <summary>
/// A meteor falls on the target a second after the cast and adds its bonus to the magic damage.
/// </summary>
public class MageMeteorStrike : SkillBase
{
    public MageMeteorStrike() : base(SkillState.MageMeteorStrike) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        owner.SetCastReady(true);
        yield return new WaitForSeconds(1f);
        if (target.IsAlive)
        {
            target.SetDamage(HeroOf(owner).MagicPower + Bonus, owner);
        }
    }
}

/// <summary>
/// A frost bolt that adds its bonus to the magic damage.
/// </summary>
public class MageFrostBolt : SkillBase
{
    public MageFrostBolt() : base(SkillState.MageFrostBolt) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        owner.LookAtTarget(target.transform.position, 1);
        owner.SetCastReady(true);
        yield return new WaitForSeconds(0.3f);
        Throw(owner, target, HeroOf(owner).MagicPower + Bonus);
    }
}

/// <summary>
/// A frost wave: the enemies in range take its bonus in percent of the magic damage and stay
/// frozen for three seconds, while the mage is free to act.
/// </summary>
public class MageFrezee : SkillBase
{
    public MageFrezee() : base(SkillState.MageFrezee) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        owner.SetCastReady(true);
        Enemy[] frozen = Fight.instance.mEnemies.FindAll(e => Vector3.Distance(owner.transform.position, e.transform.position) <= 5).ToArray();
        foreach (Enemy enemy in frozen)
        {
            enemy.Blackboard.SetValue("IsFrozen", true);
            enemy.SetDamage(HeroOf(owner).MagicPower * Bonus / 100, owner);
        }
        owner.StartCoroutine(Melt(frozen));
        yield break;
    }

    private static IEnumerator Melt(Enemy[] frozen)
    {
        yield return new WaitForSeconds(3f);
        foreach (Enemy enemy in frozen)
        {
            enemy.Blackboard.SetValue("IsFrozen", false);
        }
    }
}

/// <summary>
/// Encases the mage in ice: every hit is dropped while the "IceBlock" child is on the hero, and
/// the mage's mana grows by the bonus in percent.
/// </summary>
public class MageIceBlock : SkillBase
{
    public MageIceBlock() : base(SkillState.MageIceBlock) { }

    public override IEnumerator Use(Character owner, Character target)
    {
        GameObject block = Object.Instantiate(Content.GetObject("Skills/IceBlock"), owner.transform, false);
        block.name = "IceBlock";
        owner.AddMana((int)Bonus);
        yield return new WaitForSeconds(4f);
        Object.Destroy(block);
    }
}
