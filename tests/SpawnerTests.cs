/*
 * Tests EnemySpawner, which keeps a pool of inactive enemies and a spawn point for each valid
 * waypoint. An enemy comes out of the pool when the spawner's radius-5 sphere reaches a point, and
 * goes back when the sphere leaves it. The tests move the spawner itself rather than a player, and
 * fire vOnDeadTrigger.OnDead directly to kill enemies. Kills feed the GameManager counters and
 * drop money, police chase from the nearest random spawn point until CoolDown, and a MoneyTrigger
 * pays out only to a Player-tagged collider.
 */
using System.Linq;
using Invector;
using UnityEngine;
using Xunit;

public class SpawnerTests : SceneTest
{
    /// <summary>
    /// This is the first waypoint in every test, so it is the spawn point the spawner reaches.
    /// </summary>
    static readonly Vector3 Point = new Vector3(0, 0, 20);

    /// <summary>
    /// At z = 18 the spawner is 2 units from Point, inside its radius of 5, while waypoints at 40
    /// or 60 are out of reach. After two quarter-second frames exactly one pooled enemy must be
    /// active.
    /// </summary>
    static GameObject SpawnAtPoint(EnemySpawner spawner)
    {
        spawner.transform.position = new Vector3(0, 0, 18);
        Step(2);
        return spawner.enemiesList.Single(e => e.activeSelf);
    }

    [Fact]
    public void Awake_RegistersTheSpawnerAndBuildsItsSphereSpawnPointsAndPool()
    {
        // The waypoint at z = 40 is marked invalid, so spawn points are expected only at 20 and
        // 60, in waypoint order.
        var spawner = Spawner(s => s.waypointAreas[0].waypoints[1].isValid = false, Point, new Vector3(0, 0, 40), new Vector3(0, 0, 60));
        var g = spawner.gameObject;
        Assert.Same(spawner, Scripts.enemySpawner);
        Assert.Equal(("EnemySpawner", "Spawner", 2), (g.name, g.tag, g.layer));
        Assert.Same(spawner, g.GetComponent<EnemyDestroyer>().spawner);
        var sphere = g.GetComponent<SphereCollider>();
        Assert.Equal((true, 5f), (sphere.isTrigger, sphere.radius));
        var points = All<EnemySpawnPoint>();
        Assert.Equal(new[] { 20f, 60f }, points.Select(p => p.transform.position.z));
        Assert.All(points, p => Assert.True(p.GetComponent<SphereCollider>().isTrigger && p.spawner == spawner && p.waypointArea == spawner.waypointAreas[0]));
        Assert.Equal(2, spawner.enemiesList.Count);
        Assert.All(spawner.enemiesList, e =>
        {
            Assert.False(e.activeSelf);
            // Pooled enemies are parked at disabledEnemiesPosition until a spawn point takes them.
            Near(spawner.disabledEnemiesPosition, e.transform.position);
        });
    }

    [Fact]
    public void ReachingASpawnPoint_ActivatesAPooledEnemyThereOnThePointsPath()
    {
        var spawner = Spawner(null, Point);
        var enemy = SpawnAtPoint(spawner);
        Near(Point, enemy.transform.position);
        Assert.Same(spawner.waypointAreas[0], enemy.GetComponent<v_AIController>().pathArea);
        enemy.GetComponent<vOnDeadTrigger>().OnDead.Invoke();
        Assert.Equal(1, Scripts.gameManager.killedEnemies);
    }

    /// <summary>
    /// Timeline with a 5-second throttle: the first spawn happens at once. Leaving and returning
    /// after 0.5 s brings no enemy back. After 18 more frames away (4.5 s) plus one back, over 5 s
    /// have passed, and the point spawns again.
    /// </summary>
    [Fact]
    public void SpawnPoint_IsThrottledByWaypointReSpawnTimeOnlyAfterItsFirstSpawn()
    {
        var spawner = Spawner(s => s.waypointReSpawnTime = 5, Point);
        SpawnAtPoint(spawner);
        spawner.transform.position = new Vector3(0, 0, -20);
        Step();
        spawner.transform.position = Point;
        Step();
        Assert.Equal(0, spawner.GetActiveEnemyCount());
        spawner.transform.position = new Vector3(0, 0, -20);
        Step(18);
        spawner.transform.position = Point;
        Step();
        Assert.Equal(1, spawner.GetActiveEnemyCount());
    }

    [Fact]
    public void SpawnPoints_HoldTheCapIgnoreOtherTagsAndLeaveIdleEnemiesOffThePath()
    {
        // The Player-tagged trigger standing on Point must not start a spawn, since only the
        // spawner counts. At z = 21 the sphere reaches both points at 20 and 22, yet the cap of
        // one allows a single enemy, and the test expects it to have no path area.
        var spawner = Spawner(s => s.maxEnemies = 1, Point, new Vector3(0, 0, 22));
        All<EnemySpawnPoint>()[0].idle = true;
        var player = Make("Player", Point);
        player.tag = "Player";
        Sphere(player, 0.5f);
        player.SetActive(true);
        Step();
        Assert.Equal(0, spawner.GetActiveEnemyCount());
        spawner.transform.position = new Vector3(0, 0, 21);
        Step();
        var enemy = spawner.enemiesList.Single(e => e.activeSelf);
        Assert.Null(enemy.GetComponent<v_AIController>().pathArea);
    }

