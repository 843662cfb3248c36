/*
 * Controls a hero on the battlefield. It is a Character bound to a Hero through Set, and it moves
 * with a NavMeshAgent. SetTarget starts an auto-attack coroutine chosen by the hero's attack type.
 * Each run waits until mUsingCoroutine is null, turns to face the target, attacks, then starts a
 * new copy of itself while a target remains. While Stunned is true, MoveTo and SetTarget are
 * ignored; StunCoroutine sets it and clears it again. AddExperience passes experience to the Hero
 * a little each frame.
 */
using System.Collections;
using UnityEngine;

public class HeroFight : Character
{
    [System.NonSerialized]
    public Hero mHero = null;

    /// <summary>
    /// ExperienceCoroutine sets this at its start and clears it when it finishes.
    /// </summary>
    public bool IsExperienceCoroutineActive = false;

    [System.NonSerialized]
    public Vector3 mBasePosition = Vector3.zero;

    [System.NonSerialized]
    public Quaternion mBaseRotation = Quaternion.identity;

    public bool Stunned { get; set; }

    /// <summary>
    /// The hero counts as blocked while a child object named "IceBlock" exists.
    /// </summary>
    public bool Blocked
    {
        get { return transform.Find("IceBlock") != null; }
    }

    /// <summary>
    /// SetDamage clears this flag after it absorbs one hit.
    /// </summary>
    public bool NextHitImmune { get; set; }


    public override void Awake()
    {
        base.Awake();

        NavMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        NavMeshAgent.enabled = true;
        
        mBasePosition = transform.position;
        mBaseRotation = transform.rotation;
    }

    public override void MoveTo(Vector3 pos)
    {
        if(Stunned)
        {
            return;
        }
        base.MoveTo(pos);
    }

    /// <summary>
    /// Set prepares the hero for a fight. It copies the level, fills the health bar to the hero's
    /// Health, clears the kill and damage counters, and sets every skill's cooldown to 0.
    /// </summary>
    public void Set(Hero hero)
    {
        Level = hero.Level;

        mCharacterBar.SetCanvasVisible(true);
        NavMeshAgent.enabled = true;
        mHero = hero;
        mCharacterBar.mHealth.maxValue = mHero.Health;
        mCharacterBar.mHealth.value = mCharacterBar.mHealth.maxValue;
        mCharacterBar.SetLevel(Level);

        Kills = 0;
        TotalAddedFightDamage = 0;

        for (int i = 0; i < hero.Skill.Length; i++)
        {
            hero.Skill[i].Cooldown = 0;
        }
    }

    

    public override void SetDamage(float damage, Character attacker, bool critical)
    {
        // The whole hit is ignored in three cases: while Blocked, while NextHitImmune is set, or
        // while the tutorial is active and the health bar is below 60. Only the NextHitImmune case
        // shows the "Absorb" text and uses up the flag.
        if(Blocked || ((Tutorial.Instance.IsActive && mCharacterBar.mHealth.value < 60) || NextHitImmune))
        {
            if(NextHitImmune)
            {
                Damage text = PoolManager.Create(Content.GetObject("UI/CanvasDamage"),
                    transform.position, new Vector3(0.01f, 0.01f, 0.01f), Vector3.zero, null, "CanvasDamage").GetComponent<Damage>();
                float dam = Mathf.Floor(critical ? damage * GlobalVariables.RandomDamageMultiplier * 2 : damage);
                text.SetImmune("Absorb", transform);
                NextHitImmune = false;
            }
            return;
        }

        // The attacker must be an Enemy, because the cast throws for any other Character.
        Enemy enemy = (Enemy)attacker;
        // A hit that is not already critical rolls against the enemy's CritChance; Range(0, 100)
        // gives 0 to 99, so CritChance 10 crits on 10 of 100 rolls.
        base.SetDamage(damage * GlobalVariables.RandomDamageMultiplier, attacker, critical ? true : Random.Range(0, 100) < enemy.CritChance);
    }

