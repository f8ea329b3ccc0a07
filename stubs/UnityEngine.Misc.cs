// Stand-in for the rest of the game engine (namespaces UnityEngine, UnityEngine.Events,
// UnityEngine.SceneManagement): saved values in memory (for the start, also in a file), input
// with nothing pressed, the log on standard output, the application (scene loads, URLs printed),
// renderers, audio sources that only keep their clip, an animator that keeps the state last
// played, and the GUI label of the log viewer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        // Where the values outlive the program, as on a device; null keeps them in memory only.
        static string file;

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            ints.Clear();
            Save();
        }

        /// <summary>
        /// Reads the values the file holds, one key=value a line, and writes each change back to it.
        /// </summary>
        public static void KeepIn(string path)
        {
            file = path;
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int equals = line.LastIndexOf('=');
                    ints[line.Substring(0, equals)] = int.Parse(line.Substring(equals + 1));
                }
            }
        }

        static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, ints.Select(pair => pair.Key + "=" + pair.Value));
            }
        }
    }

    public enum KeyCode
    {
        Space,
        P
    }

    // No keyboard: nothing is ever pressed.
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return false;
        }

        public static float GetAxisRaw(string axisName)
        {
            return 0f;
        }
    }

    public static class Debug
    {
        internal static Action<string> logged;

        public static void Log(object message)
        {
            Write(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Write("Error: " + message);
        }

        // Pauses the editor; there is none.
        public static void Break()
        {
        }

        static void Write(string text)
        {
            Console.WriteLine(text);
            logged?.Invoke(text);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }

        public static string identifier
        {
            get { return "com.example.platformer"; }
        }

        public static void LoadLevel(string name)
        {
            Engine.LoadLevel(name);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public bool flipX;
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = clip != null;
        }
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
        }

        public static int StringToHash(string name)
        {
            return name.GetHashCode();
        }

        public void SetFloat(int id, float value)
        {
            floats[id] = value;
        }

        public float GetFloat(int id)
        {
            return floats.TryGetValue(id, out float value) ? value : 0f;
        }
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public static class GUI
    {
        // There is no screen: each OnGUI pass leaves here the labels it drew.
        public static readonly List<string> labels = new List<string>();

        public static void Label(Rect position, string text)
        {
            labels.Add(text);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.SceneName, buildIndex = Engine.SceneIndex };
        }
    }
}
