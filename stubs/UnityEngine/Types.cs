// Stand-in of the Unity engine (not Unity's code): values, assets, components and static services,
// with only the members the scripts, the example and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    /// <summary>A named placeholder: no art is shipped.</summary>
    public class Sprite : Object { }

    /// <summary>A named placeholder: no sound is shipped.</summary>
    public class AudioClip : Object { }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public bool enabled = true;
    }

    /// <summary>Plays no frames: a started clip is printed, once while it stays the current clip.</summary>
    public class Animation : Behaviour
    {
        string clip;

        public void Play(string animation)
        {
            if (animation == clip) return;
            clip = animation;
            Engine.Say($"clip: {gameObject.name} {animation}");
        }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Engine.Say($"sound: {clip?.name}");
    }

    public class Collider2D : Behaviour { }

    /// <summary>Its box is centred on the object's position and as large as its localScale.</summary>
    public class BoxCollider2D : Collider2D { }

    /// <summary>Screen units are world units.</summary>
    public class Camera : Behaviour
    {
        public static Camera main;
        public Camera() { main = this; }
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.levelToLoad = name;
    }

    /// <summary>Kept in memory for as long as the process lives.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static string GetString(string key) => values.TryGetValue(key, out var v) ? v : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
