/*
 * Spawns pooled enemies at the child transforms of this object. SpawnWave starts a coroutine that
 * creates one enemy per second. GetRandomPlace hands out spawn points without repeats until all of
 * them are used, then it refills the list. Every enemy it creates goes into
 * Fight.instance.mEnemies, and the wave logic uses the size of that list to tell when a wave is
 * over.
 */
using System.Collections;
using System.Collections.Generic;
using GameDataScriptable;
using NodeCanvas.StateMachines;
using UnityEngine;

public class EnemyGenerator : MonoBehaviour
{
    private Transform[] mPlaces;
    private List<Transform> mRandomPlace = new List<Transform>();

    /// <summary>
    /// Captures the children once; children added later are never used as spawn places.
    /// </summary>
    private void Awake()
    {
        mPlaces = new Transform[transform.childCount];
        for (int i = 0; i < mPlaces.Length; i++)
        {
            mPlaces[i] = transform.GetChild(i);
        }
    }

    public void SpawnEnemy(EnemyType type, int level, float scale = 1.0f)
    {
        GameObject prefab = Content.GetObject("Enemy/" + type.ToString());
        // The prefab is loaded by the enum name under "Enemy/" and pooled under the same name; it
        // is created at the generator and moved to its place afterwards.
        Enemy enemy = PoolManager.Create(prefab, transform.position, prefab.transform.lossyScale, Vector3.zero, null, type.ToString()).GetComponent<Enemy>();
        // Set resets health, collider and agent before the state machine starts.
        enemy.Set(level);
        enemy.GetComponent<FSMOwner>().StartBehaviour();
        enemy.transform.position = GetRandomPlace().position;
        Fight.instance.mEnemies.Add(enemy);
    }

    /// <summary>
    /// Draws without repeats. With three places, three calls return each place once in random
    /// order, and the fourth call refills the list. If this object has no children the list stays
    /// empty, and indexing it throws.
    /// </summary>
    private Transform GetRandomPlace()
    {
        if (mRandomPlace.Count == 0)
        {
            mRandomPlace.AddRange(mPlaces);
        }

        int randomIndex = Random.Range(0, mRandomPlace.Count);
        Transform place = mRandomPlace[randomIndex];
        mRandomPlace.RemoveAt(randomIndex);
        return place;
    }

    public void SpawnWave(Wave wave, bool randomLevel = false)
    {
        StartCoroutine(Spawn(wave, randomLevel));
    }

    private IEnumerator Spawn(Wave wave, bool randomLevel)
    {
        foreach (MissionEnemy enemy in wave.Enemies)
        {
            // The wait comes before each spawn, so even the first enemy appears one second after
            // the wave starts.
            yield return new WaitForSeconds(1.0f);

            if (randomLevel)
            {
                // The integer Range excludes its upper bound, so a first hero at level 4 gives
                // level 4 or 5. The result is written back into the wave's MissionEnemy object.
                enemy.Level = UnityEngine.Random.Range(Fight.instance.mHero[0].Level, Fight.instance.mHero[0].Level + 2);
            }

            SpawnEnemy(enemy.Type, enemy.Level);
        }
    }
}
