/*
 * Spawns random item prefabs at spawn points: one right away at the first point, then one every
 * timeBetweenSpawn seconds after a 30-second delay. Spawned items go into a tracked list. That
 * list caps the count at maximumItemNumber and keeps new items at least 1 unit from any tracked
 * one, and removeItem takes items out of it. The instance set in Awake is reached through
 * sharedInstance.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ItemSpawnController : MonoBehaviour
{
    public GameObject[] listOfItems;
    public Transform[] listOfSpawnPoint;
    public float timeBetweenSpawn;
    public int maximumItemNumber;
    [NonSerialized]
    private static ItemSpawnController instance;
    private UnityScript.Lang.Array arrayOfItems;
    private int repeatItemCount;
    private int lastItem;

    public ItemSpawnController()
    {
        this.arrayOfItems = new UnityScript.Lang.Array();
        this.repeatItemCount = 1;
        this.lastItem = -1;
    }

    public virtual void Awake()
    {
        instance = this;
    }

    public static ItemSpawnController sharedInstance()
    {
        return instance;
    }

    public virtual void Start()
    {
        foreach (Transform spawnPoint in this.listOfSpawnPoint)
        {
            // Hides the spawn-point markers, so each point needs a Renderer.
            spawnPoint.gameObject.GetComponent<Renderer>().enabled = false;
        }
        // This first item is never pushed to arrayOfItems, so it neither counts toward the maximum
        // nor blocks its spawn point.
        UnityEngine.Object.Instantiate(this.listOfItems[0], this.listOfSpawnPoint[0].position, Quaternion.identity);
        // InvokeRepeating finds spawnItem by its name string, so renaming that method stops
        // spawning without any compile error.
        this.InvokeRepeating("spawnItem", 30, this.timeBetweenSpawn);
    }

    public virtual void removeItem(GameObject item)
    {
        // Frees the item's slot in the count and clears its position for later spawn-point checks.
        this.arrayOfItems.Remove(item);
    }

    public virtual bool checkAvailableSpawnPoint(Vector3 position)
    {
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.arrayOfItems);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is GameObject))
            {
                // Elements of the untyped array are coerced to GameObject before their transform
                // is read.
                current = RuntimeServices.Coerce(current, typeof(GameObject));
            }
            GameObject item = (GameObject)current;
            // A point is taken when any tracked item is closer than 1 unit, so an empty list
            // leaves every point free.
            if (Vector3.Distance(position, item.transform.position) < 1.0f)
            {
                return false;
            }
        }
        return true;
    }

    public virtual void spawnItem()
    {
        if (this.arrayOfItems.length >= this.maximumItemNumber)
        {
            return;
        }
        int index = UnityEngine.Random.Range(0, this.listOfItems.Length);
        // Prevents the same prefab from being drawn more than twice in a row. For example, drawing
        // index 2 a third time raises the count to 3, so the index moves to 3, or wraps to 0 if 2
        // is the last prefab, and the count restarts at 1.
        if (this.lastItem == index)
        {
            this.repeatItemCount++;
        }
        else
        {
            this.lastItem = index;
            this.repeatItemCount = 1;
        }
        if (this.repeatItemCount > 2)
        {
            index++;
            if (index >= this.listOfItems.Length)
            {
                index = 0;
            }
            this.lastItem = index;
            this.repeatItemCount = 1;
        }
        int spawnPointIndex = UnityEngine.Random.Range(0, this.listOfSpawnPoint.Length);
        // Walks forward from the random point, wrapping to 0, until it reaches a point with no
        // tracked item nearby; when every point is taken, nothing spawns.
        int checkedPoints = 1;
        while (!this.checkAvailableSpawnPoint(this.listOfSpawnPoint[spawnPointIndex].position))
        {
            if (checkedPoints++ >= this.listOfSpawnPoint.Length)
            {
                return;
            }
            spawnPointIndex++;
            if (spawnPointIndex >= this.listOfSpawnPoint.Length)
            {
                spawnPointIndex = 0;
            }
        }
        this.arrayOfItems.Push(UnityEngine.Object.Instantiate(this.listOfItems[index], this.listOfSpawnPoint[spawnPointIndex].position, Quaternion.identity));
    }

    public virtual void Main()
    {
    }
}
