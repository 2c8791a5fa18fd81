// A stand-in for the Unity engine: objects, components and the scene graph, only as src/ uses them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool dead;

        internal virtual bool Dead => dead;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.Dead, bNull = (object)b == null || b.Dead;
            return aNull || bNull ? aNull && bNull : (object)a == b;
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>
        /// The rotation argument is ignored here; Unity applies it to the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Engine.building = true;
            // Only a GameObject can be copied; Unity also accepts a component and then clones its
            // whole object, returning the copied component.
            var copy = Copy((GameObject)original);
            Engine.building = false;
            copy.transform.position = position;
            copy.Enter();
            foreach (var script in copy.GetComponentsInChildren<MonoBehaviour>()) Engine.Call(script, "Awake");
            return copy;
        }

        static GameObject Copy(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.localPosition = original.transform.localPosition;
            foreach (var component in original.components.Where(c => !(c is Transform))) copy.Attach(component.Clone());
            foreach (var child in original.transform.children) Copy(child.gameObject).transform.SetParent(copy.transform);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.destroying.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!Engine.building) Engine.objects.Add(this);
        }

        internal bool Live => Engine.objects.Contains(this);

        internal void Enter()
        {
            Engine.objects.Add(this);
            foreach (var child in transform.children) child.gameObject.Enter();
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            if (Live && component is MonoBehaviour) Engine.Call(component, "Awake");
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public T GetComponentInParent<T>() where T : Component =>
            GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        public T[] GetComponentsInChildren<T>() where T : Component =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal override bool Dead => dead || gameObject.dead;

        internal virtual Component Clone()
        {
            // Fields are copied as they stand, so references to other components or objects still
            // point into the original, whereas Unity's Instantiate redirects references inside the
            // copied hierarchy to the copies.
            var copy = (Component)MemberwiseClone();
            copy.dead = false;
            return copy;
        }

        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Console.Error.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 eulerAngles;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // World position is the parent's plus the local offset only; Unity also applies the
            // parent's rotation and scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                SetParent(value);
                position = world;
            }
        }

        internal void SetParent(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }
}
