/*
 * Keeps hit points for enemy and player objects and lowers them on collisions according to the tag
 * of whatever hit them, spawning smoke or an explosion. Each frame Update checks for health at or
 * below zero. A dead enemy with EnemyPlaneAI raises persistent kill counters in PlayerPrefs,
 * grants XP by type, tells the spawn controller and is destroyed. Other dead objects are only
 * deactivated.
 */
using UnityEngine;

[System.Serializable]
public class HealthScript : MonoBehaviour
{
    public int health = 100;
    public GameObject shockwave, smoke, soundExplosionPrefab, explosionFXPrefab, explosionTinyFXPrefab;

    public virtual void killedWithMachineGun()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so the first kill stores 1.
        var counter = PlayerPrefs.GetInt("killedWithMachineGun");
        PlayerPrefs.SetInt("killedWithMachineGun", counter+1);
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Without braces, each nested if/else chain belongs to its outer tag check. Setting health
        // to -1 makes Update treat the object as dead.
        if (gameObject.tag == "enemy")
            if (collision.gameObject.tag == "seeker")
                health = -1;
            else if (collision.gameObject.tag == "PlayerBullet")
            {
                // From 100, the tenth bullet brings health to 0 and records a machine-gun kill.
                health -= 10;
                if(health <= 0)
                {
                    killedWithMachineGun();
                }
                Createsmoke();
            }
            else if (collision.gameObject.tag == "Player")
                Destroy(gameObject);
        if (gameObject.tag == "Player")
            if (collision.gameObject.tag == "enemy")
                health = -1;
            else if (collision.gameObject.tag == "EnemyBullet")
            {
                health--;
                Createsmoke();
            }
            else if (collision.gameObject.tag == "seekForPlayer")
            {
                health -= 15;
                Createsmoke(true);
            }
    }

    public virtual void Createsmoke()
    {
        Createsmoke(false);
    }

    public virtual void Createsmoke(bool isSeeker)
    {
        // Seeker hits spawn the explosion effect instead of smoke; smoke is skipped when
        // unassigned.
        if (isSeeker) Instantiate(explosionFXPrefab, transform.position, Quaternion.identity);
        else if (smoke != null) Instantiate(smoke, transform.position, transform.rotation);
    }

    public virtual void Update()
    {
        if (health <= 0)
        {
            var enemyPlaneAI = gameObject.GetComponent<EnemyPlaneAI>();
            var counter = 0;
            if (enemyPlaneAI != null)
            {
                if (enemyPlaneAI.enemyType == EnemyType.helicopter) {
                    counter=PlayerPrefs.GetInt("helicopterCount");
                    PlayerPrefs.SetInt("helicopterCount",counter+1);
                    ScoreController.sharedInstance().setXP(5);
                }
                else if (enemyPlaneAI.enemyType == EnemyType.F117) { 
                    counter=PlayerPrefs.GetInt("f117Count");
                    PlayerPrefs.SetInt("f117Count",counter+1);
                    ScoreController.sharedInstance().setXP(20);
                }
                else if (enemyPlaneAI.enemyType == EnemyType.F17) {
                    counter=PlayerPrefs.GetInt("f17Count");
                    PlayerPrefs.SetInt("f17Count",counter+1);
                    ScoreController.sharedInstance().setXP(15);
                }
                else if (enemyPlaneAI.enemyType == EnemyType.S37) {
                    counter=PlayerPrefs.GetInt("s37Count");
                    PlayerPrefs.SetInt("s37Count",counter+1);
                    ScoreController.sharedInstance().setXP(10);
                }

                // This counter grows for every enemy killed, whatever its type.
                counter=PlayerPrefs.GetInt("destroy20Enemies");
                PlayerPrefs.SetInt("destroy20Enemies",counter+1);

                SpawnPointController.sharedInstance().removeEnemy();
                UnityEngine.Object.DestroyObject(gameObject);
            }
            else gameObject.SetActive(false);
            // Destroy takes effect at frame end and deactivation stops further Update calls, so
            // this explosion spawns once in either branch.
            Instantiate(explosionFXPrefab, transform.position, transform.rotation);
        }
    }
}
