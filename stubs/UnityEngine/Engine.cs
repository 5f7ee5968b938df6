// Stand-in for the rest of the Unity engine that the scripts call: time, input, settings kept in
// PlayerPrefs.txt, Resources read from JSON, math, attributes, art, renderers, camera, sound and
// animation. Devices print one line each instead of drawing or playing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1, deltaTime, fixedDeltaTime = 0.02f;
        public static int frameCount;
        public static float realtimeSinceStartup { get { return frameCount / 60f; } }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void OpenURL(string url) { Debug.Log("open " + url); }

        public static void Quit()
        {
            PlayerPrefs.Save();
            Host.quit = true;
            Debug.Log("quit");
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key) && !Host.heldBefore.Contains(key); }
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1])) : new Dictionary<string, int>();
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out int value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void DeleteAll() { Prefs.Clear(); }
        public static void Save() { File.WriteAllLines(file, Prefs.Select(kv => kv.Key + "\t" + kv.Value)); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>Reads Resources/path.json beside the program into a new instance of the type, once.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!loaded.TryGetValue(path, out Object asset))
            {
                string json = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                asset = File.Exists(json) ? (Object)JsonSerializer.Deserialize(File.ReadAllText(json), systemTypeInstance, new JsonSerializerOptions { IncludeFields = true }) : null;
                loaded[path] = asset;
            }
            return asset;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

        public static float LerpAngle(float a, float b, float t)
        {
            float delta = Repeat(b - a, 360);
            return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
        }

        public static int RoundToInt(float f) { return (int)Math.Round(f); }
        internal static float Repeat(float t, float length) { return t - MathF.Floor(t / length) * length; }
        internal static string Format(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        // Rotates around z, then x, then y, as Unity does.
        public static Quaternion Euler(float x, float y, float z)
        {
            float r = MathF.PI / 360, sx = MathF.Sin(x * r), cx = MathF.Cos(x * r), sy = MathF.Sin(y * r), cy = MathF.Cos(y * r), sz = MathF.Sin(z * r), cz = MathF.Cos(z * r);
            return new Quaternion { x = cy * sx * cz + sy * cx * sz, y = sy * cx * cz - cy * sx * sz, z = cy * cx * sz - sy * sx * cz, w = cy * cx * cz + sy * sx * sz };
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 t = new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x) * 2;
            return new Vector3(v.x + q.w * t.x + q.y * t.z - q.z * t.y, v.y + q.w * t.y + q.z * t.x - q.x * t.z, v.z + q.w * t.z + q.x * t.y - q.y * t.x);
        }
    }

    public class PropertyAttribute : Attribute { }
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : PropertyAttribute { }
    public class RequireComponentAttribute : Attribute { public RequireComponentAttribute(Type requiredComponent) { } }
    public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }

    public class Material : Object { }
    public class Mesh : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Collider : Component { }

    public class Renderer : Component
    {
        public Material material;
        internal override string Describe() { return material ? "material " + material.name : null; }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh;
        internal override string Describe() { return mesh ? "mesh " + mesh.name : null; }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return ((Camera[])FindObjectsOfType(typeof(Camera))).FirstOrDefault(c => c.CompareTag("MainCamera")); } }
        internal override string Describe() { return "position " + transform.position; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
        {
            Debug.Log("sound " + clip.name + " volume " + Mathf.Format(volume));
        }

        internal override string Describe() { return "volume " + Mathf.Format(volume); }
    }

    public class Animator : Behaviour
    {
        string state;
        public void Play(string stateName) { state = stateName; }
        internal override string Describe() { return state != null ? "state " + state : null; }
    }
}
