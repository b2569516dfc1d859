/*
 * Provides a base class for xUnit tests that build Unity scenes in code and drive them through the
 * static Engine. The constructor and Dispose both call Engine.Reset, so each test starts from an
 * empty world, and Dispose also turns Player.Instance.MusicStatus back on. Helpers create objects
 * inactive so that components can be added and configured before SetActive(true) wakes them. The
 * scene builders (AddOnPlayer, FrostCamera, Spawner) take an optional setUp callback that runs
 * just before activation, so a test can change any field a component reads when it wakes. Step
 * then advances whole frames, and All queries the live components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds scenes as Unity loads them: each object is set up while inactive, then activated, and
/// frames are stepped (a quarter of a second each unless said otherwise).
/// </summary>
public abstract class SceneTest : IDisposable
{
    /// <summary>
    /// Resetting on construction as well as in Dispose means a test never sees objects or time left
    /// over from whatever ran before it.
    /// </summary>
    protected SceneTest() => Engine.Reset();

    public void Dispose()
    {
        Engine.Reset();
        // Player.Instance is shared across tests, so a test that turns music off would otherwise
        // leave it off for the next one.
        Player.Instance.MusicStatus = true;
    }

    /// <summary>
    /// The object starts inactive so that nothing added to it wakes until the caller activates it.
    /// The position is applied after parenting, as a world position.
    /// </summary>
    protected static GameObject Make(string name, Vector3 position = default, GameObject parent = null)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = position;
        return g;
    }

    /// <summary>
    /// Colliders are triggers by default; players, enemies and prefabs pass false to get solid
    /// ones.
    /// </summary>
    protected static void Sphere(GameObject g, float radius, bool trigger = true)
    {
        var sphere = g.AddComponent<SphereCollider>();
        sphere.radius = radius;
        sphere.isTrigger = trigger;
    }

    /// <summary>
    /// With the default delta, Step(2) advances half a second and Step(4) a full second.
    /// </summary>
    protected static void Step(int frames = 1, float deltaTime = 0.25f)
    {
        for (int i = 0; i < frames; i++) Engine.Step(deltaTime);
    }

    /// <summary>
    /// Only objects active in the hierarchy count, so anything under an inactive parent (such as
    /// the spawner's prefab holder) is skipped. The result follows Engine.objects order and takes
    /// the first T on each object.
    /// </summary>
    protected static List<T> All<T>() where T : Component =>
        Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();

    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");

    protected static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// Unlike Make, this returns an already active object.
    /// </summary>
    protected static T UI<T>() where T : Graphic
    {
        var g = Make(typeof(T).Name);
        var graphic = g.AddComponent<T>();
        g.SetActive(true);
        return graphic;
    }

    /// <summary>
    /// The money is set while the object is inactive, so the manager already holds it when it
    /// wakes.
    /// </summary>
    protected static GameManager Manager(int money)
    {
        var manager = Make("GameManager").AddComponent<GameManager>();
        manager.money = money;
        manager.gameObject.SetActive(true);
        return manager;
    }

    /// <summary>The player at the origin, with a controller, a HUD controller and the add-on.</summary>
    protected static InvectorAddOn AddOnPlayer(Action<InvectorAddOn> setUp = null)
    {
        var player = Make("Player");
        player.tag = "Player";
        Sphere(player, 0.5f, false);
        var addOn = player.AddComponent<InvectorAddOn>();
        // The controller and HUD are wired into the bridge before activation, so the add-on has
        // them when it wakes.
        addOn.InvectorBridge.myController = player.AddComponent<vThirdPersonController>();
        addOn.InvectorBridge.hudController = player.AddComponent<vHUDController>();
        setUp?.Invoke(addOn);
        player.SetActive(true);
        return addOn;
    }

    /// <summary>The main camera with the frost effect, which body temperature needs.</summary>
    protected static StartFrost FrostCamera(Action<StartFrost> setUp = null)
    {
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<FrostEffect>();
        var frost = camera.AddComponent<StartFrost>();
        setUp?.Invoke(frost);
        camera.SetActive(true);
        return frost;
    }

    /// <summary>
    /// A GameManager and an EnemySpawner at the origin (radius 5, two enemies) on one path through
    /// the waypoints, with enemy, police and money prefabs kept under an inactive holder.
    /// </summary>
    protected static EnemySpawner Spawner(Action<EnemySpawner> setUp, params Vector3[] waypoints)
    {
        // The manager exists before the spawner wakes, and the tests read kill counts from it
        // through Scripts.gameManager.
        Manager(0);
        // This holder is never activated, so the prefabs stay out of the hierarchy and out of
        // All<T>, even though each prefab is active in itself.
        var prefabs = Make("Prefabs");
        GameObject Prefab(string name, float radius, bool trigger)
        {
            var g = Make(name, default, prefabs);
            g.SetActive(true);
            Sphere(g, radius, trigger);
            return g;
        }
        var path = Make("Path").AddComponent<vWaypointArea>();
        // Each waypoint becomes a child of the path, and the waypoints keep argument order.
        foreach (var point in waypoints) path.waypoints.Add(Make("Waypoint", point, path.gameObject).AddComponent<vWaypoint>());
        path.gameObject.SetActive(true);
        var spawner = Make("Spawner").AddComponent<EnemySpawner>();
        spawner.maxEnemies = 2;
        spawner.maxDistance = 5;
        // "Ignore Raycast" is Unity's built-in layer 2, which the tests check on the spawner.
        spawner.spawnerLayerName = "Ignore Raycast";
        spawner.waypointAreas = new[] { path };
        // The assignments inside the array set both prefab fields and give both prefabs the same
        // Enemy tag and components.
        foreach (var prefab in new[] { spawner.enemyPrefab = Prefab("Enemy", 0.5f, false), spawner.policePrefab = Prefab("Police", 0.5f, false) })
        {
            prefab.tag = "Enemy";
            prefab.AddComponent<v_AIController>();
            prefab.AddComponent<vOnDeadTrigger>();
        }
        spawner.spawnAfterDestroy = Prefab("Money", 1f, true);
        spawner.spawnAfterDestroy.AddComponent<MoneyTrigger>();
        // The tests expect the dropped amount to fall between 10 and 19.
        spawner.spawnAfterDestroyAmount = new Vector2(10, 20);
        // setUp runs after these defaults, so a test can override maxEnemies, timers or waypoint
        // validity before Awake.
        setUp?.Invoke(spawner);
        spawner.gameObject.SetActive(true);
        return spawner;
    }
}
