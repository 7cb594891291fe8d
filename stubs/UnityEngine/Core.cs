// Stand-in for the Unity engine, not the engine itself: the scene objects and components that the
// game's scripts use, with the engine's behaviour where the scripts rely on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>Clones the whole hierarchy into the loaded scene, as "name(Clone)".</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            foreach (Object clone in map.Values)
            {
                if (clone is Component && !(clone is Transform))
                {
                    Remap((Component)clone, map);
                }
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name);
            go.SetActive(original.activeSelf);
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = go;
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, map).transform.SetParent(go.transform, false);
            }
            return go;
        }

        // A field that pointed inside the original points at the clone's counterpart; events get
        // their own copy.
        static void Remap(Component clone, Dictionary<Object, Object> map)
        {
            for (Type t = clone.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (var field in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(clone);
                    if (value is Object && map.ContainsKey((Object)value))
                    {
                        field.SetValue(clone, map[(Object)value]);
                    }
                    else if (value is UnityEvent)
                    {
                        field.SetValue(clone, ((UnityEvent)value).Copy(map));
                    }
                }
            }
        }

        /// <summary>Takes effect at the end of the frame, or t seconds later.</summary>
        public static void Destroy(GameObject obj, float t = 0f)
        {
            Engine.doomed.Add(new KeyValuePair<GameObject, double>(obj, Engine.time + t));
        }

        public static void DestroyImmediate(GameObject obj)
        {
            // Here the object is only unhooked from its parent and the scene roots and stays
            // usable, unlike Unity, which destroys it at once.
            obj.transform.Detach();
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf { get; private set; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here; Unity also runs OnEnable or OnDisable on the object's
            // scripts.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            // Inactive children are searched too here, unlike Unity, whose GetComponentInChildren
            // without arguments skips inactive objects.
            T c = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (c == null)
                {
                    c = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return c;
        }

        public T GetComponentInParent<T>()
        {
            T c = GetComponent<T>();
            return c == null && transform.parent != null ? transform.parent.gameObject.GetComponentInParent<T>() : c;
        }

        /// <summary>The first active object of that name in the loaded scene, or null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.Scene().FirstOrDefault(go => go.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Detach();
            this.parent = parent;
            // A null parent throws here, unlike Unity, where it makes the object a scene root.
            parent.children.Add(this);
        }

        internal void Detach()
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            Engine.roots.Remove(gameObject);
            parent = null;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine now; a yielded WWW has its file already, so its wait is over at once.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The routine runs to its end at once here, unlike Unity, which stops at each yield
            // and resumes in a later frame.
            while (routine.MoveNext())
            {
            }
            return new Coroutine();
        }
    }

    public sealed class Coroutine
    {
    }
}
