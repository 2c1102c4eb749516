// Stands in for the Unity engine (not Unity itself): camera, sound and the old GUI, with no renderer
// and no audio device. A sound that would be heard prints one line.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public Texture(string name) => this.name = name;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        float PixelsPerUnit => Screen.height / (2 * orthographicSize);

        /// <summary>Orthographic, looking along z.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = position - transform.position;
            return new Vector3(p.x * PixelsPerUnit + Screen.width / 2f, p.y * PixelsPerUnit + Screen.height / 2f, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + new Vector3(
            (position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, position.z);
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Sound(clip, volume);
        }

        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale) => Sound(clip, volume * volumeScale);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Heard(clip, 1f);

        void Sound(AudioClip played, float level)
        {
            if (!mute) Heard(played, level);
        }

        static void Heard(AudioClip played, float level)
        {
            if (played != null && level * AudioListener.volume > 0) Console.WriteLine("[sound] " + played.name);
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        /// <summary>Whether a screen point (y from the bottom) is on the texture.</summary>
        public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class MeshRenderer : Behaviour { }

    public static class GUI
    {
        /// <summary>True when the mouse goes down inside the rectangle; GUI y runs from the top.</summary>
        public static bool Button(Rect position, string text) =>
            Input.GetMouseButtonDown(0) && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
    }
}
