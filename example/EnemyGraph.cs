using System;
using NodeCanvas.Framework;
using UnityEngine;

/// <summary>
/// The enemies' behaviour, which their graph assets hold in the game: take the nearest hero as the
/// blackboard's Character, walk to it, and every WaitTime seconds hit it with Damage + 1.5 x level
/// (a goblin archer, which has an ArrowPivot, shoots from its range instead). IsFrozen holds it.
/// </summary>
[Serializable]
public class EnemyGraph : Graph
{
    private float _wait;

    public override void OnGraphUpdate(Component agent, Blackboard blackboard)
    {
        Enemy enemy = agent.GetComponent<Enemy>();
        if (!enemy.IsAlive || Fight.instance == null)
        {
            return;
        }
        if (blackboard.GetValue<bool>("IsFrozen"))
        {
            enemy.NavMeshAgent.ResetPath();
            return;
        }

        HeroFight hero = null;
        foreach (HeroFight h in Fight.instance.mHero)
        {
            if (h.IsAlive && (hero == null || Distance(enemy, h) < Distance(enemy, hero))) hero = h;
        }
        blackboard.SetValue("Character", hero != null ? hero.gameObject : null);
        if (hero == null) return;

        bool archer = enemy.transform.Find("ArrowPivot") != null;
        if (Distance(enemy, hero) > (archer ? 8f : 1.5f))
        {
            enemy.NavMeshAgent.SetDestination(hero.transform.position);
            return;
        }

        enemy.NavMeshAgent.ResetPath();
        _wait += Time.deltaTime;
        if (_wait < blackboard.GetValue<float>("WaitTime")) return;

        _wait = 0;
        if (archer) enemy.FireArrow(hero.transform);
        else hero.SetDamage(blackboard.GetValue<float>("Damage") + enemy.Level * 1.5f, enemy, false);
    }

    private static float Distance(Enemy enemy, HeroFight hero)
    {
        return Vector3.Distance(enemy.transform.position, hero.transform.position);
    }
}
