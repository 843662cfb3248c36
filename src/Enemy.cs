/*
 * An enemy that is taken from a pool, reset by Set(level) and driven by its NodeCanvas state
 * machine. Its health bar is rebuilt from the prefab's Health plus a per-level bonus. Hits from
 * heroes go through SetDamage, which decides the critical flag here. Die turns off the agent and
 * collider, plays a sound by name, removes the enemy from Fight and asks Fight for the next wave.
 * Most of the Character overrides in the region have empty bodies, so those calls do nothing for
 * enemies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NodeCanvas.StateMachines;
using NodeCanvas.Framework;

public class Enemy : Character
{
    [Tooltip("Ilość zycia")]
    public int Health = 100;
    [Tooltip("Szansa krytycznego uderzenia")]
    public int CritChance = 3;
    [Tooltip("Ilość doświadczenia za zniszczenie tego przeciwnika")]
    public int Experience;

    private Collider _collider;
    private Renderer _renderer;
    private float _visibleTime;
    private Blackboard _blackboard;

    public bool IsVisible
    {
        get;
        set;
    }

    /// <summary>
    /// Looks up the Blackboard component on first use and caches it; if the component is missing,
    /// the lookup runs again on every access and returns null.
    /// </summary>
    public Blackboard Blackboard
    {
        get
        {
            if (_blackboard == null)
            {
                _blackboard = GetComponent<Blackboard>();
            }
            return _blackboard;
        }
    }

    /// <summary>
    /// Caches the collider, the first child renderer and the agent; Set and Die both use _collider
    /// and NavMeshAgent, so they need Awake to have run first.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        _collider = GetComponent<Collider>();
        _renderer = GetComponentInChildren<Renderer>();
        NavMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    /// <summary>
    /// Prepares a pooled enemy for a new life: it clears the frozen flag, turns the agent and
    /// collider back on after Die turned them off, and refills the bars.
    /// </summary>
    public virtual void Set(int level)
    {
        // Writes IsFrozen only when the blackboard declares that variable.
        if (Blackboard.GetVariable("IsFrozen") != null)
        {
            Blackboard.SetValue("IsFrozen", false);
        }
        Level = level;

        mCharacterBar.SetCanvasVisible(true);
        NavMeshAgent.enabled = true;
        mCharacterBar.SetLevel(Level);
        // Each level adds 8 to the prefab's health, so level 5 on 100 gives 140, also on reuse.
        mCharacterBar.mHealth.maxValue = this.Health + Level * 8;
        mCharacterBar.mHealth.value = mCharacterBar.mHealth.maxValue;
        // The mana bar is optional; when it exists it is reset to a full 100.
        if (mCharacterBar.mMana != null)
        {
            mCharacterBar.mMana.maxValue = 100;
            mCharacterBar.mMana.value = mCharacterBar.mMana.maxValue;
        }
        _collider.enabled = true;
    }

    public void FireArrow(Transform target)
    {
        // The arrow comes from the pool under the "GoblinArrow" key and starts at the child named
        // "ArrowPivot"; that child must exist.
        GameObject arrow = PoolManager.Create(Content.GetObject("GoblinArrow"), transform.Find("ArrowPivot").position, new Vector3(0.3f, 0.3f, 0.3f), Vector3.zero, null, "GoblinArrow");
        // The target must carry a Character component, since it is passed on as the arrow's
        // target.
        arrow.GetComponent<RangedObject>().SetTarget(this, target.GetComponent<Character>(), 12, 10.0f, 1.0f);
    }

    #region stuby metod z Charakter
    public override void AddHealth(float count)
    {

    }

    public override void AddMana(int count)
    {

    }

    public override void UseSkill(ISkill skill, Character target)
    {

    }

    public override void UpdateRotation()
    {

    }
    public override void LookAtTarget(Vector3 point, float lerpTime)
    {

    }

    public override void onCanvas()
    {

    }

    public override void MoveTo(Vector3 pos)
    {

    }

    public override void PlayAnimation(string name, float duration)
    {

    }

    public override void ResetSkillTarget()
    {

    }

    public override void SetCasting(bool val)
    {

    }

    public override void SetCastReady(bool ready)
    {

    }
    /// <summary>
    /// The caller's critical argument is not used here. The attacker is cast to HeroFight, so a
    /// non-hero attacker throws an InvalidCastException.
    /// </summary>
    public override void SetDamage(float damage, Character attacker, bool critical = false)
    {
        HeroFight hero = (HeroFight)attacker;
        if (Tutorial.Instance.IsActive)
        {
            // During the tutorial no hit is ever critical.
            base.SetDamage(damage, attacker);
        }
        else
        {
            // Range(0, 100) gives 0–99, so CritChance 3 crits on 0–2, that is 3 in 100.
            base.SetDamage(damage, attacker, UnityEngine.Random.Range(0, 100) < hero.mHero.CritChance);
        }
    }

    public override void StartCooldown()
    {

    }

    public override void StopAutoAttack()
    {

    }

    public override void StopUsingSkill(bool rebind)
    {

    }

    public override void SetTarget(Character target)
    {

    }

    public override void Update()
    {

    }
    #endregion

    protected override IEnumerator NormalCasterAttack()
    {
        yield break;
    }

    protected override IEnumerator NormalMeleeAttack()
    {
        yield break;
    }

    /// <summary>
    /// Disabling the collider keeps Fight's tap raycast from hitting the dead enemy. RemoveEnemy
    /// must run before SetNextWave, because SetNextWave only proceeds once the enemy list is empty.
    /// </summary>
    public override void Die()
    {
        NavMeshAgent.enabled = false;
        _collider.enabled = false;
        SetSelected(false);
        StartCoroutine(DestroyAfterDie());

        PlayDieAudio();

        Fight.instance.RemoveEnemy(this);
        Fight.instance.SetNextWave();
    }

    /// <summary>
    /// Any object whose name contains "Orc" plays the orc sound, and every other enemy plays the
    /// goblin sound.
    /// </summary>
    private void PlayDieAudio()
    {
        if (name.Contains("Orc"))
        {
            Audio.PlayOneTime(SoundType.orc_die);
            return;
        }
        Audio.PlayOneTime(SoundType.goblin_die);
    }
}
