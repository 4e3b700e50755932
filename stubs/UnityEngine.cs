// Stand-in for the Unity engine's API (UnityEngine), which no registry serves and which is not
// rebuilt: only the members that ImitationExperiment calls, plus the static fields through which a
// host feeds the keys, the mouse click, the frame time and the screen size, and reads back what
// OnGUI drew and which sounds played. No window, renderer or audio device.
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    // Blank placeholders: no fonts, colours or pixels.
    public class GUIStyle
    {
    }

    public class Texture
    {
    }

    public class AudioClip
    {
        public string name;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
    }

    public class Transform
    {
        public Vector3 position { get; set; }
    }

    public class GameObject
    {
        public AudioSource audio;
    }

    public class AudioSource
    {
        // Every Play(), in order: the clip's name and the volume it played at.
        public static readonly List<(string clip, float volume)> played = new List<(string clip, float volume)>();
        public AudioClip clip;
        public float volume = 1f;

        public void Play()
        {
            AudioSource.played.Add((this.clip.name, this.volume));
        }
    }

    public enum KeyCode
    {
        C,
        G,
        R
    }

    public static class Input
    {
        // Set by the host for each frame: the key that went down in it, and the name of the key
        // held in it.
        public static KeyCode? keyDown;
        public static string keyHeld;

        public static bool GetKeyDown(KeyCode key)
        {
            return Input.keyDown == key;
        }

        public static bool GetKey(string name)
        {
            return Input.keyHeld == name;
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class GUI
    {
        // What OnGUI drew, kept until the host clears it, and the mouse click of the current frame
        // in screen points, set by the host.
        public static readonly List<(Rect position, string text)> labels = new List<(Rect position, string text)>();
        public static readonly List<Rect> buttons = new List<Rect>();
        public static (float x, float y)? click;

        public static void Label(Rect position, string text, GUIStyle style)
        {
            GUI.labels.Add((position, text));
        }

        public static bool Button(Rect position, Texture image)
        {
            GUI.buttons.Add(position);
            return GUI.click.HasValue
                && (GUI.click.Value.x >= position.x) && (GUI.click.Value.x < position.x + position.width)
                && (GUI.click.Value.y >= position.y) && (GUI.click.Value.y < position.y + position.height);
        }
    }
}
