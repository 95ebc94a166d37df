// Stand-in for the Unity engine: time, input, sound without a device, saved prefs and scenes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public enum KeyCode
    {
        Mouse0
    }

    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return FrameLoop.mouse; }
        }

        /// <summary>
        /// In this stub only button 0 is ever reported, read from FrameLoop, whereas Unity also
        /// reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && FrameLoop.pressed;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && FrameLoop.released;
        }

        public static bool GetKey(KeyCode key)
        {
            return key == KeyCode.Mouse0 && FrameLoop.held;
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

    public class Sprite : Object
    {
        public Vector2 size = new Vector2(100, 100);
    }

    public class AudioClip : Object
    {
    }

    // звукового устройства нет: ничего не звучит
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;

        /// <summary>
        /// Play and PlayClipAtPoint do nothing in this stub, whereas Unity plays the clip.
        /// </summary>
        public void Play()
        {
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1)
        {
        }
    }

    public class Canvas : Behaviour
    {
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loaded;

        static Dictionary<string, string> Values()
        {
            if (loaded != FrameLoop.PrefsFile)
            {
                loaded = FrameLoop.PrefsFile;
                values = new Dictionary<string, string>();
                if (File.Exists(loaded))
                {
                    foreach (string line in File.ReadAllLines(loaded))
                        values[line.Split('=')[0]] = line.Substring(line.IndexOf('=') + 1);
                }
            }
            return values;
        }

        public static string GetString(string key)
        {
            return Values().TryGetValue(key, out string v) ? v : "";
        }

        public static void SetString(string key, string value)
        {
            Values()[key] = value;
            var lines = new List<string>();
            foreach (var pair in values)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(loaded, lines);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            FrameLoop.sceneToLoad = sceneBuildIndex;
        }
    }
}
