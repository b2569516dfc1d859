using UnityEngine;

/// <summary>
/// Sits on the spawner's trigger sphere and sends pooled enemies that leave it back to the pool.
/// </summary>
public class EnemyDestroyer : MonoBehaviour
{
    public EnemySpawner spawner;

    private void OnTriggerExit(Collider other)
    {
        if(spawner.enemiesList.Contains(other.gameObject))
        {
            other.gameObject.SetActive(false);
            other.transform.position = spawner.disabledEnemiesPosition;
        }
    }
}
