/*
 * An enemy that ignores heroes whose attack type is Physic. It spawns a pooled popup with the
 * translated physical-immune text instead, and any other attack type goes to Enemy.SetDamage with
 * a critical roll.
 */
using UnityEngine;

public class EnemyPhysicImmune : Enemy
{
    public override void SetDamage(float damage, Character attacker, bool critical = false)
    {
        HeroFight hero = (HeroFight)attacker;
        if (hero.mHero.mData.mAttackType == HeroAttackType.Physic)
        {
            Damage dmg = PoolManager.Create(Content.GetObject("UI/CanvasDamage"), transform.position, new Vector3(0.01f, 0.01f, 0.01f), Vector3.zero, null, "CanvasDamage").GetComponent<Damage>();
            dmg.SetImmune(Language.GetString(TranslateState.PhysicImmune), transform);
        }
        else
        {
            base.SetDamage(damage, attacker, UnityEngine.Random.Range(0, 100) < hero.mHero.CritChance);
        }
    }
}
