// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): a plain scene graph with Unity's life cycle, run by Engine's clock.
// No graphics.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here: a component makes the cast give null and the
            // call throw, whereas Unity would clone the component's whole object.
            return (T)(Object)(original as GameObject).Clone(null);
        }

        // Immediate, as the stand-in's only frame is the host's step: OnDestroy runs at once and
        // the object's invokes and coroutines stop.
        public static void Destroy(Object obj)
        {
            // A component passed here throws, unlike Unity, which removes just that component.
            GameObject go = obj as GameObject;
            go.Kill();
            go.transform.parent = null;
        }
    }

    public class GameObject : Object
    {
        static int created;
        internal readonly int order = ++created;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            Engine.roots.Add(this);
        }

        // Rises with each object made, so the newest has the highest.
        public int GetInstanceID()
        {
            return order;
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only sets the flag; Unity would also call OnEnable or OnDisable on the components.
            active = value;
        }

        public T GetComponent<T>() where T : class
        {
            // The transform is not in components, so GetComponent<Transform>() returns null here,
            // unlike Unity.
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return c as T;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            return Attach((Component)Activator.CreateInstance(type));
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive) where T : class
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components)
            {
                if (c is T)
                {
                    found.Add(c as T);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            // Awake runs at once even on an inactive object, unlike Unity, which waits until the
            // object is active.
            Engine.Call(c, "Awake");
            return c;
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : ""));
            copy.active = active;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                copy.Attach(c.Copy());
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }

        internal void Kill()
        {
            destroyed = true;
            foreach (Component c in components)
            {
                Engine.Call(c, "OnDestroy");
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Kill();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null)
                {
                    _parent.children.Remove(this);
                }
                else
                {
                    Engine.roots.Remove(gameObject);
                }
                _parent = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                else if (!gameObject.destroyed)
                {
                    Engine.roots.Add(gameObject);
                }
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // "a/b" walks down by names, through inactive children too; null when a step is missing.
        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string step in path.Split('/'))
            {
                cur = cur.children.Find(c => c.gameObject.name == step);
                if (cur == null)
                {
                    return null;
                }
            }
            return cur;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Calls the method of that name, at any visibility, after delay seconds of the clock.
        public void Invoke(string methodName, float delay)
        {
            Engine.Schedule(gameObject, delay, () => Engine.Call(this, methodName));
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(gameObject, routine);
        }
    }
}
