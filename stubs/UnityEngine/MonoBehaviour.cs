// Stand-in for the Unity engine, not Unity's code: scripts, their coroutines and delayed calls,
// run by PlayerLoop on its simulated clock.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Resume(routine);
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.After(time, () => Call(methodName));
        }

        // Unity's log, not the screen.
        public static void print(object message)
        {
            Console.Error.WriteLine(message);
        }

        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, null);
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
}
