// Stand-in for the Unity engine's player loop, driven by the host (the example or a test): not
// Unity. It holds the scene, runs one frame at a time, takes a GUI click and the input axes, and
// records what was drawn, what sounded and whether the game asked to quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly List<(Rect rect, string text)> drawn = new List<(Rect, string)>();
        public static readonly List<AudioClip> sounds = new List<AudioClip>();
        // A point in GUI space (origin top left), clicked in the next frame.
        public static Vector2? click;
        public static bool quit;
        internal static readonly List<Object> doomed = new List<Object>();
        internal static string loading;
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static int frame;

        // An empty scene of the given name, at time 0.
        public static void Reset(string level)
        {
            scene.Clear(); axes.Clear(); drawn.Clear(); sounds.Clear(); doomed.Clear(); routines.Clear();
            click = null;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
            loading = null;
            Application.loadedLevelName = level;
        }

        // Runs one frame of the given length; returns the name of the scene it loaded, else null.
        public static string Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var behaviours = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours)
                Call(b, "Update");
            foreach (var r in routines.ToList())
                if (frame > r.frame && Time.time >= r.until)
                    Step(r);
            drawn.Clear();
            foreach (var b in behaviours)
                Call(b, "OnGUI");
            click = null;
            if (loading != null)
                doomed.AddRange(scene);
            foreach (var o in doomed)
            {
                o.destroyed = true;
                if (o is GameObject g && scene.Remove(g))
                    g.components.ForEach(c => c.destroyed = true);
            }
            doomed.Clear();
            routines.RemoveAll(r => r.owner.destroyed);
            string loaded = loading;
            loading = null;
            return loaded;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Coroutine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
            return r;
        }

        // Runs the coroutine to its next yield: null waits one frame, WaitForSeconds scaled seconds.
        static void Step(Coroutine r)
        {
            if (!r.routine.MoveNext())
                routines.Remove(r);
            r.frame = frame;
            r.until = r.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static void Call(Component c, string method) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(c, null);
    }
}
