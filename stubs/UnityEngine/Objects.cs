// Stand-in for the Unity engine: objects, components and scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj) => Engine.doomed.Add(obj);

        // en kopi med kopier af originalens komponenter: kun de offentlige felter kopieres
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { layer = original.layer };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in original.components)
            {
                var made = copy.Add((Component)System.Activator.CreateInstance(c.GetType()));
                // Copied fields keep pointing at the original's objects and components, and child
                // objects are not cloned; Unity clones the hierarchy and remaps references inside
                // it.
                foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    f.SetValue(made, f.GetValue(c));
            }
            return copy;
        }

        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() =>
            Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Children are searched whether active or not; Unity's default skips inactive children.
        /// </summary>
        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        internal void Kill()
        {
            destroyed = transform.destroyed = true;
            foreach (var c in components) c.destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// The child is only added to a list, not removed from an old parent, and its position does
        /// not follow the parent, unlike Unity.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }
}
