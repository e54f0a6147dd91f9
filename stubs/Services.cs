// Stand-in for the engine's device side (part of Unity, not rebuilt): saved values, the player log,
// the network, links, the games service, sound, animation and drawing. Nothing is reached or drawn;
// what the player would see is told to the host through Engine.Said.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        static void Set(string key, object value)
        {
            values[key] = value;
            if (file != null)
                File.WriteAllLines(file, values.Select(p => $"{p.Key}\t{(p.Value is int ? "int" : "float")}\t{Convert.ToString(p.Value, CultureInfo.InvariantCulture)}"));
        }

        // Starts from the values kept in the file, if any; with no file they live in memory only.
        internal static void Open(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (var row in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(r => r.Length == 3))
                values[row[0]] = row[1] == "int" ? int.Parse(row[2]) : float.Parse(row[2], CultureInfo.InvariantCulture);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.log?.WriteLine(message);
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        // Read from the machine's network interfaces; the host and tests may set it.
        public static NetworkReachability internetReachability = Machine();

        internal static NetworkReachability Machine() => NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        public static void OpenURL(string url) => Engine.Tell("opens " + url);
    }

    public static class Screen
    {
        public static int width = 1080, height = 1920;
    }

    public class LocalUser
    {
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }

    // The games service: sign-in succeeds, and each leaderboard keeps its best score.
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
        internal static readonly Dictionary<string, long> boards = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            boards[board] = Math.Max(score, boards.GetValueOrDefault(board));
            callback(true);
        }

        public static void ShowLeaderboardUI() =>
            Engine.Tell("leaderboard: " + string.Join(", ", boards.Select(b => b.Key + " " + b.Value)));
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        int from = -1;
        internal int plays;

        public bool isPlaying => from >= 0 && clip != null && (Engine.frame - from) * Engine.frameTime < clip.length;
        public void Play() { from = Engine.frame; plays++; }
        public void Stop() => from = -1;
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, bool> values = new Dictionary<string, bool>();
        public void SetTrigger(string name) => values[name] = true;
        public void SetBool(string name, bool value) => values[name] = value;
    }

    public class ParticleSystem : Component
    {
        internal int plays;
        public void Play() => plays++;
    }

    public class LineRenderer : Behaviour
    {
        internal readonly Vector3[] points = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => points[index] = position;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public static class ScreenCapture
    {
        // A blank texture of the screen's size: no renderer draws here.
        public static Texture2D CaptureScreenshotAsTexture() => new Texture2D(Screen.width, Screen.height);
    }
}
