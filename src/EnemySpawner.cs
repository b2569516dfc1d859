/*
 * Runs enemy and police spawning around this object's trigger sphere. On Awake it registers itself
 * in Scripts, builds a trigger object with an EnemySpawnPoint for each valid waypoint, and fills
 * an inactive enemy pool parked far away; spawn points then draw from that pool when this sphere
 * touches them. Dead enemies are counted, may drop money and leave the list, and later spawn-point
 * entries refill it. Police are created separately at the spawn point nearest the player and sent
 * back there by CoolDown.
 */
using System.Collections.Generic;
using System.Linq;
using Invector;
using Invector.CharacterController;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public int maxEnemies = 5;
    public int enemyDestroyTime = 5;
    public GameObject spawnAfterDestroy;
    public Vector2 spawnAfterDestroyAmount;
    public GameObject enemyPrefab;
    public List<Transform> randomSpawnPoints = new List<Transform>();
    public float maxDistance = 30;
    public float waypointReSpawnTime = 5f;

    public GameObject policePrefab;
    [HideInInspector]
    public List<GameObject> enemiesList = new List<GameObject>();
    public List<GameObject> policeList = new List<GameObject>();
    [HideInInspector]
    public Transform enemiesPool;
    public Vector3 disabledEnemiesPosition = new Vector3(50000f,50000f,50000f);

    public bool drawGizmos;
    public vWaypointArea[] waypointAreas;
    public string spawnerLayerName;
    private SphereCollider collider;
    [HideInInspector]
    public List<Texture> UsedEnemyTextures = new List<Texture>();
    private Transform nearPoint;
    void Awake()
    {
        Scripts.enemySpawner = this;
        gameObject.name = "EnemySpawner";
        // Spawn points only react to colliders tagged Spawner, so this tag is required.
        gameObject.tag = "Spawner";
        gameObject.layer = LayerMask.NameToLayer(spawnerLayerName);
        var destroyer = gameObject.AddComponent<EnemyDestroyer>();
        destroyer.spawner = this;
        collider = gameObject.AddComponent<SphereCollider>();
        // The radius is read once here; changes to maxDistance after this point do not resize the
        // sphere.
        collider.radius = maxDistance;
        collider.isTrigger = true;

        var list = new GameObject();
        list.name = "Spawners";
        var i = 0;
        foreach (var wa in waypointAreas)
        {
            var waypoints = wa.GetValidPoints();
            var ii = 0;
            var area = new GameObject();
            area.name = "Spawner" + i;
            area.transform.parent = list.transform;
            foreach (var wp in waypoints)
            {
                var spawner = new GameObject();
                spawner.name = "Spawner_" + ii;
                spawner.transform.position = wp.position;
                spawner.transform.parent = area.transform;
                spawner.AddComponent<SphereCollider>().isTrigger = true;
                var es = spawner.AddComponent<EnemySpawnPoint>();
                es.spawner = this;
                es.waypointArea = wa;
                ii++;
            }
            i++;
        }

        enemiesPool = new GameObject().transform;
        enemiesPool.gameObject.name = "Enemies";
        // New enemies are created at this far-off position and kept inactive until a spawn point
        // moves and activates them.
        enemiesPool.position = disabledEnemiesPosition;
        CreateEnemies(maxEnemies);
    }

    public void CreateEnemies(int count)
    {
        for (int i = 0; i < count; i++)
        {
            var enemy = Instantiate(enemyPrefab,disabledEnemiesPosition, Quaternion.identity);
            enemy.transform.parent = enemiesPool;
            enemy.SetActive(false);
            enemiesList.Add(enemy);
        }
    }

    public void CreatePolice(Transform player,int count)
    {
        foreach (var item in randomSpawnPoints)
        {
            // Police destroyers on every random spawn point are switched off during a chase, so
            // arriving police are not removed.
            item.GetComponent<PoliceDestroyer>().disabled = true;
        }
        nearPoint = GetNearPoint(player);
        float t = 0f;
        for (int i = 0; i < count; i++)
        {
            var police = Instantiate(policePrefab,nearPoint.position + new Vector3(0,t,0) ,nearPoint.rotation);
            vOnDeadTrigger vd = police.GetComponent<vOnDeadTrigger>();
            vd.OnDead.RemoveAllListeners();
            vd.OnDead.AddListener(() => { Scripts.enemySpawner.DestroyPolice(police); });
            // Each police officer is placed two units above the last: three officers appear at
            // heights +0, +2 and +4 over the nearest point.
            t += 2f;
            police.GetComponent<v_AIController>().target = player;
            policeList.Add(police);
        }
    }

    public void CoolDown(Transform player)
    {
        foreach (var item in randomSpawnPoints)
        {
            item.GetComponent<PoliceDestroyer>().disabled = false;
        }
        var target = GetNearPoint(player);
        foreach(var enemy in policeList)
        {
            v_AIController controller = enemy.GetComponent<v_AIController>();
            // Giving the police only the SpawnPoint tag to detect and retargeting them to the
            // nearest spawn point sends them there, where the re-enabled PoliceDestroyer can
            // remove them.
            controller.tagsToDetect.Clear();
            controller.tagsToDetect.Add("SpawnPoint");
            controller.target = target;
        }
        // After clearing, a later CreatePolice call starts a fresh list, while the retreating
        // police stay in the scene.
        policeList.Clear();
    }

    public Transform GetNearPoint(Transform player)
    {
        // Needs at least one spawn point; on a tie the earlier entry wins because the comparison
        // is strict.
        var result = randomSpawnPoints[0];
        var dist = Vector3.Distance(player.position, result.position);
        foreach (var item in randomSpawnPoints)
        {
            var d = Vector3.Distance(player.position, item.position);
            if (d < dist)
            {
                dist = d;
                result = item;
            }
        }
        return result;
    }

    public void DestroyEnemy(GameObject enemy)
    {
        Scripts.gameManager.AddKilledEnemy();
        if (spawnAfterDestroy)
        {
            // The drop spawns where the enemy died.
            var g = Instantiate(spawnAfterDestroy, enemy.transform.position + new Vector3(0,1,0),Quaternion.identity);
            // Random.Range with floats includes both ends and the int cast truncates, so (10, 20)
            // yields 10 to 19 unless exactly 20 is drawn.
            g.GetComponent<MoneyTrigger>().moneyAmount = (int)UnityEngine.Random.Range(spawnAfterDestroyAmount.x,spawnAfterDestroyAmount.y);
        }
        // Removing the enemy from the list lets EnemySpawnPoint refill the pool later; the object
        // itself stays in the scene for enemyDestroyTime seconds before it is destroyed.
        enemiesList.Remove(enemy);
        Destroy(enemy, enemyDestroyTime);
    }
    public void DestroyPolice(GameObject enemy)
    {
        Scripts.gameManager.AddKilledPolice();
        policeList.Remove(enemy);
        Destroy(enemy, enemyDestroyTime);
    }

    public int GetDisabledEnemyCount()
    {
        var list = enemiesList.Where(x => !x.activeSelf);
        return list.Count();
    }

    public int GetActiveEnemyCount()
    {
        var list = enemiesList.Where(x => x.activeSelf);
        return list.Count();
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        if(drawGizmos)Gizmos.DrawWireSphere(transform.position, maxDistance);
    }
}
