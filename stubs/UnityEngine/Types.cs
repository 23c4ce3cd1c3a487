// Stand-in for the Unity engine (not the real engine): value types, GUI, input, time, settings,
// scene loading, resources and audio, as far as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", x, y); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        // As Unity: equal when closer than 1e-5.
        public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 9.99999944E-11f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && x == v.x && y == v.y && z == v.z; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        static Quaternion Axis(float degrees, float ax, float ay, float az)
        {
            double h = degrees * Math.PI / 360;
            float s = (float)Math.Sin(h);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
        }

        // Unity's order: z, then x, then y.
        internal static Quaternion Euler(float x, float y, float z) { return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1); }
        internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
        // Unity keeps rotations unit length; without this, rounding grows with each Rotate (a card flipped many times skews).
        internal static Quaternion Normalize(Quaternion q)
        {
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
    }

    /// <summary>Only translation and scale are kept: the scripts scale their GUI with it.</summary>
    public struct Matrix4x4
    {
        internal Vector3 t, s;
        internal static Matrix4x4 identity { get { return new Matrix4x4 { s = new Vector3(1, 1, 1) }; } }
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { t = pos, s = s }; }
        internal Rect Apply(Rect r) { return new Rect(r.x * s.x + t.x, r.y * s.y + t.y, r.width * s.x, r.height * s.y); }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Ceil(float f) { return (float)Math.Ceiling(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
    }

    public static class Random
    {
        /// <summary>From min up to, not including, max (the start program and tests seed it).</summary>
        public static int Range(int min, int max) { return max <= min ? min : Engine.Random.Next(min, max); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get { return Engine.ScreenWidth; } }
        public static int height { get { return Engine.ScreenHeight; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mouse; } }
        /// <summary>
        /// Only the left button (0) is simulated. Buttons 1 and 2 always report false here, unlike
        /// Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Engine.held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.up; }
    }

    public class GUIStyle
    {
        public string name = "";
    }

    public class GUISkin : Object { }

    public static class GUI
    {
        static Matrix4x4 current = Matrix4x4.identity;
        /// <summary>
        /// The colour is ignored and there is no getter, so GUI.color neither tints nor can be
        /// read, unlike Unity.
        /// </summary>
        public static Color color { set { } }
        public static Matrix4x4 matrix { set { current = value; } }

        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect r = current.Apply(position);
            // Nothing is drawn: the button is only recorded, named by its style's name when that
            // is set and by its text otherwise.
            Engine.Record("button", style != null && style.name != "" ? style.name : text, r);
            return Engine.Released(r);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Engine.Record("texture", image == null ? "(none)" : image.name, current.Apply(position));
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Engine.Record("label", text, current.Apply(position));
        }
    }

    public class Texture : Object
    {
        internal int w = 64, h = 64;
        public virtual int width { get { return w; } }
        public virtual int height { get { return h; } }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { w = width; h = height; }
    }

    public class WebCamTexture : Texture { }

    public class AudioClip : Object { }

    /// <summary>No sound device here: it keeps its state and makes no sound.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1;
        /// <summary>
        /// isPlaying stays true until Stop, because no clip ever ends here; Unity clears it when
        /// the clip finishes.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        /// <summary>
        /// The delay is ignored and play starts at once, whereas Unity waits the given number of
        /// samples.
        /// </summary>
        public void Play(ulong delay) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Engine.LastClipAtPoint = clip; }
    }

    /// <summary>Settings kept in a plain text file (SOLITAIRE_PREFS, else playerprefs.txt here), a line a key.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("SOLITAIRE_PREFS") ?? "playerprefs.txt"; }
        }

        internal static void Reload() { values = null; }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int eq = line.IndexOf('=');
                            if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
                        }
                }
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            // Each set rewrites the whole file at once, where Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static int GetInt(string key) { return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0; }
        public static float GetFloat(string key) { return Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0; }
        public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value); }
    }

    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer, whatever the host, unlike Unity, which reports the platform it runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static int loadedLevel { get { return Engine.LoadedLevel; } }
        public static string loadedLevelName { get { return Engine.SceneName(Engine.LoadedLevel); } }
        public static void LoadLevel(int index) { Engine.RequestLoad(index, null); }
        public static void LoadLevel(string name) { Engine.RequestLoad(Engine.SceneIndex(name), null); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.RequestLoad(Engine.SceneIndex(name), op);
            return op;
        }

        /// <summary>
        /// Only raises a flag, which stops Engine.RunSeconds; no process ends, unlike a Unity
        /// player.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    /// <summary>The art and sounds are not in the project: a blank placeholder named after the path.</summary>
    public static class Resources
    {
        /// <summary>
        /// Never returns null: any path gives a placeholder, where Unity returns null for a path
        /// with no asset.
        /// </summary>
        public static Object Load(string path)
        {
            if (path.StartsWith("Audio/")) return new AudioClip { name = path };
            if (path.StartsWith("Prefab/"))
            {
                GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                Engine.MakeAsset(prefab);
                return prefab;
            }
            return new Texture2D(64, 64) { name = path };
        }

        /// <summary>
        /// Returns an operation that is already done, and UnloadAsset below does nothing.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
        public static void UnloadAsset(Object assetToUnload) { }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed string, not the device's model as in Unity.
        /// </summary>
        public static string deviceModel { get { return "stand-in"; } }
    }

    public enum iPhoneMovieControlMode { Hidden }

    /// <summary>No video device: it keeps the last movie asked for.</summary>
    public static class iPhoneUtils
    {
        public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode controlMode) { Engine.LastMovie = path; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }
}
