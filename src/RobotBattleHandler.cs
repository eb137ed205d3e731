/*
 * Runs the opening cutscene of a robot battle and then spawns enemies. On Start a coroutine hides
 * the live environment and traffic, waits group2ActiveTime, enables the group2 objects and waits
 * cutSceneLength. It then spawns enemies, hides the cutscene, raises ShowLevelObjective and
 * restores the environment. Spawning first picks spawn-point indices into newPositions and then
 * instantiates the prefab at each one. lastSpawnPosition and lastEnemiesCount carry a round's
 * picks into the next call of ManageEnemies.
 */
using System.Collections;
using UnityEngine;

public class RobotBattleHandler : MonoBehaviour
{
    public delegate void EnemiesCount(int count);

    public delegate void ShowObjective();

    public GameObject enemyPrefab;
    public GameObject[] spawnPositions;
    public int minimumEnemiesToSpawn;
    public int maximumEnemiesToSpawn;
    public int[] lastSpawnPosition;
    public int numberOfEnemiesToSpawn;
    public int[] newPositions;
    private bool positionMatched = false;
    /// <summary>
    /// Starts at 1, so the first round avoids whatever index lastSpawnPosition[0] holds.
    /// </summary>
    private int lastEnemiesCount = 1;
    public GameObject cutScene;
    public float group2ActiveTime;
    public float cutSceneLength;
    public GameObject[] group2Objects;
    public GameObject liveEnvironment;
    public GameObject traffic;

    public static event EnemiesCount SetEnemiesToKill;

    public static event ShowObjective ShowLevelObjective;

    private void Start()
    {
        StartCoroutine(HandlerCutScene());
    }

    private void SelectSpawnPositions()
    {
        positionMatched = true;

        // Integer Random.Range excludes its maximum: with min 2 and max 5 the count is 2, 3 or 4.
        // newPositions and lastSpawnPosition need at least that many entries.
        numberOfEnemiesToSpawn = Random.Range(minimumEnemiesToSpawn, maximumEnemiesToSpawn);

        for (var i = 0; i < numberOfEnemiesToSpawn; i++)
        {
            newPositions[i] = Random.Range(0, spawnPositions.Length);
            positionMatched = true;

            // Re-rolls the index until one full pass over the previous round's positions finds no
            // match. Picks within the current round are not compared with each other, so two
            // enemies can share a point.
            while (positionMatched)
            {
                for (var j = 0; j < lastEnemiesCount; j++)
                {
                    if (newPositions[i] == lastSpawnPosition[j])
                    {
                        positionMatched = true;
                        newPositions[i] = Random.Range(0, spawnPositions.Length);

                        break;
                    }

                    positionMatched = false;
                }
            }
        }

        for (var i = 0; i < numberOfEnemiesToSpawn; i++)
        {
            // The picks are saved so the next round steers away from them.
            lastSpawnPosition[i] = newPositions[i];
        }

        lastEnemiesCount = numberOfEnemiesToSpawn;

        // Raised only when something subscribes, reporting how many enemies this round spawns.
        if (SetEnemiesToKill != null)
        {
            SetEnemiesToKill(numberOfEnemiesToSpawn);
        }
    }

    private void SpawnEnemy()
    {
        for (var i = 0; i < numberOfEnemiesToSpawn; i++)
        {
            Instantiate(enemyPrefab, spawnPositions[newPositions[i]].transform.position,
                spawnPositions[newPositions[i]].transform.rotation);
        }
    }

    public void ManageEnemies()
    {
        SelectSpawnPositions();
        SpawnEnemy();
    }

    private IEnumerator HandlerCutScene()
    {
        liveEnvironment.SetActive(false);
        traffic.SetActive(false);

        yield return new WaitForSeconds(group2ActiveTime);

        for (var i = 0; i < group2Objects.Length; i++)
        {
            group2Objects[i].SetActive(true);
        }

        yield return new WaitForSeconds(cutSceneLength);
        // Enemies are spawned before the cutscene is hidden, so they are already in place when the
        // objective is shown.
        ManageEnemies();
        cutScene.SetActive(false);
        if (ShowLevelObjective != null)
        {
            ShowLevelObjective();
        }

        liveEnvironment.SetActive(true);
        traffic.SetActive(true);
    }
}
