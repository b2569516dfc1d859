/*
 * Spawns a pooled enemy at a waypoint when the spawner's trigger sphere reaches it. Each entry
 * tops the shared pool back up to maxEnemies. Then, if fewer than maxEnemies are active, it
 * activates the first inactive enemy at this point, hands it this point's waypoint area unless
 * idle, and rewires its death event to the spawner.
 */
using System.Linq;
using Invector;
using Invector.CharacterController;
using UnityEngine;

public class EnemySpawnPoint : MonoBehaviour
{
    public bool idle;
    [HideInInspector]
    public EnemySpawner spawner;
    [HideInInspector]
    public float lastSpawnTime;
    [HideInInspector]
    public vWaypointArea waypointArea;
    private bool firstSpawn;
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Spawner")
        {
            // The first spawn is immediate; after it, this point waits waypointReSpawnTime seconds
            // from its last spawn.
            if(firstSpawn)
            {
                if (lastSpawnTime + spawner.waypointReSpawnTime > Time.time) return;
            }

            // Killed enemies are removed from the list, so with maxEnemies 5 and three left, two
            // fresh inactive ones are created.
            if(spawner.enemiesList.Count() < spawner.maxEnemies)
            {
                spawner.CreateEnemies(spawner.maxEnemies - spawner.enemiesList.Count());
            }

            if (spawner.GetActiveEnemyCount() < spawner.maxEnemies)
            {
                GameObject enemy = null;
                if (spawner.GetDisabledEnemyCount() > 0)
                {
                    enemy = spawner.enemiesList.Where(x => !x.activeSelf).FirstOrDefault();
                    enemy.transform.position = transform.position;
                    enemy.transform.rotation = transform.rotation;
                    enemy.SetActive(true);
                }
                else
                {
                    Debug.Log("Enemy Spawner ----> Poolda dusman yok");
                }

                if (!idle)
                {
                    v_AIController AI = enemy.GetComponent<v_AIController>();
                    AI.StopAllCoroutines();
                    AI.pathArea = waypointArea;
                    AI.StartAI();
                }

                vOnDeadTrigger vd = enemy.GetComponent<vOnDeadTrigger>();
                // Pooled enemies are reused, so old listeners are cleared to keep one death
                // handler per activation.
                vd.OnDead.RemoveAllListeners();
                vd.OnDead.AddListener(()=> { Scripts.enemySpawner.DestroyEnemy(enemy); } );
                
                lastSpawnTime = Time.time;
                firstSpawn = true;
            }
        }
    }
}
