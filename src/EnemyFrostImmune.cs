/*
 * An enemy that ignores heroes whose attack type is Physic or MagicFrost. For those heroes it
 * shows a translated "immune" popup and takes no damage. Any other hero's hit goes to
 * Enemy.SetDamage.
 */
using UnityEngine;

public class EnemyFrostImmune : Enemy
{
    public override void SetDamage(float damage, Character attacker, bool critical = false)
    {
        HeroFight hero = (HeroFight)attacker;
        if (hero.mHero.mData.mAttackType == HeroAttackType.Physic || hero.mHero.mData.mAttackType == HeroAttackType.MagicFrost)
        {
            // Spawns a pooled damage canvas at the enemy's position to show the text; health is
            // untouched on this branch.
            Damage dmg = PoolManager.Create(Content.GetObject("UI/CanvasDamage"), transform.position, new Vector3(0.01f, 0.01f, 0.01f), Vector3.zero, null, "CanvasDamage").GetComponent<Damage>();
            dmg.SetImmune(Language.GetString(TranslateState.Immune), transform);
        }
        else
        {
            base.SetDamage(damage, attacker, UnityEngine.Random.Range(0, 100) < hero.mHero.CritChance);
        }
    }
}
