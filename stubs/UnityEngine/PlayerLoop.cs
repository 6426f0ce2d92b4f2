// Stand-in for the Unity engine, not Unity's code: the player loop on a simulated clock.
// Each Frame moves the clock one fixed step, calls Start once before a script's first Update,
// then Update on every active script, then the delayed calls and coroutines that are due.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        const double frameLength = 0.01;

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(long at, Action call)> due = new List<(long at, Action call)>();
        static long frame;

        public static bool pending => due.Count > 0;

        public static bool quit { get; internal set; }

        // A new scene: no scripts, nothing pending, the clock at zero.
        public static void Reset()
        {
            behaviours.Clear();
            started.Clear();
            due.Clear();
            frame = 0;
            quit = false;
        }

        public static void Frame()
        {
            frame++;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (started.Add(behaviour))
                {
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.enabled && behaviour.gameObject.activeSelf)
                {
                    behaviour.Call("Update");
                }
            }
            foreach ((long at, Action call) item in due.Where(item => item.at <= frame).OrderBy(item => item.at).ToArray())
            {
                if (!quit)
                {
                    due.Remove(item);
                    item.call();
                }
            }
        }

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
        }

        // Due on the first frame at least this many seconds from now, and never this frame.
        internal static void After(double seconds, Action call)
        {
            due.Add((frame + Math.Max(1, (long)Math.Ceiling(seconds / frameLength - 1e-6)), call));
        }

        // Runs a coroutine up to its next yield; a WaitForSeconds sets when it goes on, anything else waits a frame.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                After(routine.Current is WaitForSeconds wait ? wait.seconds : 0, () => Resume(routine));
            }
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            PlayerLoop.quit = true;
        }
    }
}
