// Plays one small scene of the game's scripts on the stand-ins, doing only Unity's part: objects are
// set up inactive and then activated, as Unity loads a scene, and frames are stepped at 1/30 s. The
// player's walk, one enemy's death (Invector's part) and an XP award are played by hand; everything
// printed is what the scripts computed.
using System;
using System.Linq;
using Invector;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// One frame of game time, about 0.033 s; Walk moves the player by its speed times this each
    /// frame, and the 90 steps near the end add up to three seconds.
    /// </summary>
    const float Frame = 1f / 30f;

    /// <summary>
    /// Every object starts inactive, so none of its scripts get Awake or OnEnable until
    /// SetActive(true) is called on it or on a parent; the parent is set before the position.
    /// </summary>
    static GameObject Make(string name, Vector3 position, GameObject parent = null)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.position = position;
        return g;
    }

    /// <summary>
    /// Adds a sphere collider and then the component T, and returns T. The engine pairs two enabled
    /// colliders on different objects when at least one is a trigger and their centres are no
    /// farther apart than the sum of their radii.
    /// </summary>
    static T Sphere<T>(GameObject g, float radius, bool trigger) where T : Component
    {
        var sphere = g.AddComponent<SphereCollider>();
        sphere.radius = radius;
        sphere.isTrigger = trigger;
        return g.AddComponent<T>();
    }

    static void Main()
    {
        // Camera with the frost effect.
        var camera = Make("Main Camera", new Vector3(0, 2, -5));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<FrostEffect>();
        var frost = camera.AddComponent<StartFrost>();
        frost.MaxFrostAllowed = 0.33f;
        frost.FrostAdditive = 0.125f;
        frost.DelayTime = 0.2f;

        var quality = Make("AutoQuality", Vector3.zero);
        quality.AddComponent<AutoQuality>();
        var traffic = Make("Traffic", Vector3.zero).AddComponent<TSTrafficSpawner>();
        var manager = Make("GameManager", Vector3.zero).AddComponent<GameManager>();

        // The player with its HUD.
        var player = Make("Player", Vector3.zero);
        player.tag = "Player";
        // A solid sphere with the default radius of 0.5. It meets a trigger of radius r once the
        // centres are 0.5 + r apart or nearer, so the cold zone at z 30 with radius 10 is entered
        // from z 19.5 on.
        player.AddComponent<SphereCollider>();
        var controller = player.AddComponent<vThirdPersonController>();
        var addOn = player.AddComponent<InvectorAddOn>();
        addOn.InvectorBridge.myController = controller;
        addOn.InvectorBridge.hudController = player.AddComponent<vHUDController>();
        var hud = Make("HUD", Vector3.zero);
        // Each fill image is a child of the HUD object, so it wakes when the HUD is activated with
        // the rest of the scene.
        Image Fill(string name) => Make(name, Vector3.zero, hud).AddComponent<Image>();
        addOn.InvectorBridge.UI_HealthFillImage = Fill("Health");
        addOn.InvectorBridge.UI_StaminaFillImage = Fill("Stamina");
        addOn.HungerThirstElements.UI_HungerFillImage = Fill("Hunger");
        addOn.HungerThirstElements.UI_ThirstFillImage = Fill("Thirst");
        addOn.HungerThirstElements.UI_BodyTempFillImage = Fill("BodyTemp");
        addOn.PlayerLevel.LevelUpUIElements.UI_MyLevelNumber = Make("Level", Vector3.zero, hud).AddComponent<Text>();
        addOn.HungerThirstElements.UseHunger = true;
        addOn.HungerThirstElements.UseThirst = true;
        addOn.HungerThirstElements.UseBodyTemp = true;
        addOn.HungerThirstElements.BodyTempModifier = 5f;

        // Prefabs wait under an inactive holder, so they never wake.
        var prefabs = Make("Prefabs", Vector3.zero);
        GameObject Character(string name)
        {
            var g = Make(name, Vector3.zero, prefabs);
            // The prefab itself is marked active while its holder stays inactive. The engine's
            // Instantiate copies that flag, so clones made at the root come out active and get
            // Awake and OnEnable.
            g.SetActive(true);
            g.tag = "Enemy";
            Sphere<v_AIController>(g, 0.5f, false);
            g.AddComponent<vOnDeadTrigger>();
            return g;
        }
        var money = Make("Money", Vector3.zero, prefabs);
        money.SetActive(true);
        Sphere<MoneyTrigger>(money, 1f, true);

        // The path the enemies spawn on, and the police spawn points.
        var path = Make("Path", Vector3.zero).AddComponent<vWaypointArea>();
        foreach (var z in new[] { 20f, 40f, 60f })
            path.waypoints.Add(Make("Waypoint", new Vector3(0, 0, z), path.gameObject).AddComponent<vWaypoint>());
        // Select is lazy: the two police points and their PoliceDestroyer triggers are made only
        // when AddRange enumerates it below. Enumerating policePoints a second time would make two
        // more.
        var policePoints = new[] { -10f, 70f }.Select(z => Sphere<PoliceDestroyer>(Make("PolicePoint", new Vector3(5, 0, z)), 1f, true).transform);

        // The spawner, whose sphere follows the player.
        var spawnerObject = Make("Spawner", Vector3.zero);
        spawnerObject.AddComponent<ParentObject>();
        var spawner = spawnerObject.AddComponent<EnemySpawner>();
        spawner.maxEnemies = 3;
        spawner.maxDistance = 12;
        spawner.spawnerLayerName = "Ignore Raycast";
        spawner.enemyPrefab = Character("Enemy");
        spawner.policePrefab = Character("Police");
        spawner.spawnAfterDestroy = money;
        spawner.spawnAfterDestroyAmount = new Vector2(10, 20);
        spawner.waypointAreas = new[] { path };
        spawner.randomSpawnPoints.AddRange(policePoints);

        var device = Make("DeviceControl", Vector3.zero).AddComponent<DeviceControl>();
        device.trafficSpawner = traffic;
        device.enemySpawner = spawner;

        // A cold zone and a food item on the way.
        var cold = Sphere<InvectorTriggerEffect>(Make("ColdZone", new Vector3(0, 0, 30)), 10f, true);
        cold.IsPlaceCold = true;
        cold.ClimateThreshold = 5;
        cold.HealthModifier = 10;
        var foodObject = Make("Food", new Vector3(0, 0, 52));
        foodObject.AddComponent<MeshRenderer>();
        var food = Sphere<InvectorTriggerEffect>(foodObject, 1f, true);
        food.IsThisFood = true;
        food.ItemBonusValue = 20;
        food.respawn = true;
        food.foodEatSound = new AudioClip { name = "eat" };

        // Activated as Unity loads the scene: the device control before the spawner.
        foreach (var g in new[] { camera, quality, traffic.gameObject, manager.gameObject, player, hud, path.gameObject,
                     device.gameObject, spawnerObject, cold.gameObject, foodObject })
            g.SetActive(true);
        // The police points were made inactive and are not in the list above, so they are
        // activated here through the spawner's list.
        foreach (var point in spawner.randomSpawnPoints) point.gameObject.SetActive(true);
        // Printed before any frame is stepped, so only Awake and OnEnable have run on the scene's
        // scripts, and no Start yet.
        Console.WriteLine($"Scene loaded: {spawner.enemiesList.Count} pooled enemies, spawner radius {spawner.maxDistance}");

        void Report(string when)
        {
            var h = addOn.HungerThirstElements;
            Console.WriteLine($"[{Time.time,5:F1}s] {when}: enemies in the pool {spawner.enemiesList.Count}, active {spawner.GetActiveEnemyCount()}, " +
                $"kills {manager.killedEnemies}, money {manager.money}, level {addOn.Level} ({addOn.PlayerLevel.LevelUpUIElements.UI_MyLevelNumber.text}), " +
                $"hunger {h.CurrentHunger:F2}, body temp {h.CurrentBodyTemp:F1}, frost {camera.GetComponent<FrostEffect>().FrostAmount:F2}");
        }
        // Moves the player toward the target by at most speed times Frame, stepping the engine
        // after each move. At speed 3 that is 0.1 per frame, so going from z 0 to z 36 takes 360
        // frames, or 12 s. Once the target is within one step, the last move lands exactly on it.
        void Walk(Vector3 to, float speed)
        {
            while (Vector3.Distance(player.transform.position, to) > 0.01f)
            {
                var step = to - player.transform.position;
                player.transform.position += step.magnitude <= speed * Frame ? step : step.normalized * (speed * Frame);
                Engine.Step(Frame);
            }
            // One more frame passes after arrival, so even a walk of zero length moves time on.
            Engine.Step(Frame);
        }
        string Food() => foodObject.GetComponent<MeshRenderer>().enabled ? "still there" : "eaten, hidden until it respawns";

        // The first frame sends Start to every active script before any Update.
        Engine.Step(Frame);
        Report("start");
        Walk(new Vector3(0, 0, 36), 3f);
        Report("in the cold zone");
        Walk(new Vector3(0, 0, 52), 3f);
        Report($"at the food with no money, food {Food()}");

        // First throws if no enemy in the pool is active.
        var victim = spawner.enemiesList.First(e => e.activeSelf);
        // The drop point is taken before the death is played, so it does not follow any change the
        // death listeners make to the victim's position.
        var dropAt = victim.transform.position + new Vector3(0, 1, 0);
        victim.GetComponent<vOnDeadTrigger>().OnDead.Invoke();
        // A Destroy with no delay, queued during the death, is due at the current time. Step moves
        // time on before it checks, so the object is removed at the end of this frame.
        Engine.Step(Frame);
        Report($"an enemy died at {victim.transform.position}");
        Walk(dropAt, 3f);
        Report("walked over the money drop");
        Walk(new Vector3(0, 0, 52), 3f);
        Report($"back at the food, food {Food()}");

        addOn.AdjustScore(3000);
        // 90 frames of 1/30 s make three seconds of game time.
        for (int i = 0; i < 90; i++) Engine.Step(Frame);
        Report("after 3000 XP and three seconds");
    }
}
