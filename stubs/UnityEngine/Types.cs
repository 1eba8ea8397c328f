// Stand-in for the rest of UnityEngine that the game calls (values, assets, audio, Debug,
// Application, JsonUtility): Unity is not here. Audio is not heard: what plays is recorded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return $"({x:F1}, {y:F1}, {z:F1})";
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }
    }

    public class AudioSource : Behaviour
    {
        // Stand-in only: the name of every clip that started, in order.
        public static readonly List<string> Played = new List<string>();

        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public float volume { get; set; } = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Played.Add(clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Played.Add(clip.name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    // The setters are the stand-in's own: the host sets the device's state with them.
    public static class Application
    {
        // Stand-in only: every URL that was opened, in order.
        public static readonly List<string> OpenedURLs = new List<string>();

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        public static string persistentDataPath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in");

        public static void OpenURL(string url)
        {
            OpenedURLs.Add(url);
        }
    }

    // Public fields only, as Unity's serializer writes them.
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }
}
