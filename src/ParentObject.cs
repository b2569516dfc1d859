/*
 * On Awake, parents this object to the object tagged parentObjectTag and copies its position and
 * rotation.
 */
using UnityEngine;

public class ParentObject : MonoBehaviour
{
    public string parentObjectTag = "Player";

    private void Awake()
    {
        var player = GameObject.FindGameObjectWithTag(parentObjectTag);
        transform.parent = player.transform;
        transform.position = player.transform.position;
        transform.rotation = player.transform.rotation;
    }
}
