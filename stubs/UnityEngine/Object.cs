// Stand-in for the Unity engine, not Unity's code: objects, components and scripts, with only the
// members this game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// A component's name here is its own field, null unless set. In Unity a component's name
        /// is its GameObject's name.
        /// </summary>
        public string name;
        internal bool _destroyed;

        // Destroyed objects compare equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a._destroyed, bGone = (object)b == null || b._destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => this == other as Object;

        public override int GetHashCode() => base.GetHashCode();

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host._objects.SelectMany(g => g._components.Prepend<Object>(g)).OfType<T>().ToArray();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            foreach (Component component in original._components.Skip(1))
            {
                copy.Add(component.Copy());
            }
            copy.transform.position = position;
            Host.Awaken();
            return copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Host._doomed.Add((GameObject)obj);

        /// <summary>
        /// Takes only a GameObject here, and a component throws an InvalidCastException at the
        /// cast. Unity also accepts a component and keeps its whole GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target)._kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> _components = new List<Component>();
        internal bool _kept;

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            Host._objects.Add(this);
        }

        public Transform transform => (Transform)_components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Add(component);
            Host.Awaken();
            return component;
        }

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();

        internal void Add(Component component)
        {
            component.gameObject = this;
            _components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Host._unawakened.Add(behaviour);
            }
        }

        internal void Send(string message, params object[] args)
        {
            _components.OfType<MonoBehaviour>().ToList().ForEach(behaviour => behaviour.Send(message, args));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// Copies fields shallowly, so an array field such as LineRenderer's positions is shared
        /// with the original, whereas Unity's Instantiate copies serialized arrays.
        /// </summary>
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Calls the script's method of that name, private ones included, as Unity sends a message.
        internal void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
