// Stand-in for the Unity engine: time, input, logging, camera, renderers, sound and UI, only the
// members the project calls. Nothing is drawn and no sound is heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    // The host sets the axes and presses the buttons; a press lasts one frame.
    public static class Input
    {
        static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> pressed = new HashSet<string>();
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void PressButton(string buttonName) => pressed.Add(buttonName);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Editor drawing: nothing to do here.
    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    // Orthographic: orthographicSize is half the view's height in world units.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1920, pixelHeight = 1080;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var d = (position - transform.position) * (pixelHeight / (2 * orthographicSize));
            return new Vector3(d.x + pixelWidth / 2f, d.y + pixelHeight / 2f, position.z - transform.position.z);
        }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
