// Stand-in for the Unity engine: its own side, which is not Unity API. The host runs frames
// through it, presses the mouse, registers and loads scenes; scripts get their messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        public const float Step = 0.02f;
        public static string PrefsFile = "PlayerPrefs.txt";
        public static int Scene = -1;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<Object> dying = new HashSet<Object>();
        internal static int? sceneToLoad;
        internal static Vector3 mouse;
        internal static bool pressed, released, held;
        static List<Coroutine> routines = new List<Coroutine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float time, fixedTime;

        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        public static void AddScene(int index, Action build)
        {
            scenes[index] = build;
        }

        public static void Load(int index)
        {
            Reset();
            Scene = index;
            scenes[index]();
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                Kill(go);
            routines.Clear();
            touching.Clear();
            dying.Clear();
            Time.timeScale = 1;
            time = fixedTime = 0;
            pressed = released = held = false;
            sceneToLoad = null;
        }

        // префаб живёт вне сцены, как ассет
        public static void Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
                Prefab(child.gameObject);
        }

        public static void Press(float x, float y)
        {
            mouse = new Vector3(x, y, 0);
            pressed = held = true;
        }

        public static void MoveMouse(float x, float y)
        {
            mouse = new Vector3(x, y, 0);
        }

        public static void Release()
        {
            released = true;
            held = false;
        }

        public static void Run(float seconds)
        {
            for (float t = Step / 2; t < seconds; t += Step)
                Frame();
        }

        public static void Frame()
        {
            StartNew();
            if (pressed)
                MouseDown();
            Time.deltaTime = Step;
            for (fixedTime += Step * Time.timeScale; fixedTime > Step / 2; fixedTime -= Step)
            {
                Send("FixedUpdate");
                Triggers();
            }
            Time.deltaTime = Step * Time.timeScale;
            Send("Update");
            time += Time.deltaTime;
            foreach (Coroutine c in routines.ToArray())
            {
                if (time >= c.wake - 1e-4f && routines.Remove(c))
                    Resume(c);
            }
            Sweep();
            pressed = released = false;
            if (sceneToLoad != null)
                Load(sceneToLoad.Value);
        }

        internal static void Resume(Coroutine c)
        {
            if (c.owner && Call(c.owner, () => c.routine.MoveNext()) is true)
            {
                c.wake = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
                routines.Add(c);
            }
        }

        internal static List<T> Live<T>()
        {
            var list = new List<T>();
            foreach (GameObject go in objects)
            {
                if (!go.destroyed && go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        if (c is T t)
                            list.Add(t);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Awake is deferred here to the first frame after an object appears, whereas Unity calls
        /// it as soon as the component is added or the object is instantiated; state that Awake
        /// sets up exists only after the next Frame.
        /// </summary>
        static void StartNew()
        {
            foreach (MonoBehaviour mb in Live<MonoBehaviour>())
            {
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    Tell(mb, "Awake");
                }
            }
            foreach (MonoBehaviour mb in Live<MonoBehaviour>())
            {
                if (mb.awoken && !mb.started && mb.enabled)
                {
                    mb.started = true;
                    if (Tell(mb, "Start") is IEnumerator routine)
                        mb.StartCoroutine(routine);
                }
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour mb in Live<MonoBehaviour>())
            {
                if (mb.started && mb.enabled)
                    Tell(mb, message);
            }
        }

        static void Tell(GameObject go, string message, params object[] args)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour)
                    Tell(c, message, args);
            }
        }

        static object Tell(Component c, string message, params object[] args)
        {
            var key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                methods[key] = m;
            }
            return m == null ? null : Call(c, () => m.Invoke(c, m.GetParameters().Length == 0 ? null : args));
        }

        // ошибка скрипта пишется в консоль, как в Unity, и игра идёт дальше
        static object Call(Component c, Func<object> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.Error.WriteLine(c.GetType().Name + ": " + inner.GetType().Name + ": " + inner.Message);
                return null;
            }
        }

        static void MouseDown()
        {
            Camera cam = Camera.main;
            if (cam && Physics.Raycast(cam.ScreenPointToRay(mouse), out RaycastHit hit, float.MaxValue, ~(1 << 2)))
                Tell(hit.collider.gameObject, "OnMouseDown");
        }

        static void Triggers()
        {
            List<Collider> cs = Live<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
            {
                for (int j = i + 1; j < cs.Count; j++)
                {
                    // Any overlapping pair on different objects with at least one trigger gets
                    // trigger messages here; Unity also requires a Rigidbody on one of the two,
                    // which this stub never checks.
                    if (cs[i].gameObject != cs[j].gameObject && (cs[i].isTrigger || cs[j].isTrigger) && cs[i].Overlaps(cs[j]))
                        now.Add((cs[i], cs[j]));
                }
            }
            foreach (var pair in now)
            {
                if (!touching.Contains(pair))
                    Touch(pair, "OnTriggerEnter");
            }
            foreach (var pair in touching)
            {
                if (!now.Contains(pair) && pair.Item1 && pair.Item2)
                    Touch(pair, "OnTriggerExit");
            }
            touching = now;
        }

        static void Touch((Collider, Collider) pair, string message)
        {
            Tell(pair.Item1.gameObject, message, pair.Item2);
            Tell(pair.Item2.gameObject, message, pair.Item1);
        }

        static void Sweep()
        {
            foreach (Object o in new List<Object>(dying))
            {
                if (o is GameObject go)
                    Kill(go);
                else if (o is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            dying.Clear();
            routines.RemoveAll(c => !c.owner);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray())
                Kill(child.gameObject);
            go.transform.SetParent(null);
            objects.Remove(go);
        }
    }
}
