/*
 * Holds per-language player sound clips and a play chance, and at Start adds its own AudioSource
 * routed to the configured mixer group.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Audio;

public class PlayerSound : MonoBehaviour
{
    public List<LanguageSound> playerSounds;
    public AudioMixerGroup mixerGroup;
    private AudioSource source;
    [Range(0f, 1f)]
    public float soundPlayChance = 0.5f;
    private List<AudioClip> UsedClips = new List<AudioClip>();

    void Start()
    {
        source = gameObject.AddComponent<AudioSource>();
        source.outputAudioMixerGroup = mixerGroup;
    }
}
