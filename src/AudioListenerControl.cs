/*
 * Turns off this object's AudioListener on Awake when the player's music status is off.
 */
using UnityEngine;

public class AudioListenerControl : MonoBehaviour
{
    void Awake()
    {
        if (!Player.Instance.MusicStatus) GetComponent<AudioListener>().enabled = false;
    }
}
