// Stand-in for the Unity engine, not Unity's code: an animator that only keeps its parameters;
// a trigger stays set until it is reset.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Adds unknown names; Unity only warns.
    /// </summary>
    public class Animator : Behaviour
    {
        public Dictionary<string, bool> parameters { get; } = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public void ResetTrigger(string name)
        {
            parameters[name] = false;
        }
    }
}
