// Stand-in for the Unity engine: only what the game's scripts call, done in the plainest way.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Missing(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !Missing(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || Missing(a) && Missing(b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object o)
        {
            return o == null ? Missing(this) : o is Object other && this == other;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public static void Destroy(Object obj)
        {
            FrameLoop.dying.Add(obj);
        }

        // копия всей иерархии; ссылки внутрь неё указывают на копии
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            foreach (Object o in map.Values)
            {
                if (o is Component c && !(o is Transform))
                    Remap(c, map);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name.Replace("(Clone)", "") + "(Clone)");
            go.tag = original.tag;
            go.layer = original.layer;
            go.activeSelf = original.activeSelf;
            go.transform.SetParent(parent);
            go.transform.position = original.transform.position;
            go.transform.rotation = original.transform.rotation;
            go.transform.localScale = original.transform.localScale;
            ((RectTransform)go.transform).sizeDelta = ((RectTransform)original.transform).sizeDelta;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform)
                    continue;
                bool engine = c.GetType().Assembly == typeof(Object).Assembly;
                var n = engine ? (Component)c.MemberwiseClone() : (Component)Activator.CreateInstance(c.GetType());
                if (!engine)
                {
                    // Script components get only their public fields copied, with arrays cloned
                    // shallowly. Unity also copies private fields marked SerializeField.
                    foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        f.SetValue(n, f.GetValue(c) is Array a ? a.Clone() : f.GetValue(c));
                }
                // The flags are cleared and Instantiate calls no Awake itself, whereas Unity runs
                // Awake on an active copy before Instantiate returns.
                n.awoken = n.started = false;
                go.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, go.transform, map);
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o && map.ContainsKey(o))
                        f.SetValue(c, map[o]);
                    if (v is Object[] arr)
                    {
                        for (int i = 0; i < arr.Length; i++)
                        {
                            if (!ReferenceEquals(arr[i], null) && map.ContainsKey(arr[i]))
                                arr[i] = map[arr[i]];
                        }
                    }
                }
            }
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform in this stub, whereas in Unity only UI objects
            // have one.
            Attach(new RectTransform());
            FrameLoop.objects.Add(this);
        }

        public bool active
        {
            get { return activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                    return t;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            if (c is Transform t)
                transform = t;
            components.Add(c);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public bool CompareTag(string value)
        {
            return gameObject.CompareTag(value);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wake;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            FrameLoop.Resume(c);
            return c;
        }
    }

    public class Transform : Component
    {
        Vector3 pos;
        /// <summary>
        /// rotation and localScale are plain fields, so turning or scaling a parent neither turns
        /// nor moves its children here, unlike in Unity.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        public Transform parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return pos; }
            set
            {
                Vector3 shift = value - pos;
                pos = value;
                foreach (Transform child in children)
                    child.position += shift;
            }
        }

        public void SetParent(Transform value)
        {
            if (parent != null)
                parent.children.Remove(this);
            parent = value;
            if (value != null)
                value.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 point)
        {
            rotation = Quaternion.LookRotation(point - pos);
        }

        public void Rotate(float x, float y, float z)
        {
            rotation = rotation * Quaternion.Euler(x, y, z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition, sizeDelta;
    }
}