    public override void SetSelected(bool state)
    {
        base.SetSelected(state);
        ShowTargetSelection(state);

        if (state)
        {
            // Selecting this hero shows it in the fight panel.
            ManagerUI.GetPanel<PanelFight>().Set(this);
        }
    }

    public override void SetTarget(Character target)
    {
        if(Stunned)
        {
            return;
        }

        // Both attack types use this stopping distance. Melee attacks close in to within 1 unit
        // before they strike.
        NavMeshAgent.stoppingDistance = 1;

        ShowTargetSelection(false);

        Target = target;
        // Any running auto-attack is stopped before a new one is stored in mAutoAttack and
        // started.
        StopAutoAttack();

        if (Target != null)
        {
            // Force and Holy attack types use melee attacks, and every other type uses caster
            // attacks.
            mAutoAttack = mHero.mData.mAttackType == HeroAttackType.Force || mHero.mData.mAttackType == HeroAttackType.Holy ? NormalMeleeAttack() : NormalCasterAttack();
            StartCoroutine(mAutoAttack);
        }

        if (Target != null) ShowTargetSelection(true);
    }

    private void ShowTargetSelection(bool state)
    {
        if (Target == null) return;
        Target.SetSelected(state);
    }

    public override void Die()
    {
        // The hero is removed from Fight's list, and its agent is turned off so the dead body
        // stays in place.
        base.Die();

        PlayAnimation("Die", 0.2f);
        Fight.instance.RemoveHero(this);
        NavMeshAgent.enabled = false;
    }

