// Stand-in for the Unity engine, not the engine: objects, components and transforms, written from
// what src/ and the example call. Positions are world positions; a parent only makes a hierarchy.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj) => Host.Destroy((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.world.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        // Copies each component field for field; fields that point at the original or one of its
        // components are pointed at the copy. Anything else, a material say, stays shared.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)", true) { tag = original.tag };
            var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) {
                [original] = copy, [original.transform] = copy.transform };
            foreach (Component part in original.components.Skip(1))
            {
                copies[part] = part.MemberwiseClone();
                copy.components.Add((Component)copies[part]);
            }
            foreach (Component part in copy.components.Skip(1))
                for (System.Type type = part.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(part) is object value && copies.TryGetValue(value, out object mapped))
                            field.SetValue(part, mapped);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Send(copy, "Awake");
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, kept;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => destroyed ? throw new System.InvalidOperationException($"{name} is destroyed but still used.") : this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // Made while a scene's builder runs it is in that scene; made at any other time it is an
        // asset, such as a prefab: never called, never found.
        public GameObject(string name) : this(name, Host.building) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene) Host.world.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T { gameObject = this };
            components.Add(part);
            return part;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (GameObject child in Host.world.Where(g => g.transform.parent == transform))
                if (found == null) found = child.GetComponentInChildren<T>();
            return found;
        }

        public static GameObject Find(string name) => Host.world.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Host.world.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        public Transform parent;
    }
}
