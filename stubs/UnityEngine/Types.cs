// Stand-in for the rest of the Unity engine API that the game's scripts call: plain holders for
// maths, media and physics, in-memory PlayerPrefs, logging, and the Social API.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static float Distance(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z).magnitude;

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// The angles are kept as given, so -90 stays -90; Unity's eulerAngles come back in 0 to
        /// 360.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color yellow => new Color(1f, 0.92156863f, 0.015686275f);
        public static Color red => new Color(1f, 0f, 0f);
        public static Color green => new Color(0f, 1f, 0f);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static float Floor(float f) => (float)Math.Floor(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static float Abs(float f) => Math.Abs(f);
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Screen
    {
        /// <summary>
        /// This does nothing here, while Unity changes the screen resolution.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class QualitySettings
    {
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
    }

    public class Camera : Component
    {
        public float aspect;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => Array.Find(FindObjectsOfType<Camera>(), c => c.tag == "MainCamera");
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1f;
    }

    public class AudioClip : Object { }

    /// <summary>There is no sound device: a clip is written out by name and is over at once.</summary>
    public class AudioSource : Component
    {
        public float volume = 1f;
        public bool mute;

        public bool isPlaying => false;

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip.name);

        public void Stop() { }
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// The texture, rect and pivot are ignored here; Unity builds the sprite from that region
        /// of the texture.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = "Sprite" };
    }

    /// <summary>There is no network: a request is done at once and loads nothing.</summary>
    public class WWW
    {
        public readonly string url;

        public WWW(string url) => this.url = url;

        public void LoadImageIntoTexture(Texture2D texture) { }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component { }

    public class MeshRenderer : Component { }

    public class Collision
    {
        public Collision(GameObject gameObject) => this.gameObject = gameObject;

        public GameObject gameObject { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    /// <summary>Kept in memory; a missing key, or one of another type, reads 0, 0 or "".</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values last only while the process runs; Unity saves them between runs.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => prefs.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// This gives the entry assembly's version as major.minor, or null without one; Unity
        /// returns the version set for the built app.
        /// </summary>
        public static string version => Assembly.GetEntryAssembly()?.GetName().Version?.ToString(2);

        /// <summary>Writes the address instead of opening it.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

        /// <summary>
        /// This only raises quitting, which ends Host's read loop; Unity closes the application.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    /// <summary>Calls go to the active platform; before one is activated, to a local user who is not signed in.</summary>
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();

        public static ILocalUser localUser => Active.localUser;

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) =>
            Active.ReportProgress(achievementID, progress, callback);

        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();

        class Local : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser => this;
            public string userName => "";
            public bool authenticated => false;
            public void Authenticate(Action<bool> callback) => callback(false);
            public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
            public void ShowAchievementsUI() { }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
    }
}
