// Stand-in for Unity's player loop (MonoBehaviour, coroutines, Time, Input): Unity is not here.
// Awake runs when the component is added, Start before its first Update, Update once a frame
// while it is enabled and active, OnDestroy when it is destroyed; the private methods are found
// by name, as Unity does. Coroutines resume on the frame clock and die with their object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Start(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Method(methodName).Invoke(this, null));
        }

        internal void Call(string methodName)
        {
            Method(methodName)?.Invoke(this, null);
        }

        private MethodInfo Method(string methodName)
        {
            var key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out MethodInfo method)) {
                for (Type type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType) {
                    method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = method;
            }
            return method;
        }

        internal override void OnDestroyed()
        {
            Call("OnDestroy");
            base.OnDestroyed();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time)
        {
        }
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
    }

    public static class Input
    {
        internal static bool pressed;

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && pressed;
        }

        // Stand-in only: the main button goes down, seen by the next frame.
        public static void PressMouseButton()
        {
            pressed = true;
        }
    }

    // Stand-in only: the host's hold on the frame clock.
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        private static double now;
        private static int frame;
        private static readonly List<Routine> routines = new List<Routine>();

        // True while a coroutine (a wait, a fade, a tween) has steps left.
        public static bool Busy => routines.Count > 0;

        // Runs fixed frames until the clock has moved on by the given seconds.
        public static void Advance(float seconds)
        {
            for (double end = now + seconds - 1e-6; now < end;) {
                Frame();
            }
        }

        private static void Frame()
        {
            frame++;
            now += FrameTime;
            List<MonoBehaviour> behaviours = Object.live.OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(Running).Where(b => !b.started)) {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && Running(b))) {
                behaviour.Call("Update");
            }
            // Step also ends the coroutines whose object is gone.
            foreach (Routine routine in routines.ToList()) {
                if (routine.owner == null || frame >= routine.frame && now >= routine.wakeAt - 1e-6) {
                    Step(routine);
                }
            }
            Input.pressed = false;
        }

        private static bool Running(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Start(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        // A coroutine that throws is logged and ends, as in Unity.
        private static void Step(Routine routine)
        {
            bool more = false;
            try {
                more = routine.owner != null && routine.body.MoveNext();
            } catch (Exception e) {
                Debug.Log(e);
            }
            if (!more) {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.frame = frame + 1;
            routine.wakeAt = now + (wait == null ? 0 : wait.seconds);
        }

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double wakeAt;
        }
    }
}
