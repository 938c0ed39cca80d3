// A small working replacement for the outside TeppichsTools library, which no registry serves: only the
// members that the Pickups module calls, written from its callers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace TeppichsTools.Time
{
    /// <summary>Counts a duration down by the frame times it is given.</summary>
    public class Ticker
    {
        public Ticker(float duration)
        {
            Remaining = duration;
        }

        public float Remaining { get; private set; }

        /// <summary>Counts down; true once the duration has run out.</summary>
        public bool Tick(float deltaTime)
        {
            Remaining -= deltaTime;
            return Remaining <= 0;
        }
    }
}

namespace TeppichsTools.Creation
{
    /// <summary>Holds the object's T in the static collection while the object is active.</summary>
    public class Collector<T> : MonoBehaviour
    {
        public static readonly List<T> collection = new();

        private void OnEnable() => collection.Add(GetComponent<T>());

        private void OnDisable() => collection.Remove(GetComponent<T>());
    }
}

namespace TeppichsTools.Creation.Pools
{
    /// <summary>Reuses the inactive instances of a prefab and makes a new one when none is free.</summary>
    public class PrefabObjectPool<T> where T : Component
    {
        private readonly List<T> instances = new();
        private readonly Transform parent;
        private readonly T prefab;

        public PrefabObjectPool(T prefab, Transform parent)
        {
            this.prefab = prefab;
            this.parent = parent;
        }

        /// <summary>An inactive instance made before, else a new one under parent; active either way.</summary>
        public T Next()
        {
            var instance = instances.FirstOrDefault(x => !x.gameObject.activeSelf);
            if (instance == null)
            {
                instance = Object.Instantiate(prefab, parent);
                instances.Add(instance);
            }
            instance.gameObject.SetActive(true);
            return instance;
        }
    }
}

namespace TeppichsTools.Data
{
    public class UnitySerializedDictionary<TKey, TValue> : Dictionary<TKey, TValue> { }
}

namespace TeppichsTools.Logging
{
    public static class EditorDebug
    {
        public static void Log(string message) => System.Console.WriteLine(message);
    }
}
