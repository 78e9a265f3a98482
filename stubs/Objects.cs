// Stand-in for the game engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that src/ calls, plus AddComponent for the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // An object counts as false when it is null or destroyed.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        // Takes effect at the end of the frame.
        public static void Destroy(Object o) => Engine.Later(() => Engine.Remove(o));

        // Keeps the object through single scene loads.
        public static void DontDestroyOnLoad(Object o)
        {
            Keep(o as GameObject ?? (o as Component)?.gameObject);
        }

        static void Keep(GameObject go)
        {
            go.scene = null;
            foreach (var c in go.transform.children) Keep(c.gameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool activeSelf = true;
        internal LoadedScene scene;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            scene = Engine.building ?? Engine.active;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour mb && !Engine.IsBuilding(scene) && activeInHierarchy) Engine.Awake(mb);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            // Unlike Unity, which keeps the world position when the parent changes, this keeps
            // localPosition, so the object moves with its new parent.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // A child's position follows its parent.
        public Vector3 position
        {
            // Parent rotation and scale are ignored, unlike Unity: a parent with localScale.x of
            // -1 does not mirror its children.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// Unity also accepts slash-separated paths; here only a direct child with this exact name
        /// matches.
        /// </summary>
        public Transform Find(string childName) => children.Find(c => c.gameObject.name == childName);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
