// Stand-in for Unity's value types, assets and services that src/ calls (UnityEngine): vectors and
// colours, time, input, a file-backed PlayerPrefs, Resources read from files, audio that prints
// what it plays, and the console log. Unity itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color clear => new Color(0, 0, 0, 0);
        public static Color Lerp(Color x, Color y, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
        public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
    }

    public static class Mathf
    {
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Clamp01(float v) => Math.Clamp(v, 0f, 1f);
    }

    public static class Time
    {
        /// <summary>
        /// A fixed thirtieth of a second in this stub, unlike Unity, where deltaTime is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 30f;
    }

    public enum KeyCode { Space, UpArrow, Mouse0 }

    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        /// <summary>Host entry point: the key (or Mouse0) is down during the next frame.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed.Contains(KeyCode.Mouse0);
        public static bool GetKey(KeyCode key) => pressed.Contains(key);
        /// <summary>
        /// In this stub this is the same test as GetKey: it stays true while the key is in the
        /// pressed set, unlike Unity, where GetKeyDown is true only in the frame the key went down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Screen
    {
        /// <summary>
        /// Plain writable fields with fixed values in this stub, while Unity's Screen.width and
        /// Screen.height are read-only properties giving the real screen size.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    }

    /// <summary>Kept in PlayerPrefs.json in the current directory, written on every change.</summary>
    public static class PlayerPrefs
    {
        const string File_Name = "PlayerPrefs.json";
        internal static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(File_Name)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(File_Name))
            : new Dictionary<string, string>();

        public static int GetInt(string key) => Prefs.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0;
        public static string GetString(string key) => Prefs.TryGetValue(key, out var v) ? v : string.Empty;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }
        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
        static void Save() => File.WriteAllText(File_Name, JsonSerializer.Serialize(prefs));
    }

    /// <summary>Assets are the files under Resources/ beside the binaries, found by name without extension.</summary>
    public static class Resources
    {
        static IEnumerable<string> Files(string folder)
        {
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources", folder);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).OrderBy(f => f) : Enumerable.Empty<string>();
        }

        /// <summary>
        /// Each asset is a new, empty object that carries only the file's name, unlike Unity, which
        /// loads the file's contents.
        /// </summary>
        static T Asset<T>(string file) where T : Object, new() => new T { name = Path.GetFileNameWithoutExtension(file) };

        public static T Load<T>(string path) where T : Object, new()
        {
            var file = Files(Path.GetDirectoryName(path)).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
            return file == null ? null : Asset<T>(file);
        }

        public static T[] LoadAll<T>(string path) where T : Object, new() => Files(path).Select(Asset<T>).ToArray();
    }

    public class AudioClip : Object { }

    /// <summary>Prints the clip that Play or PlayOneShot starts, unless muted.</summary>
    public class AudioSource : Behaviour
    {
        float level = 1f;
        public bool mute;
        public AudioClip clip;
        public bool isPlaying;
        public float volume { get => level; set => level = Mathf.Clamp01(value); }

        public void Play()
        {
            isPlaying = clip != null;
            Sound(clip);
        }

        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => Sound(clip);
        /// <summary>
        /// This stub ignores volumeScale, unlike Unity, which scales the one-shot's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => Sound(clip);

        void Sound(AudioClip played)
        {
            if (played != null && !mute) Debug.Log("♪ " + played.name);
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class MultilineAttribute : Attribute
    {
        public MultilineAttribute(int lines) { }
    }

    public interface IExposedPropertyTable
    {
        Object GetReferenceValue(string id, out bool idValid);
    }

    public struct ExposedReference<T> where T : Object
    {
        public string exposedName;
        public T Resolve(IExposedPropertyTable resolver) => resolver.GetReferenceValue(exposedName, out _) as T;
    }
}
