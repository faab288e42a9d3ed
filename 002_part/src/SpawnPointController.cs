/*
 * Calls spawn on a random SpawnPoint group every timeBetweenSpawn seconds, starting at once. It
 * also keeps the enemy count that groups check through canCreateEnemy and raise through addEnemy,
 * while removeEnemy lowers it. The instance set in Awake is reached through sharedInstance.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawnPointController : MonoBehaviour
{
    public SpawnPoint[] listOfSpawnPoints;
    public float timeBetweenSpawn;
    public int maximumEnemyNumber;
    public int totalEnemyNumber;
    private int waveCount;
    [NonSerialized]
    private static SpawnPointController instance;

    public virtual void Awake()
    {
        instance = this;
    }

    public static SpawnPointController sharedInstance()
    {
        return instance;
    }

    public virtual void Start()
    {
        // InvokeRepeating finds spawnEnemy by its name string, so renaming that method silently
        // stops spawning.
        this.InvokeRepeating("spawnEnemy", 0, this.timeBetweenSpawn);
    }

    public virtual void spawnEnemy()
    {
        int index = UnityEngine.Random.Range(0, this.listOfSpawnPoints.Length);
        this.waveCount++;
        // The wave counter is raised before this check, so waves 1 to 3 redirect group 3 to group
        // 0, and group 3 can first fire on wave 4.
        if (this.waveCount < 4 && index == 3)
        {
            index = 0;
        }
        this.listOfSpawnPoints[index].spawn();
    }

    public virtual bool canCreateEnemy()
    {
        // With a maximum of 0 or less, this is never true and no group spawns.
        return this.totalEnemyNumber < this.maximumEnemyNumber;
    }

    public virtual void addEnemy()
    {
        this.totalEnemyNumber++;
    }

    public virtual void removeEnemy()
    {
        this.totalEnemyNumber--;
    }

    public virtual void Main()
    {
    }
}
