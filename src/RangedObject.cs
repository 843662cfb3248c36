/*
 * Moves a pooled projectile toward its target each frame once SetTarget arms it, deals the stored
 * damage on arrival and returns itself to the pool.
 */
using UnityEngine;

/// <summary>
/// An arrow, dagger or spell that flies to its target, hits it and goes back to the pool.
/// </summary>
public class RangedObject : MonoBehaviour
{
    private Character _owner;
    private Character _target;
    private float _damage;
    private float _speed;
    private bool _critical;

    public void SetTarget(Character owner, Character target, float damage, float speed, float scale, bool critical = false)
    {
        _owner = owner;
        _target = target;
        _damage = damage;
        _speed = speed;
        _critical = critical;
        transform.localScale = Vector3.one * scale;
    }

    private void Update()
    {
        // With no target the object idles, as it does before SetTarget and after Release.
        if (_target == null)
        {
            return;
        }

        if (!_target.IsAlive)
        {
            Release();
            return;
        }

        // Aims half a unit above the target's position.
        Vector3 aim = _target.transform.position + new Vector3(0, 0.5f, 0);
        transform.position = Vector3.MoveTowards(transform.position, aim, _speed * Time.deltaTime);
        // MoveTowards never overshoots, so the 0.1 threshold is met once a step lands on the aim
        // point.
        if (Vector3.Distance(transform.position, aim) < 0.1f)
        {
            _target.SetDamage(_damage, _owner, _critical);
            Release();
        }
    }

    private void Release()
    {
        // Cleared first, so the pooled object stays idle until SetTarget is called again.
        _target = null;
        PoolManager.Destroy(gameObject);
        GameEventManager.Dispatch(GameEventManager.Event.RangedObjectDestroyed);
    }
}
