// Stand-in for the Unity engine's built-in components and assets (Renderer, Material, GUIText,
// GUITexture, Camera, AudioSource, AudioClip, Collider, CharacterController) and the coroutine
// types: not Unity. Nothing is rendered or heard; the art is blank, named placeholders.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = { new Material() };
        public Material material { get => materials[0]; set => materials[0] = value; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Vector2 mainTextureOffset;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        public Color GetColor(string property) => colors.GetValueOrDefault(property);
        public void SetColor(string property, Color color) => colors[property] = color;
    }

    public class GUITexture : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class GUIText : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop, isPlaying;

        public void Play() => isPlaying = true;

        // Recorded for the host to show what sounded.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Host.sounds.Add(clip);
    }

    public class Collider : Component
    {
    }

    // Set by the host, as physics would set it.
    public class CharacterController : Collider
    {
        public bool isGrounded;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // A running coroutine: resumed in a later frame, once the time it waits for has come.
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float until;
    }
}
