// The engine's own part, played here without an engine: the frame loop, unloading a scene, and filling
// [SerializeField] fields as scenes and assets do.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Declared =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Plays one frame: sets Time.deltaTime, calls Update on every active behaviour, then steps the
        /// coroutines that were running before this frame; a coroutine stopped meanwhile is not stepped.
        /// </summary>
        public static void PlayFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            var running = MonoBehaviour.routines.ToList();
            foreach (var behaviour in MonoBehaviour.awake.ToList().Where(x => x.gameObject.activeSelf))
                behaviour.Call("Update");
            foreach (var coroutine in running.Where(x => MonoBehaviour.routines.Contains(x)))
                if (!coroutine.routine.MoveNext()) MonoBehaviour.routines.Remove(coroutine);
        }

        /// <summary>Deactivates every object of the loaded scene and forgets them, as loading another scene does.</summary>
        public static void UnloadScene()
        {
            foreach (var behaviour in MonoBehaviour.awake.ToList()) behaviour.gameObject.SetActive(false);
            MonoBehaviour.awake.Clear();
            MonoBehaviour.routines.Clear();
        }

        /// <summary>Sets a serialized field by name, as the engine does from a scene or an asset.</summary>
        public static T SetSerialized<T>(this T target, string field, object value)
        {
            Find(target.GetType(), type => type.GetField(field, Declared)).SetValue(target, value);
            return target;
        }

        internal static TMember Find<TMember>(Type type, Func<Type, TMember> declaredOn) where TMember : class
        {
            for (; type != null; type = type.BaseType)
                if (declaredOn(type) is { } member) return member;
            return null;
        }
    }
}
