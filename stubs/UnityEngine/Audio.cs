// Stand-in for the Unity engine, not Unity's code: sound. An AudioSource keeps the clips it
// played, in place of a speaker.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        float loudness = 1f;

        public List<AudioClip> played { get; } = new List<AudioClip>();

        public float volume
        {
            get { return loudness; }
            set { loudness = Math.Clamp(value, 0f, 1f); }
        }

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }
}
