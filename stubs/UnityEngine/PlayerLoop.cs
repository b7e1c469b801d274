// Stand-in for the Unity engine: the player loop that wakes behaviours, runs their frames and steps
// their coroutines, as the engine does, driven here by the example host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>
        /// Game time that one frame advances.
        /// </summary>
        const float step = 0.02f;
        internal static int frame;
        internal static bool building;
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Ends the scene that runs, then lets build make the next one; its behaviours wake only
        /// once all of it is built and wired.
        /// </summary>
        public static void LoadScene(Action build)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.gameObject.destroyed = true;
            }
            Prune();
            behaviours.Clear();
            building = true;
            build();
            building = false;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                Wake(behaviour.gameObject);
            }
        }

        /// <summary>
        /// Advances game time by one step, runs Start where it is due, Update on active behaviours,
        /// then the coroutines whose wait is over.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = step;
            Time.time = frame * step;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.enabledNow && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.enabledNow)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.stopped && coroutine.Ready())
                {
                    coroutine.Step();
                }
            }
            coroutines.RemoveAll(c => c.stopped);
        }

        /// <summary>
        /// The requests that coroutines wait on, done or not, until they resume.
        /// </summary>
        public static IEnumerable<AsyncOperation> requests => coroutines.Where(c => !c.stopped).Select(c => c.wait).OfType<AsyncOperation>();

        internal static void Wake(GameObject gameObject)
        {
            if (building || !gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>())
            {
                if (!behaviour.enabledNow)
                {
                    behaviour.enabledNow = true;
                    if (!behaviour.awake)
                    {
                        behaviour.awake = true;
                        Send(behaviour, "Awake");
                    }
                    Send(behaviour, "OnEnable");
                }
            }
            foreach (Transform child in gameObject.transform)
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>
        /// Behaviours no longer active in the hierarchy stop, and so do their coroutines.
        /// </summary>
        internal static void Prune()
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.enabledNow &= behaviour.gameObject.activeInHierarchy;
            }
            foreach (Coroutine coroutine in coroutines)
            {
                coroutine.stopped |= !coroutine.owner.enabledNow;
            }
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = null;
            for (Type t = behaviour.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            }
            try
            {
                method?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal object wait;
        internal bool stopped;
        int frame;
        float resumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        /// <summary>
        /// null waits a frame, WaitForSeconds that much game time, a request until it is done.
        /// </summary>
        internal bool Ready()
        {
            switch (wait)
            {
                case WaitForSeconds _:
                    return Time.time >= resumeAt;
                case AsyncOperation operation:
                    return operation.isDone;
                default:
                    return PlayerLoop.frame > frame;
            }
        }

        internal void Step()
        {
            try
            {
                stopped = !routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                stopped = true;
            }
            if (!stopped)
            {
                wait = routine.Current;
                frame = PlayerLoop.frame;
                if (wait is WaitForSeconds seconds)
                {
                    resumeAt = Time.time + seconds.seconds;
                }
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        readonly System.Threading.Tasks.Task task;

        internal AsyncOperation(System.Threading.Tasks.Task task)
        {
            this.task = task;
        }

        public bool isDone => task.IsCompleted;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }
}
