// Stand-ins for the paid Unity assets other than Invector: I2 Localization's LocalizationManager,
// the traffic system's TSTrafficSpawner, the frost image effect's FrostEffect and the auto-quality
// probe's AutoQuality. Each holds only the values that the scripts read and set; nothing is drawn,
// driven or measured here.
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguage { get; set; } = "English";
    }
}

public class TSTrafficSpawner : MonoBehaviour
{
    public int Amount = 10;
    public float maxDistance = 100f;
    public float offset = 10f;
    public GameObject[] cars;
    public int totalAmountOfCars = 10;
}

public class FrostEffect : MonoBehaviour
{
    public float FrostAmount = 0.5f;
}

/// <summary>Probes the device's speed; valueCurrent 0 is a low-end device.</summary>
public class AutoQuality : MonoBehaviour
{
    public static AutoQuality instance;
    public int valueCurrent = 1;

    void Awake()
    {
        instance = this;
    }
}
