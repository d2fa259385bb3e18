// Stand-in for the Unity player loop: a virtual clock stepped by the host in frames of 1/30 s,
// running Start, Update, due invokes, coroutines and tweens. Engine holds the host calls that Unity
// itself has no API for (Step, the scene's root objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<KeyValuePair<double, Action>> due = new List<KeyValuePair<double, Action>>();
        static double clock;

        public static void Step(float seconds)
        {
            for (int frame = 0, frames = Math.Max(1, (int)Math.Round(seconds * 30)); frame < frames; frame++)
            {
                clock += 1.0 / 30;
                Time.time = (float)clock;
                Time.deltaTime = 1f / 30;
                List<MonoBehaviour> live = new List<MonoBehaviour>();
                foreach (GameObject root in roots.ToArray())
                {
                    live.AddRange(root.GetComponentsInChildren<MonoBehaviour>());
                }
                foreach (MonoBehaviour mb in live)
                {
                    if (!mb.started && mb.enabled && !mb.gameObject.destroyed)
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
                }
                foreach (MonoBehaviour mb in live)
                {
                    if (mb.enabled && !mb.gameObject.destroyed && mb.gameObject.activeInHierarchy)
                    {
                        Call(mb, "Update");
                    }
                }
                List<KeyValuePair<double, Action>> now = due.FindAll(d => d.Key <= clock + 1e-6);
                due.RemoveAll(now.Contains);
                foreach (KeyValuePair<double, Action> d in now)
                {
                    d.Value();
                }
            }
        }

        // Forgets the scene and everything scheduled, for a fresh start in the same process.
        public static void Reset()
        {
            roots.Clear();
            due.Clear();
        }

        internal static void Schedule(GameObject owner, double delay, Action action)
        {
            due.Add(new KeyValuePair<double, Action>(clock + delay, () => { if (!owner.destroyed) action(); }));
        }

        // A coroutine runs at once up to its first yield: null resumes next frame, WaitForSeconds
        // after its time on the clock.
        internal static void Run(GameObject owner, IEnumerator routine)
        {
            if (owner.destroyed || !routine.MoveNext())
            {
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            Schedule(owner, wait != null ? wait.seconds : 0.5 / 30, () => Run(owner, routine));
        }

        // Unity's messages (Awake, Start, Update, OnDestroy, Invoke) by name at any visibility,
        // base classes included.
        internal static void Call(object target, string method)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
