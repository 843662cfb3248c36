/*
 * On start, deletes any earlier balance report on the desktop, loads every Enemy prefab under
 * Resources "Objects/Enemy", and walks the mission data in ID order, summing each mission's enemy
 * health and damage per second. Mission ID 0 supplies the reference totals. Each non-boss
 * mission's totals are scaled against that reference to give the damage and health a player would
 * need, and the result is logged and written as one line of the report. The OnGUI buttons are
 * shortcuts that end the tutorial or advance the player's mission counter.
 */
using System.IO;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using NodeCanvas.Framework;
using static Mission;

public class BalanceUtil : MonoBehaviour
{
    private List<Enemy> _enemies = new List<Enemy>();
    private string _outputPath;

    void Start()
    {
        _outputPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop) + "/balance.txt";
        // Removing the old report first means the writes below start from an empty file;
        // File.Delete does not throw when the file is absent.
        File.Delete(_outputPath);

        _enemies.AddRange(Resources.LoadAll<Enemy>("Objects/Enemy"));
        CalculateMissions();        
    }

    private void CalculateMissions()
    {
        List<GameDataScriptable.SingleMissionData> missions = Content.MissionData.OrderBy(k => k.ID).ToList();
        float levelStartHp = 28f;
        float levelStartDmg = 216f;
        // Set only while processing mission ID 0, so they hold zero until that mission has been
        // read; the ID ordering makes mission 0 come first when it exists.
        float missionOnFirstLvlDmg = 0;
        float missionOnFirstLvlHealth = 0;
        
        foreach (var mission in missions)
        {
            float enemiesMissionDps = 0;
            float enemiesMissionHealth = 0;
            bool anyEnemy = false;
            bool containsBoss = false;

            foreach (var wave in mission.Waves)
            {
                foreach (var enemy in wave.Enemies)
                {
                    // Prefabs are matched by asset name against the enemy type's enum name.
                    var prefab = _enemies.Find(en => en.name == enemy.Type.ToString());

                    if (prefab != null)
                    {
                        Blackboard blackboard = prefab.GetComponent<Blackboard>();

                        if (blackboard != null)
                        {
                            // Adds damage per second: damage plus 1.5 per enemy level, divided by
                            // the wait time between attacks, e.g. Damage 10, Level 2, WaitTime 2
                            // gives (10 + 3) / 2 = 6.5.
                            enemiesMissionDps += (blackboard.GetValue<float>("Damage") + enemy.Level * 1.5f) / blackboard.GetValue<float>("WaitTime");
                        }

                        // Health grows by 8 per level, e.g. base 50 at level 3 gives 74.
                        enemiesMissionHealth += prefab.Health + enemy.Level * 8;
                        anyEnemy = true;

                        if (!containsBoss)
                            containsBoss = enemy.Type.ToString().Contains("Boss");
                    }
                    else
                    {
                        Debug.LogError("Nie znaleziono enemy type: " + enemy.Type.ToString() + "Misja: " + mission.ID);
                        anyEnemy = false;
                    }
                }

                // Overwritten after each wave of mission 0, so the reference ends as that
                // mission's running total over all its waves.
                if (mission.ID == 0)
                {
                    missionOnFirstLvlDmg = enemiesMissionDps;
                    missionOnFirstLvlHealth = enemiesMissionHealth;
                }
            }

            if (anyEnemy)
            {
                // Mission numbers in the output are shown 1-based, so ID 4 prints as 5.
                if (mission.ID > 1 && containsBoss) Debug.LogWarning("BOSS LEVEL: " + (mission.ID + 1));
                if (!containsBoss)
                {
                    string message = string.Format("Mission {0} {5}: Total enemies health ({1}), Total max enemies dps ({2}), Require damage to complete mission: ({3}), Require health to complete mission: ({4})",
                        mission.ID + 1, enemiesMissionHealth, enemiesMissionDps, CalculateNeedDamage(levelStartHp, missionOnFirstLvlHealth, enemiesMissionHealth), CalculateNeedHealth(levelStartDmg, missionOnFirstLvlDmg, enemiesMissionDps), containsBoss ? "(BOSS)" : string.Empty
                        );
                    Debug.Log(message);

                    // The first report line creates the file and every later line is appended.
                    if (!File.Exists(_outputPath))
                    {
                        // Create a file to write to.
                        using (StreamWriter sw = File.CreateText(_outputPath))
                        {
                            sw.WriteLine(message);
                        }
                    }
                    else
                    {
                        using (StreamWriter sw = File.AppendText(_outputPath))
                        {
                            sw.WriteLine(message);
                        }
                    }
                }
            }
        }
    }

    private float CalculateNeedDamage(float baseDmg, float refEnemyHealth, float enemiesMissionHealth)
    {
        // Scales the base linearly by this mission's total relative to the reference total, e.g.
        // 28 * 250 / 100 = 70.
        return baseDmg * enemiesMissionHealth / refEnemyHealth;
    }

    private float CalculateNeedHealth(float baseHp, float refEnemydps, float enemiesMissionDps)
    {
        // Same linear scaling applied to damage per second, e.g. 216 * 30 / 20 = 324.
        return baseHp * enemiesMissionDps / refEnemydps;
    }

    void OnGUI()
    {
        if (GUILayout.Button("TUTORIAL COMPLETE", GUILayout.Width(100), GUILayout.Height(30)))
        {
            Tutorial.Instance.IsActive = false;
        }

        if (GUILayout.Button("MISSION +1", GUILayout.Width(100), GUILayout.Height(30)))
        {
            Player.Instance.Mission += 1;
        }
    }
}
