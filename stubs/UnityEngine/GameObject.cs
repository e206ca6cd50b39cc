// Stand-in for the Unity engine (GameObject and the messages it sends its scripts).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        bool activeField = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain GameObject a
            // Transform.
            components.Add(new RectTransform { gameObject = this });
            live.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public GameObject gameObject => this;

        public bool activeSelf => activeField;

        public bool activeInHierarchy => !destroyed && activeField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeField == value) return;
            activeField = value;
            Refresh();
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            component.Refresh();
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject go in child.gameObject.Tree())
                    yield return go;
        }

        // Sends Awake, OnEnable and OnDisable to the scripts whose active state changed.
        internal void Refresh()
        {
            foreach (GameObject go in Tree())
                foreach (Component c in go.components.ToArray())
                    c.Refresh();
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b && b.enabledCalled) { b.enabledCalled = false; b.Send("OnDisable"); }
            c.Send("OnDestroy");
            c.destroyed = true;
            components.Remove(c);
        }

        /// <summary>
        /// Takes effect at once here; Unity destroys at the end of the current frame.
        /// </summary>
        internal void DestroyTree()
        {
            foreach (GameObject go in Tree().ToArray())
            {
                foreach (Component c in go.components.ToArray())
                    if (!(c is Transform)) go.RemoveComponent(c);
                go.transform.destroyed = go.destroyed = true;
                live.Remove(go);
            }
            transform.parentField?.children.Remove(transform);
        }

        internal GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { activeField = activeField };
            map[this] = copy;
            Transform from = transform, to = copy.transform;
            map[from] = to;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            ((RectTransform)to).sizeDelta = ((RectTransform)from).sizeDelta;
            if (parent != null) { to.parentField = parent; parent.children.Add(to); }
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                cc.name = c.name;
                if (cc is Behaviour b) b.enabledField = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in from.children) child.gameObject.CopyTree(to, map);
            return copy;
        }
    }

    public class Component : Object
    {
        GameObject owner;

        public GameObject gameObject
        {
            get => owner;
            internal set { owner = value; name = value.name; }
        }

        public Transform transform => owner.transform;

        public T GetComponent<T>() => owner.GetComponent<T>();

        internal virtual void Refresh()
        {
        }

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // Calls a message such as Awake or Update by reflection, private ones too, as Unity does.
        internal void Send(string message)
        {
            Type type = GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            method?.Invoke(this, null);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        internal bool awoken;
        internal bool enabledCalled;
        internal bool started;

        public bool enabled
        {
            get => enabledField;
            set { enabledField = value; Refresh(); }
        }

        public bool isActiveAndEnabled => enabledField && !destroyed && gameObject.activeInHierarchy;

        internal override void Refresh()
        {
            if (destroyed) return;
            bool active = gameObject.activeInHierarchy;
            if (active && !awoken) { awoken = true; Send("Awake"); }
            bool run = active && enabledField;
            if (run != enabledCalled)
            {
                enabledCalled = run;
                Send(run ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
    }
}
