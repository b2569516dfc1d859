/*
 * Adjusts spawn counts, view distance, fog and UI on Awake to suit the running device. Desktop
 * players, or the PC test flag, first scale the traffic and enemy spawner values up. Then the
 * lowest AutoQuality level, or the low-device test flag, overwrites the car and enemy limits with
 * fixed caps, which replaces the desktop scaling when both apply.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class DeviceControl : MonoBehaviour
{
    [Header("UI")]
    public RenderMode lowDeviceUICamerMode;
    public Canvas UICanvas;

    [Header("Spawners")]
    public TSTrafficSpawner trafficSpawner;
    public EnemySpawner enemySpawner;

    [Header("Debug")]
    public bool lowDeviceTest;
    public bool pcDeviceTest;

    [Header("Settings")]
    public List<GameObject> enableLowerDevicesOnAwake = new List<GameObject>();
    public List<GameObject> destroyLowerDevicesOnAwake = new List<GameObject>();
    public int maxCarCount = 5;
    public int maxEnemyCount = 5;

    void Awake()
    {
        Control();
    }

    public void Control()
    {
        // Without an AutoQuality instance no adjustment is made, and that includes the desktop
        // scaling.
        if (!AutoQuality.instance) return;
        Debug.Log("Device Controlling...");
        var cam = Camera.main;

        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer || pcDeviceTest)
        {
            trafficSpawner.Amount *= 2;
            trafficSpawner.maxDistance *= 2;
            trafficSpawner.offset *= 2;
            enemySpawner.maxEnemies *= 4;
            enemySpawner.maxDistance *= 1.5f;
        }
        if (AutoQuality.instance.valueCurrent == 0 || lowDeviceTest)
        {
            if (Application.platform != RuntimePlatform.IPhonePlayer)
            {
                if (!UICanvas) UICanvas = GetComponent<Canvas>();
                if (UICanvas) UICanvas.renderMode = lowDeviceUICamerMode;

                foreach (var item in enableLowerDevicesOnAwake)
                {
                    item.SetActive(true);
                }
                foreach (var item in destroyLowerDevicesOnAwake)
                {
                    Destroy(item);
                }
                RenderSettings.fog = false;
            }
            // This runs on every platform in this branch, iPhone included; only the UI, object and
            // fog changes above are skipped there.
            cam.farClipPlane = 250;
            if(trafficSpawner.cars.Length > maxCarCount)
            {
                // Reversing and then removing from the front keeps the first maxCarCount cars in
                // reverse order; with eight cars and a cap of five the result is cars 4, 3, 2, 1,
                // 0.
                var cars = trafficSpawner.cars.Reverse().ToList();
                cars.RemoveRange(0, trafficSpawner.cars.Length - maxCarCount);
                trafficSpawner.cars = cars.ToArray();
            }
            trafficSpawner.Amount = maxCarCount;
            trafficSpawner.totalAmountOfCars = maxCarCount;
            enemySpawner.maxEnemies = maxEnemyCount;
        }
        else
        {
            // max settings
        }
    }
}
