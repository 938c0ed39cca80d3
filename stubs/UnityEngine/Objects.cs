// Stand-in for the Unity engine's objects, components and behaviours: not the engine, only what the
// Pickups module, its example and its tests call, with the engine's order of Awake, OnEnable, OnDisable
// and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Clones the original's object with a copy of each component, under parent.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Component =>
            original.gameObject.Clone(original, parent);
    }

    public class ScriptableObject : Object { }

    public class AudioClip : Object { }

    public class GameObject : Object
    {
        private readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                if (value) behaviour.Enable();
                else behaviour.Disable();
        }

        internal T Clone<T>(T original, Transform parent) where T : Component
        {
            var clone = new GameObject(name) { activeSelf = false };
            clone.transform.position = transform.position;
            clone.transform.rotation = transform.rotation;
            clone.transform.localScale = transform.localScale;
            clone.transform.parent = parent;
            foreach (var component in components) clone.Attach((Component)component.Copy());
            clone.SetActive(activeSelf);
            return (T)clone.components[components.IndexOf(original)];
        }

        private T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (activeSelf && component is MonoBehaviour behaviour) behaviour.Enable();
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal object Copy() => MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent { get; set; }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Every behaviour that has had its Awake, in that order.</summary>
        internal static readonly List<MonoBehaviour> awake = new();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new();

        /// <summary>Runs the routine to its first yield now, then a step each frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((this, routine));
        }

        internal void Enable()
        {
            if (!awake.Contains(this))
            {
                awake.Add(this);
                Call("Awake");
            }
            Call("OnEnable");
        }

        internal void Disable()
        {
            routines.RemoveAll(x => x.owner == this);
            Call("OnDisable");
        }

        /// <summary>Calls the message method if the behaviour or a base declares one, private or not.</summary>
        internal void Call(string message)
        {
            var method = Engine.Find(GetType(), type => type.GetMethod(message, Engine.Declared));
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
