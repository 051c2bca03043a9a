// Stand-in for the Unity engine's player loop, the one part of the stand-in that is its own: it keeps
// one static scene, starts new components, runs the frames, the Invoke timers and delayed Destroys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        static readonly List<(float time, Action action)> timers = new List<(float, Action)>();

        /// <summary>
        /// One frame of dt seconds: Start on new components, FixedUpdate and Update on the active
        /// objects, then the timers that have come due, earliest first.
        /// </summary>
        public static void Step(float dt)
        {
            Time.time += dt;
            Time.deltaTime = dt;
            foreach (MonoBehaviour behaviour in unstarted.Where(b => b.gameObject.activeSelf).ToArray())
            {
                unstarted.Remove(behaviour);
                Call(behaviour, "Start", null);
            }
            foreach (string method in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour behaviour in scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray())
                {
                    Call(behaviour, method, null);
                }
            }
            while (timers.Count > 0 && timers[0].time <= Time.time)
            {
                Action action = timers[0].action;
                timers.RemoveAt(0);
                action();
            }
        }

        public static void Run(float seconds, float dt)
        {
            for (float end = Time.time + seconds; Time.time < end - dt / 2;)
            {
                Step(dt);
            }
        }

        /// <summary>
        /// Empties the scene and the clock.
        /// </summary>
        public static void Reset()
        {
            scene.Clear();
            unstarted.Clear();
            timers.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
        }

        /// <summary>
        /// Keeps the timers in the order they come due, those due together in the order queued.
        /// </summary>
        internal static void Later(float seconds, Action action)
        {
            float due = Time.time + seconds;
            int later = timers.FindIndex(t => t.time > due);
            timers.Insert(later < 0 ? timers.Count : later, (due, action));
        }

        internal static void Remove(GameObject gameObject)
        {
            scene.Remove(gameObject);
            gameObject.transform.SetParent(null);
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
        }

        internal static void Call(MonoBehaviour behaviour, string method, object value)
        {
            MethodInfo target = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            target?.Invoke(behaviour, target.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
