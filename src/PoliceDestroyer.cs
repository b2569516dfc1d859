/*
 * Destroys Enemy-tagged objects whose name contains Police when they enter this trigger, unless
 * disabled is set.
 */
using Invector.CharacterController;
using UnityEngine;

public class PoliceDestroyer : MonoBehaviour
{
    public bool disabled = true;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Enemy" && !disabled)
        {
            if(other.gameObject.name.Contains("Police")) Destroy(other.gameObject);
        }
    }
}
