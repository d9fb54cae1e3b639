// Stand-in for UnityEngine.Animation (legacy animation), AnimationState, AnimationClip and WrapMode: named clip states,
// which clip plays, and its time advancing each frame by speed (Once/Default clips stop at their end, Loop/PingPong go on).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;
    }

    [Serializable]
    public class AnimationState
    {

        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; }
        public float speed { get; set; } = 1f;
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public float length { get { return clip != null ? clip.length : 0f; } }

        public float time { get; set; }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        [SerializeField] List<AnimationState> states = new List<AnimationState>();
        [SerializeField] AnimationClip clipField;

        public bool playAutomatically { get; set; } = true;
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

        public int GetClipCount() { return states.Count; }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = Find(name);
            return s == null ? null : s.clip;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode });
        }

        public void RemoveClip(string clipName) { states.RemoveAll(s => s.name == clipName); }

        public bool Play()
        {
            return clipField != null && Play(clipField.name);
        }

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
            state.weight = 1f;
            return true;
        }

        public void CrossFade(string animation) { Play(animation); }

        // Without blending the fade ends at once: the state plays alone.
        public void CrossFade(string animation, float fadeLength) { Play(animation); }

        public void Stop()
        {
            foreach (AnimationState s in states) Rewind(s);
        }

        public void Stop(string name)
        {
            AnimationState s = Find(name);
            if (s != null) Rewind(s);
        }

        public void Rewind()
        {
            foreach (AnimationState s in states) s.time = 0f;
        }

        public void Rewind(string name)
        {
            AnimationState s = Find(name);
            if (s != null) s.time = 0f;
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
            if (playAutomatically && clipField != null && !isPlaying) Play(clipField.name);
        }

        void Update()
        {
            foreach (AnimationState s in states)
            {
                if (!s.enabled) continue;
                s.time += Time.deltaTime * s.speed;
                WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
                if (mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever) continue;
                if (s.time >= s.length || s.time < 0f) Rewind(s);
            }
        }
    }
}
