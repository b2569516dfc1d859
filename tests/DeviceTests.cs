/*
 * Checks how a device control sets traffic, enemy counts, canvas mode, fog, camera clip distance
 * and scene objects from the platform and a quality probe, and how a toggle component switches
 * object lists and a canvas mode. Device builds a main camera, a probe holding the quality value,
 * a traffic spawner with eight cars and the device itself. It is called from the Spawner callback
 * so that the device is set up before the spawner wakes, and each test then reads what the device
 * set.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class DeviceTests : SceneTest
{
    /// <summary>A device control that wakes before the spawner, as the scene orders them.</summary>
    static DeviceControl Device(EnemySpawner spawner, int quality, Action<DeviceControl> setUp = null)
    {
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var probe = Make("Probe");
        // valueCurrent is the quality the device reads: 1 in the desktop test and 0 in the others.
        probe.AddComponent<AutoQuality>().valueCurrent = quality;
        var traffic = Make("Traffic").AddComponent<TSTrafficSpawner>();
        traffic.cars = Enumerable.Range(0, 8).Select(i => Make("Car" + i)).ToArray();
        var device = Make("Device").AddComponent<DeviceControl>();
        (device.trafficSpawner, device.enemySpawner) = (traffic, spawner);
        // setUp runs before the SetActive calls below, so the lists and fields it fills are in
        // place when the device wakes.
        setUp?.Invoke(device);
        foreach (var g in new[] { camera, probe, traffic.gameObject, device.gameObject }) g.SetActive(true);
        return device;
    }

    /// <summary>
    /// On Windows at quality 1, traffic gets 20 cars, a 200 distance and a 20 offset, eight enemies
    /// are listed and the spawner's sphere radius is 7.5.
    /// </summary>
    [Fact]
    public void Desktop_ScalesTrafficAndEnemiesBeforeTheSpawnerWakes()
    {
        Application.platform = RuntimePlatform.WindowsPlayer;
        DeviceControl device = null;
        var spawner = Spawner(s => device = Device(s, 1));
        var traffic = device.trafficSpawner;
        Assert.Equal((20, 200f, 20f), (traffic.Amount, traffic.maxDistance, traffic.offset));
        Assert.Equal(8, spawner.enemiesList.Count);
        Assert.Equal(7.5f, spawner.GetComponent<SphereCollider>().radius);
    }

    /// <summary>
    /// At quality 0 the canvas takes lowDeviceUICamerMode, listed objects are switched on or
    /// destroyed, fog goes off, the camera clips at 250, and cars are cut to Car0 through Car4 and
    /// enemies to maxEnemyCount 3.
    /// </summary>
    [Fact]
    public void LowDevice_SwitchesCanvasObjectsAndFogOffAndCutsCarsAndCounts()
    {
        RenderSettings.fog = true;
        var canvas = Make("Canvas").AddComponent<Canvas>();
        GameObject extra = Make("Extra"), fancy = Make("Fancy");
        DeviceControl device = null;
        var spawner = Spawner(s => device = Device(s, 0, d =>
        {
            (d.UICanvas, d.lowDeviceUICamerMode, d.maxEnemyCount) = (canvas, RenderMode.WorldSpace, 3);
            d.enableLowerDevicesOnAwake.Add(extra);
            d.destroyLowerDevicesOnAwake.Add(fancy);
        }));
        Step();
        var traffic = device.trafficSpawner;
        Assert.Equal((RenderMode.WorldSpace, true, false, false), (canvas.renderMode, extra.activeSelf, (bool)fancy, RenderSettings.fog));
        Assert.Equal(250f, Camera.main.farClipPlane);
        Assert.Equal(new[] { "Car0", "Car1", "Car2", "Car3", "Car4" }, traffic.cars.Select(c => c.name).OrderBy(n => n));
        Assert.Equal((5, 5, 3), (traffic.Amount, traffic.totalAmountOfCars, spawner.enemiesList.Count));
    }

    /// <summary>
    /// On iPhone quality 0 leaves the canvas, the listed object and fog alone, yet the 250 clip and
    /// five enemies still apply.
    /// </summary>
    [Fact]
    public void IPhone_KeepsCanvasObjectsAndFog_AndWithoutAProbeNothingChanges()
    {
        Application.platform = RuntimePlatform.IPhonePlayer;
        RenderSettings.fog = true;
        var canvas = Make("Canvas").AddComponent<Canvas>();
        var fancy = Make("Fancy");
        DeviceControl device = null;
        var spawner = Spawner(s => device = Device(s, 0, d =>
        {
            (d.UICanvas, d.lowDeviceUICamerMode) = (canvas, RenderMode.WorldSpace);
            d.destroyLowerDevicesOnAwake.Add(fancy);
        }));
        Step();
        Assert.Equal((RenderMode.ScreenSpaceOverlay, true, true), (canvas.renderMode, (bool)fancy, RenderSettings.fog));
        Assert.Equal((250f, 5), (Camera.main.farClipPlane, spawner.maxEnemies));
        // With the probe destroyed, a forced desktop check through Control leaves five enemies and
        // five cars as they were.
        UnityEngine.Object.Destroy(AutoQuality.instance.gameObject);
        Step();
        device.pcDeviceTest = true;
        device.Control();
        Assert.Equal((5, 5), (spawner.maxEnemies, device.trafficSpawner.Amount));
    }

    /// <summary>
    /// Enabling runs the two OnEnable lists, skipping nulls, and forces WorldSpace; disabling runs
    /// the OnDisable lists and restores ScreenSpaceCamera, so A stays on.
    /// </summary>
    [Fact]
    public void Toggle_ActivatesAndClosesItsListsAndForcesThenRestoresTheCanvasMode()
    {
        var canvas = Make("Canvas").AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceCamera;
        GameObject a = Make("A"), b = Make("B"), c = Make("C"), d = Make("D");
        // B and D start on so that closing them can be seen.
        b.SetActive(true);
        d.SetActive(true);
        var toggle = Make("Toggle").AddComponent<EnableDisableObjects>();
        toggle.OnEnableActivateObjects.AddRange(new[] { a, null });
        toggle.OnEnableCloseObjects.Add(b);
        toggle.OnDisableActivateObjects.Add(c);
        toggle.OnDisableCloseObjects.AddRange(new[] { null, d });
        (toggle.UICanvasForRenderModeChange, toggle.OnEnableForceRenderMode) = (canvas, RenderMode.WorldSpace);
        toggle.gameObject.SetActive(true);
        Assert.Equal((true, false, false, true, RenderMode.WorldSpace), (a.activeSelf, b.activeSelf, c.activeSelf, d.activeSelf, canvas.renderMode));
        toggle.enabled = false;
        Assert.Equal((true, false, true, false, RenderMode.ScreenSpaceCamera), (a.activeSelf, b.activeSelf, c.activeSelf, d.activeSelf, canvas.renderMode));
    }
}