    [Fact]
    public void EnemyDeath_CountsTheKillDropsMoneyWhereItDiedAndFreesItsPlaceInThePool()
    {
        // With enemyDestroyTime 2, the dead enemy survives 7 frames (1.75 s) and is gone on the
        // 8th (2.0 s). Assert.True and Assert.False on the object rely on Unity's bool conversion,
        // which is false once the object is destroyed.
        var spawner = Spawner(s => { s.enemyDestroyTime = 2; s.waypointReSpawnTime = 0; }, Point);
        var enemy = SpawnAtPoint(spawner);
        enemy.GetComponent<vOnDeadTrigger>().OnDead.Invoke();
        Assert.Equal(1, Scripts.gameManager.killedEnemies);
        var drop = Assert.Single(All<MoneyTrigger>());
        // The money drops one unit above the enemy's position.
        Near(Point + new Vector3(0, 1, 0), drop.transform.position);
        Assert.InRange(drop.moneyAmount, 10, 19);
        // The dead enemy leaves the pool at once, and the spawn after the move away brings the
        // pool back to two.
        Assert.DoesNotContain(enemy, spawner.enemiesList);
        Step(7);
        Assert.True(enemy);
        Step();
        Assert.False(enemy);
        spawner.transform.position = new Vector3(0, 0, -20);
        Step();
        SpawnAtPoint(spawner);
        Assert.Equal(2, spawner.enemiesList.Count);
    }

    [Fact]
    public void EnemyLeavingTheSphere_GoesBackToThePoolAndIsReused()
    {
        // waypointReSpawnTime 0 lets the same point spawn again right after the enemy returns, so
        // the second SpawnAtPoint can reuse it.
        var spawner = Spawner(s => s.waypointReSpawnTime = 0, Point);
        var enemy = SpawnAtPoint(spawner);
        spawner.transform.position = new Vector3(0, 0, -20);
        Step();
        Assert.False(enemy.activeSelf);
        Near(spawner.disabledEnemiesPosition, enemy.transform.position);
        // The returned enemy is the one reused, so the pool does not grow past two.
        Assert.Same(enemy, SpawnAtPoint(spawner));
        Assert.Equal(2, spawner.enemiesList.Count);
        enemy.GetComponent<vOnDeadTrigger>().OnDead.Invoke();
        Assert.Equal(1, Scripts.gameManager.killedEnemies);
    }

    [Fact]
    public void Police_ChaseFromTheNearestPointAndAreRemovedThereAfterCoolDown()
    {
        // Two police points sit at z = -30 and z = 30, each with a trigger and a PoliceDestroyer.
        // The player stands at z = 20, so the point at 30 is the nearest.
        var spawner = Spawner(s =>
        {
            foreach (var z in new[] { -30f, 30f })
            {
                var point = Make("PolicePoint", new Vector3(0, 0, z));
                Sphere(point, 1f);
                point.AddComponent<PoliceDestroyer>();
                point.SetActive(true);
                s.randomSpawnPoints.Add(point.transform);
            }
        });
        var player = Make("Player", Point);
        player.SetActive(true);
        spawner.CreatePolice(player.transform, 2);
        var police = spawner.policeList.ToList();
        Assert.Equal(new[] { 30f, 30f }, police.Select(p => p.transform.position.z));
        // The two police at the same point are expected 2 units apart in height, the first at
        // ground level.
        Assert.Equal(new[] { 0f, 2f }, police.Select(p => p.transform.position.y));
        Assert.All(police, p => Assert.Same(player.transform, p.GetComponent<v_AIController>().target));
        // The first officer stands inside the z = 30 point's sphere yet survives a frame while it
        // is still chasing.
        Step();
        Assert.True(police[0]);
        police[0].GetComponent<vOnDeadTrigger>().OnDead.Invoke();
        Assert.Equal(1, Scripts.gameManager.killedPolice);
        Assert.Equal(new[] { police[1] }, spawner.policeList);

        // CoolDown is expected to send the remaining officer back to the nearest point (index 1)
        // and have it look only for SpawnPoint tags. It also empties policeList and leaves every
        // PoliceDestroyer enabled.
        spawner.CoolDown(player.transform);
        var ai = police[1].GetComponent<v_AIController>();
        Assert.Equal(new[] { "SpawnPoint" }, ai.tagsToDetect);
        Assert.Same(spawner.randomSpawnPoints[1], ai.target);
        Assert.Empty(spawner.policeList);
        Assert.All(spawner.randomSpawnPoints, p => Assert.False(p.GetComponent<PoliceDestroyer>().disabled));
        police[1].transform.position = new Vector3(0, 0, 30);
        // Once cooled down, the officer reaching the point's sphere is destroyed on the next
        // frame.
        Step();
        Assert.False(police[1]);
    }

    [Fact]
    public void Money_GoesToTheGameManagerWhenThePlayerWalksIn()
    {
        var manager = Manager(0);
        var drop = Make("Money", Point);
        Sphere(drop, 1f);
        drop.AddComponent<MoneyTrigger>().moneyAmount = 15;
        var enemy = Make("Enemy", Point);
        enemy.tag = "Enemy";
        Sphere(enemy, 0.5f, false);
        var player = Make("Player");
        player.tag = "Player";
        Sphere(player, 0.5f, false);
        foreach (var g in new[] { drop, enemy, player }) g.SetActive(true);
        // The Enemy-tagged collider on the drop collects nothing, and money changes only once the
        // Player-tagged collider is moved into the sphere; the drop is then destroyed.
        Step();
        Assert.Equal(0, manager.money);
        player.transform.position = Point;
        Step();
        Assert.Equal(15, manager.money);
        Assert.False(drop);
    }
}
