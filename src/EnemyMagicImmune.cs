/*
 * An enemy that ignores every hit from heroes of type Agammer or Talven. The check uses the hero's
 * type, not its attack type. It shows a translated magic-immune popup instead, and hits from other
 * heroes go through Enemy.SetDamage.
 */
using UnityEngine;

public class EnemyMagicImmune : Enemy
{
    public override void SetDamage(float damage, Character attacker, bool critical = false)
    {
        HeroFight hero = (HeroFight)attacker;
        if (hero.mHero.mData.mType == HeroType.Agammer || hero.mHero.mData.mType == HeroType.Talven)
        {
            Damage dmg = PoolManager.Create(Content.GetObject("UI/CanvasDamage"), transform.position, new Vector3(0.01f, 0.01f, 0.01f), Vector3.zero, null, "CanvasDamage").GetComponent<Damage>();
            dmg.SetImmune(Language.GetString(TranslateState.MagicImmune), transform);
        }
        else
        {
            base.SetDamage(damage, attacker, UnityEngine.Random.Range(0, 100) < hero.mHero.CritChance);
        }
    }
}
