// Stand-in for UnityEngine.Animation (legacy animation), AnimationState, AnimationClip and WrapMode: named clip states,
// which clip plays, and its time advancing each frame (a clip stops at its end unless the Animation's wrapMode is Loop).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    [Serializable]
    public class AnimationState
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        public float time { get; set; }
    }

    public class Animation : Behaviour, IEnumerable
    {
        [SerializeField] List<AnimationState> states = new List<AnimationState>();
        [SerializeField] AnimationClip clipField;

        public WrapMode wrapMode { get; set; }

        // The default clip; setting it also adds its state (as a clip in the Animation's list).
        public AnimationClip clip
        {
            get { return clipField; }
            set
            {
                clipField = value;
                if (value != null && Find(value.name) == null) AddClip(value, value.name);
            }
        }

        public AnimationState this[string name] { get { return Find(name); } }

        public bool isPlaying { get { return states.Exists(s => s.enabled); } }

        public bool IsPlaying(string name)
        {
            AnimationState s = Find(name);
            return s != null && s.enabled;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            states.Add(new AnimationState { clip = clip, name = newName });
        }

        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }

        // Stops the other states and plays this one from where it is. A clip name not in the list stands for art
        // this stand-in lacks: it gets an empty placeholder clip (length 0), as Resources does for missing assets.
        public bool Play(string animation)
        {
            AnimationState state = Find(animation);
            if (state == null)
            {
                AddClip(new AnimationClip { name = animation }, animation);
                state = Find(animation);
            }
            foreach (AnimationState s in states)
                if (s != state) Rewind(s);
            state.enabled = true;
            return true;
        }

        public void Stop()
        {
            foreach (AnimationState s in states) Rewind(s);
        }

        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }

        AnimationState Find(string name) { return states.Find(s => s.name == name); }

        static void Rewind(AnimationState s)
        {
            s.enabled = false;
            s.time = 0f;
        }

        void Start()
        {
            if (clipField != null && !isPlaying) Play(clipField.name);
        }

        void Update()
        {
            foreach (AnimationState s in states)
            {
                if (!s.enabled) continue;
                s.time += Time.deltaTime;
                if (wrapMode == WrapMode.Loop) continue;
                if (s.time >= s.length || s.time < 0f) Rewind(s);
            }
        }
    }
}
