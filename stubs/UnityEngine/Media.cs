// Stand-in for the Unity engine's sound, animation, camera and UI, which are not on these machines
// and are not rebuilt: no renderer, no mixer. A sound played is printed on standard output.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A placeholder clip: just a name.</summary>
    public class AudioClip : Object { }

    public class AnimationClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (AudioListener.volume != 0f) Console.WriteLine("sound: " + clip.name);
        }
    }

    /// <summary>Remembers the clip playing.</summary>
    public class Animation : Behaviour
    {
        public string playing;
        public void Play(string animation) => playing = animation;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The camera on the active object tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>A plain perspective projection; z is the depth in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var r = transform.rotation;
            var p = new Quaternion(-r.x, -r.y, -r.z, r.w) * (position - transform.position);
            float focal = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            return new Vector3(Screen.width / 2f + p.x / p.z * focal, Screen.height / 2f + p.y / p.z * focal, p.z);
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>No renderer: a label draws nothing.</summary>
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour { }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }

    public class Button : Behaviour { }
}
