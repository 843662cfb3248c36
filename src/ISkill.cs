using System.Collections;
using UnityEngine;

public interface ISkill
{
    SkillData data { get; }
    /// <summary>
    /// -1 while the skill is not learned.
    /// </summary>
    int Level { get; set; }
    /// <summary>
    /// Seconds left until the skill can be used again.
    /// </summary>
    float Cooldown { get; set; }
    /// <summary>
    /// What the skill does in a fight; target is null for a skill that needs none.
    /// </summary>
    IEnumerator Use(Character owner, Character target);
}

/// <summary>
/// The state every skill keeps, and the moves several skills share.
/// </summary>
public abstract class SkillBase : ISkill
{
    private readonly SkillState _type;

    protected SkillBase(SkillState type)
    {
        _type = type;
    }

    public SkillData data { get { return SkillData.Get(_type); } }
    public int Level { get; set; }
    public float Cooldown { get; set; }

    public abstract IEnumerator Use(Character owner, Character target);

    protected float Bonus
    {
        get { return data.GetBonusValue(_type, Level); }
    }

    protected static Hero HeroOf(Character owner)
    {
        return ((HeroFight)owner).mHero;
    }

    /// <summary>
    /// Walks, or rushes with a higher speed, until the target is within reach of a blow. A rush
    /// adds its extra speed to the walk, so a skill stopped on the way leaves the agent's speed
    /// as it was.
    /// </summary>
    protected static IEnumerator Approach(Character owner, Character target, float speedMultiplier)
    {
        owner.NavMeshAgent.stoppingDistance = 1;
        while (target.IsAlive && Vector3.Distance(owner.transform.position, target.transform.position) > 1.5f)
        {
            owner.MoveTo(target.transform.position);
            owner.transform.position = Vector3.MoveTowards(owner.transform.position, target.transform.position,
                owner.NavMeshAgent.speed * (speedMultiplier - 1) * Time.deltaTime);
            yield return null;
        }
    }

    /// <summary>
    /// Hits every enemy within range of the owner.
    /// </summary>
    protected static void HitInRange(Character owner, float range, float damage)
    {
        foreach (Enemy enemy in Fight.instance.mEnemies.ToArray())
        {
            if (Vector3.Distance(owner.transform.position, enemy.transform.position) <= range)
            {
                enemy.SetDamage(damage, owner);
            }
        }
    }

    /// <summary>
    /// Sends the skill's projectile from Objects/Skills to the target.
    /// </summary>
    protected void Throw(Character owner, Character target, float damage)
    {
        GameObject projectile = PoolManager.Create(Content.GetObject("Skills/" + _type), owner.transform.position + new Vector3(0, 0.5f, 0),
            Vector3.one, Vector3.zero, null, _type.ToString());
        projectile.GetComponent<RangedObject>().SetTarget(owner, target, damage, 8, 0.5f);
    }
}
