/*
 * Holds a group of points. When spawn is called and SpawnPointController allows it, it creates one
 * random enemy prefab at every point and counts each enemy with the controller.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawnPoint : MonoBehaviour
{
    public GameObject[] listOfEnemyPrefab;
    public Transform[] listOfPoints;

    public virtual void Start()
    {
        foreach (Transform point in this.listOfPoints)
        {
            point.gameObject.GetComponent<Renderer>().enabled = false;
        }
    }

    public virtual void spawn()
    {
        // The limit is checked once per call, not per enemy. For example, a group of 3 points with
        // 9 of 10 enemies already counted still creates all 3, bringing the count to 12.
        if (SpawnPointController.sharedInstance().canCreateEnemy())
        {
            foreach (Transform point in this.listOfPoints)
            {
                SpawnPointController.sharedInstance().addEnemy();
                int index = UnityEngine.Random.Range(0, this.listOfEnemyPrefab.Length);
                GameObject enemy = UnityEngine.Object.Instantiate(this.listOfEnemyPrefab[index], point.position, point.rotation);
                // Adds two x offsets: a float in [-0.1, 0.1] and an integer Random.Range(-2, 2),
                // which yields -2, -1, 0 or 1.
                enemy.transform.position = enemy.transform.position + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), 0, 0);
                enemy.transform.position = enemy.transform.position + new Vector3(UnityEngine.Random.Range(-2, 2), 0, 0);
            }
        }
    }

    public virtual void Main()
    {
    }
}