    protected override IEnumerator NormalMeleeAttack()
    {
        // The attack waits while another coroutine is stored in mUsingCoroutine.
        while (mUsingCoroutine != null)
        {
            yield return new WaitForEndOfFrame();
        }

        // MoveTo is sent again every frame so the hero keeps chasing a target that moves.
        while (TargetDistance > NavMeshAgent.stoppingDistance)
        {
            MoveTo(Target.transform.position);
            yield return new WaitForEndOfFrame();
        }

        // The hero must face the target to within a dot product of 0.9 (about 26 degrees) before
        // it attacks. When AnimationMirror is set, -forward counts as facing.
        Vector3 forward = AnimationMirror ? -transform.forward.normalized : transform.forward.normalized;
        float dot = Vector3.Dot(forward, (Target.transform.position - transform.position).normalized);
        while (dot < 0.9f)
        {
            forward = AnimationMirror ? -transform.forward.normalized : transform.forward.normalized;
            dot = Vector3.Dot(forward, (Target.transform.position - transform.position).normalized);
            LookAtTarget(Target.transform.position, Time.deltaTime * 5);
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(1);

        // After the 1-second wind-up, the distance is checked again. If the target has moved away,
        // no damage is dealt, but the loop restarts and chases the target again.
        if (Target.IsAlive)
        {
            if (TargetDistance <= NavMeshAgent.stoppingDistance)
            {
                // Random.Range(1, 3) returns the integer 1 or 2, so "NormalAttack1" or
                // "NormalAttack2" plays.
                PlayAnimation("NormalAttack" + UnityEngine.Random.Range(1, 3), 0.1f);
                yield return new WaitForSeconds(0.5f);
                // A melee hit always deals 5 non-critical damage, 0.5 s after the animation
                // starts.
                Target.SetDamage(5, this, false);
            }
            if (Target != null)
            {
                mAutoAttack = NormalMeleeAttack();
                StartCoroutine(mAutoAttack);
            }
        }
    }

    protected override IEnumerator NormalCasterAttack()
    {
        while(mUsingCoroutine != null)
        {
            yield return new WaitForEndOfFrame();
        }

        Vector3 forward = AnimationMirror ? -transform.forward.normalized : transform.forward.normalized;
        float dot = Vector3.Dot(forward, (Target.transform.position - transform.position).normalized);
        while (dot < 0.9f)
        {
            forward = AnimationMirror ? -transform.forward.normalized : transform.forward.normalized;
            dot = Vector3.Dot(forward, (Target.transform.position - transform.position).normalized);
            LookAtTarget(Target.transform.position, Time.deltaTime * 5);
            yield return new WaitForEndOfFrame();
        }
        
        // The caster attack has no distance check. It fires from wherever the hero stands once it
        // faces the target.
        if (Target.IsAlive)
        {
            PlayAnimation("NormalAttack" + UnityEngine.Random.Range(1, 3), 0.2f);
            yield return new WaitForSeconds(0.3f);
            GameObject projectile = PoolManager.Create(Content.GetObject("NormalCasterAttack"),
                transform.position + new Vector3(0, 0.5f, 0), new Vector3(0.3f, 0.3f, 0.3f), Vector3.zero, null, "NormalCasterAttack");
            projectile.GetComponent<RangedObject>().SetTarget(this, Target, 7, 5, 0.7f, false);

            // The next shot starts 1 second after the projectile is spawned.
            yield return new WaitForSeconds(1);

            if (Target != null)
            {
                mAutoAttack = NormalCasterAttack();
                StartCoroutine(mAutoAttack);
            }
        }
    }

    public void AddExperience(float count)
    {
        StartCoroutine(ExperienceCoroutine(count));
    }

    private IEnumerator ExperienceCoroutine(float count)
    {
        IsExperienceCoroutineActive = true;

        float addExp = count;
        while(addExp > 0)
        {
            // Experience arrives at half the total amount per second, so it all lands in about 2
            // seconds. For example, count 60 at 60 fps gives 0.5 per frame over 120 frames, and
            // the last step adds whatever is left.
            float addPerFrame = Time.deltaTime * count * 0.5f;
            if(addExp > addPerFrame)
            {
                addExp -= addPerFrame;
                // Because it arrives in small chunks, Hero.AddExperience can give several
                // level-ups over many frames, even though each call gains at most one level.
                mHero.AddExperience(addPerFrame);
            }
            else
            {
                mHero.AddExperience(addExp);
                addExp = 0;
            }
            yield return new WaitForEndOfFrame();
        }

        IsExperienceCoroutineActive = false;
    }


    /// <summary>
    /// This returns the closest enemy inside the middle 90% of the main camera's viewport, or null
    /// when no enemy is there.
    /// </summary>
    public Enemy GetNearestTarget()
    {
        float nearest = float.MaxValue;
        Enemy target = null; 

        foreach (Enemy enemy in Fight.instance.mEnemies)
        {
            Vector3 screenPos = Camera.main.WorldToViewportPoint(enemy.transform.position);
            bool onScreen = screenPos.x > 0.05f && screenPos.x < 0.95f && screenPos.y > 0.05f && screenPos.y < 0.95f;
            if (onScreen)
            {
                float currDist = Vector3.Distance(enemy.transform.position, transform.position);
                if(currDist < nearest)
                {
                    nearest = currDist;
                    target = enemy;
                }
            }
        }
        return target;
    }

    public void StartStunCoroutine(Character attacker)
    {
        StartCoroutine(StunCoroutine(attacker));
    }

    /// <summary>
    /// Stun knockback: the hero is pushed along the attacker's forward until it is 3 units away or
    /// the stun animation is 90% done, then stays stunned until that point of the animation.
    /// </summary>
    private IEnumerator StunCoroutine(Character attacker)
    {
        mAnimator.SetTrigger("Stun");
        // Clearing the target must happen before Stunned is set, because SetTarget returns early
        // while the hero is stunned.
        SetTarget(null);
        NavMeshAgent.ResetPath();

        Stunned = true;
        while (Vector3.Distance(attacker.transform.position, transform.position) < 3 && mAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime <= 0.9f)
        {
            // The hero's velocity grows along the attacker's forward direction by 20 units per
            // second, every second.
            NavMeshAgent.velocity += attacker.transform.forward * Time.deltaTime * 20;
            LookAtTarget(attacker.transform.position, Time.deltaTime * 20);
            yield return new WaitForEndOfFrame();
        }

        while(mAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime <= 0.9f)
        {
            yield return new WaitForEndOfFrame();
        }

        Stunned = false;
    }
}
