using System.Collections;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// A body on a map: health and level bar, movement, targeting, skills with their cooldowns and
/// damage. The members hold a hero's behaviour; Enemy overrides most of them, as its graph acts.
/// </summary>
public abstract class Character : MonoBehaviour
{
    [System.NonSerialized]
    public int Level = 1;
    [System.NonSerialized]
    public CharacterBar mCharacterBar;
    [System.NonSerialized]
    public NavMeshAgent NavMeshAgent;
    [System.NonSerialized]
    public Character Target;
    [System.NonSerialized]
    public Animator mAnimator;
    [System.NonSerialized]
    public Animation mAnimation;
    [System.NonSerialized]
    public int Kills;
    [System.NonSerialized]
    public float TotalAddedFightDamage;

    /// <summary>
    /// The model faces backwards, so its forward is flipped when it turns.
    /// </summary>
    public bool AnimationMirror;

    protected IEnumerator mAutoAttack;
    protected IEnumerator mUsingCoroutine;

    private ISkill mSkill;
    private Character mSkillTarget;

    public bool IsAlive
    {
        get { return mCharacterBar.mHealth.value > 0; }
    }

    public float TargetDistance
    {
        get { return Vector3.Distance(transform.position, Target.transform.position); }
    }

    public virtual void Awake()
    {
        mCharacterBar = GetComponentInChildren<CharacterBar>(true);
        mAnimator = GetComponentInChildren<Animator>(true);
        mAnimation = GetComponentInChildren<Animation>(true);
    }

    public virtual void Update()
    {
        UpdateRotation();
    }

    public virtual void AddHealth(float count)
    {
        mCharacterBar.mHealth.value += count;
    }

    public virtual void AddMana(int count)
    {
        mCharacterBar.mMana.value += count;
    }

    /// <summary>
    /// Runs the skill unless it cools down or another one is in use; the auto attack stops for it
    /// and comes back after it, and the cooldown starts when the skill is done.
    /// </summary>
    public virtual void UseSkill(ISkill skill, Character target)
    {
        if (skill.Cooldown > 0 || mUsingCoroutine != null)
        {
            return;
        }

        StopAutoAttack();
        mSkill = skill;
        mSkillTarget = target;
        mUsingCoroutine = UsingSkill();
        StartCoroutine(mUsingCoroutine);
    }

    private IEnumerator UsingSkill()
    {
        SetCasting(true);
        yield return mSkill.Use(this, mSkillTarget);
        StartCooldown();
        SetCasting(false);
        ResetSkillTarget();
        mUsingCoroutine = null;
        if (Target != null && Target.IsAlive)
        {
            SetTarget(Target);
        }
    }

    /// <summary>
    /// Turns toward the way it walks.
    /// </summary>
    public virtual void UpdateRotation()
    {
        if (NavMeshAgent != null && NavMeshAgent.enabled && NavMeshAgent.velocity.sqrMagnitude > 0.01f)
        {
            LookAtTarget(transform.position + NavMeshAgent.velocity, Time.deltaTime * 10);
        }
    }

    public virtual void LookAtTarget(Vector3 point, float lerpTime)
    {
        Vector3 direction = point - transform.position;
        direction.y = 0;
        if (direction.sqrMagnitude < 0.0001f)
        {
            return;
        }
        Quaternion look = Quaternion.LookRotation(AnimationMirror ? -direction : direction);
        transform.rotation = Quaternion.Slerp(transform.rotation, look, lerpTime);
    }

    /// <summary>
    /// Called by the character's own world button.
    /// </summary>
    public virtual void onCanvas()
    {
    }

    /// <summary>
    /// An agent that is off (a dead hero, or one the tutorial holds) stays put.
    /// </summary>
    public virtual void MoveTo(Vector3 pos)
    {
        if (NavMeshAgent.enabled)
        {
            NavMeshAgent.SetDestination(pos);
        }
    }

    public virtual void PlayAnimation(string name, float duration)
    {
        if (mAnimator != null)
        {
            mAnimator.CrossFade(name, duration);
        }
    }

    public virtual void ResetSkillTarget()
    {
        mSkillTarget = null;
    }

    public virtual void SetCasting(bool val)
    {
        PlayAnimation(val ? "Casting" : "Idle", 0.1f);
    }

    /// <summary>
    /// A casting skill marks the moment its effect leaves the caster.
    /// </summary>
    public virtual void SetCastReady(bool ready)
    {
        if (ready)
        {
            PlayAnimation("CastReady", 0.1f);
        }
    }

    /// <summary>
    /// Crits double the damage with a little randomness; the attacker is credited with the damage
    /// and, when this hit kills, with the kill.
    /// </summary>
    public virtual void SetDamage(float damage, Character attacker, bool critical = false)
    {
        if (!IsAlive || !Tutorial.Instance.DamageInFight)
        {
            return;
        }

        float dam = Mathf.Floor(critical ? damage * GlobalVariables.RandomDamageMultiplier * 2 : damage);
        Damage text = PoolManager.Create(Content.GetObject("UI/CanvasDamage"),
            transform.position, new Vector3(0.01f, 0.01f, 0.01f), Vector3.zero, null, "CanvasDamage").GetComponent<Damage>();
        text.Set(dam, transform, critical);

        mCharacterBar.mHealth.value -= dam;
        if (attacker != null)
        {
            attacker.TotalAddedFightDamage += dam;
        }

        if (!IsAlive)
        {
            if (attacker != null)
            {
                attacker.Kills++;
            }
            Die();
        }
    }

    /// <summary>
    /// Starts the cooldown of the skill just used; it runs down with the fight's time.
    /// </summary>
    public virtual void StartCooldown()
    {
        StartCoroutine(Cooldown(mSkill));
    }

    private IEnumerator Cooldown(ISkill skill)
    {
        skill.Cooldown = skill.data.GetCooldown(skill.Level);
        while (skill.Cooldown > 0)
        {
            yield return null;
            skill.Cooldown -= Time.deltaTime;
        }
        skill.Cooldown = 0;
    }

    public virtual void StopAutoAttack()
    {
        if (mAutoAttack != null)
        {
            StopCoroutine(mAutoAttack);
            mAutoAttack = null;
        }
    }

    public virtual void StopUsingSkill(bool rebind)
    {
        if (mUsingCoroutine == null)
        {
            return;
        }

        StopCoroutine(mUsingCoroutine);
        mUsingCoroutine = null;
        SetCasting(false);
        ResetSkillTarget();
        if (rebind && mAnimator != null)
        {
            mAnimator.Rebind();
        }
    }

    public virtual void SetTarget(Character target)
    {
        Target = target;
    }

    /// <summary>
    /// Shows or hides the ring under the character.
    /// </summary>
    public virtual void SetSelected(bool state)
    {
        transform.Find("Selection").gameObject.SetActive(state);
    }

    public virtual void Die()
    {
        StopAutoAttack();
        StopUsingSkill(false);
        Target = null;
        mCharacterBar.SetCanvasVisible(false);
    }

    protected abstract IEnumerator NormalCasterAttack();

    protected abstract IEnumerator NormalMeleeAttack();

    /// <summary>
    /// Leaves the body for two seconds, then gives the object back to the pool.
    /// </summary>
    protected IEnumerator DestroyAfterDie()
    {
        yield return new WaitForSeconds(2f);
        PoolManager.Destroy(gameObject);
    }
}
