// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, the transform
// hierarchy and behaviours, as the game's scripts use them. A plain replacement written from the
// scripts' calls, not Unity's code; EngineHost.cs runs their messages frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; } = "";
        internal bool destroyed;

        /// <summary>Like Unity: a destroyed object's members throw MissingReferenceException.</summary>
        internal void Check()
        {
            if (destroyed)
                throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
        }

        /// <summary>The object goes at the end of the frame.</summary>
        public static void Destroy(Object obj) { EngineHost.QueueDestroy(obj); }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            GameObject clone = source.Clone(null);
            if (original is GameObject) return (T)(object)clone;
            return (T)(object)clone.components[source.components.IndexOf((Component)(object)original)];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Instantiate(original);
            Transform t = clone is GameObject g ? g.transform : ((Component)(object)clone).transform;
            t.position = position;
            t.rotation = rotation;
            return clone;
        }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform tr;
        internal readonly bool isPrefab;

        /// <summary>A new object belongs to the loaded scene.</summary>
        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            isPrefab = prefab;
            tr = new Transform();
            Attach(tr);
            if (!prefab) EngineHost.objects.Add(this);
        }

        public Transform transform { get { Check(); return tr; } }
        public GameObject gameObject { get { Check(); return this; } }

        public T AddComponent<T>() where T : Component, new()
        {
            Check();
            T c = new T();
            if (c is Transform t) ReplaceTransform(t);
            else Attach(c);
            if (c is MonoBehaviour m && !isPrefab) EngineHost.Awake(m);
            return c;
        }

        void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        // A UI object's RectTransform takes the place of its Transform, as in Unity.
        void ReplaceTransform(Transform t)
        {
            t.go = this;
            t.localPos = tr.localPos;
            if (tr.parentTr != null) tr.parentTr.children[tr.parentTr.children.IndexOf(tr)] = t;
            t.parentTr = tr.parentTr;
            t.children.AddRange(tr.children);
            foreach (Transform child in t.children) child.parentTr = t;
            components[components.IndexOf(tr)] = t;
            tr = t;
        }

        public T GetComponent<T>() where T : class
        {
            Check();
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : class
        {
            Check();
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < tr.children.Count; i++)
                found = tr.children[i].go.GetComponentInChildren<T>();
            return found;
        }

        public T GetComponentInParent<T>() where T : class
        {
            T found = GetComponent<T>();
            return found ?? tr.parentTr?.go.GetComponentInParent<T>();
        }

        /// <summary>The first object of the scene with this name, or null.</summary>
        public static GameObject Find(string name)
        {
            // Only exact names match here; Unity's Find also reads a "/" path through the
            // hierarchy and skips inactive objects.
            return EngineHost.objects.FirstOrDefault(o => !o.destroyed && o.name == name);
        }

        /// <summary>A copy in the scene, named "name(Clone)", with copies of its components and children.</summary>
        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(name + "(Clone)", false);
            copy.components.Clear();
            foreach (Component c in components) c.CloneFor(copy);
            copy.tr = (Transform)copy.components[components.IndexOf(tr)];
            copy.tr.parentTr = parent;
            if (parent == null) copy.tr.localPos = tr.position;
            else parent.children.Add(copy.tr);
            foreach (Transform child in tr.children) child.go.Clone(copy.tr).name = child.go.name;
            foreach (MonoBehaviour m in copy.components.OfType<MonoBehaviour>()) EngineHost.Awake(m);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { Check(); return go; } }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() where T : class { return gameObject.GetComponentInParent<T>(); }

        internal virtual Component CloneFor(GameObject owner)
        {
            // A shallow copy: unlike Unity's Instantiate, references to objects inside the copied
            // hierarchy still point at the original, and non-serialized fields are copied too.
            Component c = (Component)MemberwiseClone();
            c.go = owner;
            owner.components.Add(c);
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour m = (MonoBehaviour)base.CloneFor(owner);
            m.awoken = m.started = false;
            return m;
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }
    }

    public class Transform : Component
    {
        internal Transform parentTr;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        Vector3 scale = Vector3.one;
        Quaternion rot = Quaternion.identity;

        internal override Component CloneFor(GameObject owner)
        {
            Transform t = (Transform)base.CloneFor(owner);
            t.children = new List<Transform>();
            return t;
        }

        /// <summary>World position: a child follows its parent.</summary>
        public Vector3 position
        {
            // Only the parent's offset is added; unlike Unity, the parent's rotation and scale do
            // not move a child.
            get { Check(); return parentTr == null ? localPos : parentTr.position + localPos; }
            set { Check(); localPos = parentTr == null ? value : value - parentTr.position; }
        }

        public Vector3 localPosition { get { Check(); return localPos; } set { Check(); localPos = value; } }
        public Vector3 localScale { get { Check(); return scale; } set { Check(); scale = value; } }
        /// <summary>
        /// Rotation is stored per transform and ignores the parent; in Unity this property is the
        /// world rotation.
        /// </summary>
        public Quaternion rotation { get { Check(); return rot; } set { Check(); rot = value; } }

        /// <summary>Keeps the world position, as Unity does by default.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTr?.children.Remove(this);
            parentTr = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition { get; set; }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }
}
