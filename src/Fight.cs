/*
 * Controls a battle scene. The static Set stores the mission's waves before the scene runs. Awake
 * sets up the game data and finds the "EnemyGenerator" and "Team" objects, and Start builds the
 * hero and spawns the first wave. Waves are used from the front. Each enemy death calls
 * RemoveEnemy and then SetNextWave, and a new wave spawns only once the enemy list is empty. When
 * no waves remain, the end panel is shown. Update turns taps into hero moves or targets, and
 * experience from kills adds up until AddExperienceForHeroes hands it out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameDataScriptable;
using UnityEngine;
using UnityEngine.UI;

public class Fight : MonoBehaviour
{
    /// <summary>
    /// A value of -1 makes SetNextWave give enemies random levels near the hero's level instead of
    /// the mission's levels.
    /// </summary>
    public static int MissionID = 0;
    public static int MissionWavesCount = 0;

    public bool IsFinished;
    public bool TestMode;
    public int TestModeMissionIndex;
    public HeroType activeHero;

    [NonSerialized]
    public List<HeroFight> mHero = new List<HeroFight>();
    [NonSerialized]
    public List<Enemy> mEnemies = new List<Enemy>();
    /// <summary>
    /// Static, so Set can fill it before any Fight exists; SetNextWave empties it one wave at a
    /// time.
    /// </summary>
    public static List<Wave> mWaves = new List<Wave>();

    public bool FightInputActive = true;
    public static HeroFight SelectedHero = null;

    public static Fight instance = null;
    /// <summary>
    /// Holds one entry per enemy across all waves, with repeats kept; the whole list is reported
    /// for achievements when the fight ends.
    /// </summary>
    public static List<EnemyType> EnemyTypes = new List<EnemyType>();

    private EnemyGenerator mGenerator;
    private Transform mTeamHolder;
    private Transform[] mHeroHolder;
    private int _fightExperienceSum;

    /// <summary>
    /// These fields override the hero's stats in CreateTeam, but only in test mode.
    /// </summary>
    public int HeroLevel = 1;
    public int STR;
    public int MAG;
    public int VIT;
    public int CRIT;
    public int PP;
    public int FP;
    public int IP;
    public int Mpow;
    public int Apow;
    /// <summary>
    /// Remembers that a press started over the UI, so the release that follows is ignored instead
    /// of moving the hero.
    /// </summary>
    private bool _downOverUI = false;

    public int FightExperienceSum
    {
        get
        {
            return _fightExperienceSum;
        }
    }

    /// <summary>
    /// This is also true before any enemy has spawned, which lets Start's SetNextWave launch the
    /// first wave.
    /// </summary>
    public bool IsWaveDestroyed
    {
        get
        {
            return mEnemies.Count == 0;
        }
    }

    /// <summary>
    /// The instance is set first, because enemies call Fight.instance. The scene must contain
    /// objects named "EnemyGenerator" and "Team"; each child of Team is a hero slot.
    /// </summary>
    private void Awake()
    {
        Fight.instance = this;

        Language.Set(Player.Instance.LanguageType);
        Content.Init();
        FriendlyData.Init();
        SkillData.Init();
        HeroData.Init();
        Skills.Init();
        Hero.Init();

        mGenerator = GameObject.Find("EnemyGenerator").GetComponent<EnemyGenerator>();
        mTeamHolder = GameObject.Find("Team").transform;
        mHeroHolder = new Transform[mTeamHolder.childCount];
        for (int i = 0; i < mTeamHolder.childCount; i++)
        {
            mHeroHolder[i] = mTeamHolder.GetChild(i);
        }

        WorldPlayerPrefs.ShowSaved = true;
    }

    /// <summary>
    /// TestModeMissionIndex counts from 1: a value of 3 loads the mission at index 2 and sets
    /// MissionID to 3. The active hero's first three skills are reset to level 0.
    /// </summary>
    private void TEST()
    {
        if (!TestMode)
        {
            return;
        }

        Tutorial.Instance.IsActive = false;

        HeroData.Init();
        Hero.Init();

        Mission.Init();

        Team.Instance = new Team();
        Team.Instance.ActiveHero = activeHero;

        Hero.Get(Team.Instance.ActiveHero).Skill[0].Level = 0;
        Hero.Get(Team.Instance.ActiveHero).Skill[1].Level = 0;
        Hero.Get(Team.Instance.ActiveHero).Skill[2].Level = 0;
        Set(Mission.GetMission(TestModeMissionIndex - 1).Waves, TestModeMissionIndex);

        ManagerUI.GetPanel<PanelInventory>().AddItem(ItemType.SmallHealthPotion, 10);
    }

    /// <summary>
    /// Replaces the waves and enemy types from any earlier fight. MissionWavesCount keeps the total
    /// so the wave UI can show it next to the count that remains.
    /// </summary>
    public static void Set(List<Wave> waves, int missionID = -1)
    {
        mWaves.Clear();
        MissionID = missionID;
        mWaves.AddRange(waves);
        MissionWavesCount = mWaves.Count;

        EnemyTypes.Clear();
        for (int i = 0; i < waves.Count; i++)
        {
            for (int j = 0; j < waves[i].Enemies.Length; j++)
            {
                EnemyTypes.Add(waves[i].Enemies[j].Type);
            }
        }
    }

    /// <summary>
    /// TEST may replace the waves that Set stored. The team must exist before SetNextWave spawns
    /// enemies.
    /// </summary>
    private void Start()
    {
        GameEventManager.Dispatch(GameEventManager.Event.RequestLoadData);
        TEST();
        CreateTeam();
        SetNextWave();
    }

    private void OnEnable()
    {
        GameEventManager.AddListener(GameEventManager.Event.ClickChangeCharacterButton, OnClickChangeCharacter);
    }

    /// <summary>
    /// This removes every handler for the event, not only this object's handler.
    /// </summary>
    private void OnDisable()
    {
        GameEventManager.RemoveListener(GameEventManager.Event.ClickChangeCharacterButton);
    }

    /// <summary>
    /// Switches between the first two heroes; with fewer than two heroes it does nothing.
    /// </summary>
    private void OnClickChangeCharacter()
    {
        if (mHero.Count < 2)
        {
            return;
        }

        if (SelectedHero == mHero[0])
        {
            SelectHero(mHero[1]);
        }
        else
        {
            SelectHero(mHero[0]);
        }
    }

    private void CreateTeam()
    {
        // Only the active hero is created, under the first team slot.
        GameObject heroObject = PoolManager.Create(Content.GetObject("Hero/" + Team.Instance.ActiveHero.ToString()), Vector3.zero, mHeroHolder[0]);
        HeroFight hero = heroObject.AddComponent<HeroFight>();
        hero.Set(Hero.Get(Team.Instance.ActiveHero));
        mHero.Add(hero);
        SelectHero(hero);

        if (TestMode)
        {
            hero.mHero.Level = this.HeroLevel;
            hero.mHero.STR = this.STR;
            hero.mHero.MAG = this.MAG;
            hero.mHero.VIT = this.VIT;
            hero.mHero.CRIT = this.CRIT;
            hero.mHero.PP = this.PP;
            hero.mHero.FP = this.FP;
            hero.mHero.IP = this.IP;
            hero.mHero.MPow = this.Mpow;
            hero.mHero.APow = this.Apow;            
            // Set runs again after the stat overrides, and the resulting health and attack power
            // are logged.
            hero.Set(Hero.Get(Team.Instance.ActiveHero));
            Debug.LogError("Health: " + hero.mCharacterBar.mHealth.value + " Damage: " +hero.mHero.AttackPower);
        }
    }

    private void Update()
    {
        if (!FightInputActive)
        {
            return;
        }

        if (GameInput.InputDown() || GameInput.InputIsDown())
        {
            if (GameInput.IsOverUI())
            {
                _downOverUI = true;
                return;
            }
        }

        // A release that started over the UI only clears the flag. Otherwise the tap is raycast
        // into the scene.
        if (GameInput.InputUp())
        {
            if (_downOverUI == true)
            {
                _downOverUI = false;
                return;
            }

            RaycastHit hit;

            if (Physics.Raycast(Camera.main.ScreenPointToRay(GameInput.InputPosition()), out hit) == false)
            {
                return;
            }

            if (!hit.collider)
            {
                return;
            }

            Enemy enemy = hit.collider.GetComponent<Enemy>();
            HeroFight hero = hit.collider.GetComponent<HeroFight>();

            // A free, unstunned hero runs to a ground tap or targets a tapped enemy. In the else
            // branch, a blocked hero can only run to the hit point, even when the tap landed on an
            // enemy.
            if (SelectedHero != null && SelectedHero.Blocked == false)
            {
                if (SelectedHero.Stunned)
                {
                    return;
                }

                if (enemy == null)
                {
                    if (GameInput.IsOverUI())
                    {
                        return;
                    }

                    SelectedHero.StopUsingSkill(true);
                    SelectedHero.NavMeshAgent.stoppingDistance = 0.0f;
                    SelectedHero.SetTarget(null);
                    SelectedHero.MoveTo(hit.point);
                    SelectedHero.PlayAnimation("Run", 0.0f);
                }
                else
                {
                    SelectedHero.SetTarget(enemy);
                }
            }
            else
            {
                if (SelectedHero != null)
                {
                    if (SelectedHero.Stunned)
                    {
                        return;
                    }

                    SelectedHero.SetTarget(null);
                    SelectedHero.NavMeshAgent.stoppingDistance = 0.0f;
                    SelectedHero.MoveTo(hit.point);
                    SelectedHero.PlayAnimation("Run", 0.0f);
                }
            }
        }
    }

    /// <summary>
    /// With three waves, the first call shows 3 of 3, spawns wave 0 and leaves two. The next calls
    /// show 2 and then 1. After that the list is empty, so the end panel is shown and IsFinished is
    /// set.
    /// </summary>
    public void SetNextWave()
    {
        if (!IsWaveDestroyed)
        {
            return;
        }

        if (mWaves.Count == 0)
        {
            StartCoroutine(ShowDelay());
            IsFinished = true;
            return;
        }

        ManagerUI.GetPanel<WaveInfo>().SetWaveInfo(mWaves.Count, Fight.MissionWavesCount);
        // Enemy levels are random only when MissionID is -1.
        mGenerator.SpawnWave(mWaves[0], MissionID == -1);
        mWaves.RemoveAt(0);
    }

    private IEnumerator ShowDelay()
    {
        yield return new WaitForSeconds(2.0f);
        ManagerUI.GetPanel<PanelBeforeEnd>().Show();
        SocialManager.Instance.ReportKillsAchievements(EnemyTypes);
    }

    /// <summary>
    /// Adds the enemy's experience to the fight total before removing the enemy.
    /// </summary>
    public void RemoveEnemy(Enemy enemy)
    {
        _fightExperienceSum += enemy.Experience;
        mEnemies.Remove(enemy);
    }

    /// <summary>
    /// Removing the last hero fails the mission.
    /// </summary>
    public void RemoveHero(HeroFight hero)
    {
        mHero.Remove(hero);
        if (mHero.Count == 0)
        {
            ManagerUI.GetPanel<PanelMissionFailed>().Show();
            IsFinished = true;
        }
    }

    /// <summary>
    /// Picks a hero uniformly at random; with no heroes, Range returns 0 and indexing the empty
    /// list throws.
    /// </summary>
    public static HeroFight GetRandomHero()
    {
        return instance.mHero[UnityEngine.Random.Range(0, instance.mHero.Count)];
    }

    /// <summary>
    /// Exactly one hero is marked as selected, and every other hero is cleared.
    /// </summary>
    private void SelectHero(HeroFight hero)
    {
        SelectedHero = hero;
        foreach (HeroFight h in mHero)
        {
            h.SetSelected(h == hero);
        }
    }

    /// <summary>
    /// Each hero receives the whole sum rather than a share. The sum is then reset, so a second
    /// call adds nothing.
    /// </summary>
    public void AddExperienceForHeroes()
    {
        foreach (HeroFight h in mHero)
        {
            h.AddExperience(_fightExperienceSum);
        }
        _fightExperienceSum = 0;
    }
}
