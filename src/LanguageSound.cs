/*
 * Serializable pairing of a language value with its audio clips.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class LanguageSound
{
    public Language LanguageName;
    public enum Language { English, Turkish };
    public List<AudioClip> audioClips;
}
