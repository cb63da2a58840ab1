// A stand-in for the Unity engine, not the engine: time, input, randomness, logging, animation,
// sound, sprites and the other small types the game's scripts use.
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Tab
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        /// <summary>
        /// Gives a value from 0 up to but not including 1, unlike Unity's Random.value, which can
        /// also return 1.
        /// </summary>
        public static float value { get { return (float)random.NextDouble(); } }

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// The maximum is excluded.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Records that quitting was asked; the host decides what to do with it.
        /// </summary>
        public static bool quitRequested { get; internal set; }

        /// <summary>
        /// This stub only sets the flag; Unity closes the player application.
        /// </summary>
        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public struct AnimatorStateInfo
    {
        private string state;

        public float normalizedTime { get; private set; }

        internal AnimatorStateInfo(string state, float normalizedTime)
        {
            this.state = state;
            this.normalizedTime = normalizedTime;
        }

        public bool IsName(string name)
        {
            return state == name;
        }
    }

    /// <summary>
    /// Every state lasts one second; the frame loop advances the current one.
    /// </summary>
    public class Animator : Behaviour
    {
        private string state = "";
        private System.Collections.Generic.Dictionary<string, bool> parameters = new System.Collections.Generic.Dictionary<string, bool>();
        internal float normalizedTime;

        public void Play(string stateName)
        {
            state = stateName;
            normalizedTime = 0;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public bool GetBool(string name)
        {
            return parameters.TryGetValue(name, out bool value) && value;
        }

        /// <summary>
        /// The flag stays true until SetBool clears it. Unity resets a trigger once a transition
        /// consumes it.
        /// </summary>
        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(state, normalizedTime);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Sprite : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// One sprite per file in the folder Resources/path beside the program, named after the
        /// file, in name order.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string[] files = Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "Resources", path));
            System.Array.Sort(files, System.StringComparer.Ordinal);
            T[] assets = new T[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                assets[i] = new T { name = Path.GetFileNameWithoutExtension(files[i]) };
            }
            return assets;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; private set; }

        public Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public struct Vector3
    {
        public static Vector3 zero { get { return new Vector3(); } }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }
}
