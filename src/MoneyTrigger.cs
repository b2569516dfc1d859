using UnityEngine;

/// <summary>
/// Money dropped by a killed enemy; the player picks it up by walking into it.
/// </summary>
public class MoneyTrigger : MonoBehaviour
{
    public int moneyAmount;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            Scripts.gameManager.money += moneyAmount;
            Destroy(gameObject);
        }
    }
}
