// Stand-in for Unity's built-in components and assets that the scripts use: Camera, Canvas,
// colliders, renderers and materials, textures and sprites, audio. There is no graphics or sound
// device here: a material keeps its texture offsets, and AudioSource.PlayOneShot records and
// prints the clip it plays.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float farClipPlane = 1000f;
        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (var g in Engine.objects)
                    if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera camera && camera.enabled) return camera;
                return null;
            }
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }

    public class Collider : Component
    {
        [SerializeField] private bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Texture : Object { }
    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var value) ? value : new Vector2(0, 0);
    }

    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [System.NonSerialized] private Material m_Material;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        /// <summary>This renderer's own material.</summary>
        public Material material => m_Material ?? (m_Material = new Material());
    }

    public class MeshRenderer : Renderer { }

    public class AudioClip : Object
    {
        /// <summary>The clip's length in seconds.</summary>
        public float length;
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        /// <summary>Every clip played, in order; this stand-in's record in place of sound.</summary>
        public static readonly List<AudioClip> played = new List<AudioClip>();
        public float volume = 1f;
        public Audio.AudioMixerGroup outputAudioMixerGroup;

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
            Debug.Log("Sound: " + (clip ? clip.name : "(none)"));
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}
