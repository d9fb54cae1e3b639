// Stand-in for DOTween's static DOTween class (DG.Tweening) and its hidden updater object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>A new empty sequence; it starts playing on the next update.</summary>
        public static Sequence Sequence()
        {
            Sequence sequence = new Sequence();
            Runner.Add(sequence);
            return sequence;
        }

        /// <summary>Makes a tweener of <paramref name="target"/> and plays it (used by the shortcut extensions).</summary>
        internal static Tweener Create(object target, float duration, Func<Action<float>> setup)
        {
            Tweener tweener = new Tweener(target, duration, setup);
            Runner.Add(tweener);
            return tweener;
        }

        /// <summary>
        /// The hidden "[DOTween]" object (DontDestroyOnLoad) whose Update advances every tween not
        /// owned by a sequence by Time.deltaTime. If the object is gone (FrameDriver.Reset destroys
        /// every object), the tweens of that world are dropped and a new runner is made on next use.
        /// </summary>
        internal sealed class Runner : MonoBehaviour
        {
            static Runner instance;
            static readonly List<Tween> live = new List<Tween>();

            internal static void Add(Tween tween)
            {
                if (instance == null)
                {
                    live.Clear();
                    GameObject go = new GameObject("[DOTween]");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    instance = go.AddComponent<Runner>();
                }
                live.Add(tween);
            }

            internal static void Remove(Tween tween)
            {
                live.Remove(tween);
            }

            void Update()
            {
                float deltaTime = Time.deltaTime;
                Tween[] playing = live.ToArray();
                for (int i = 0; i < playing.Length; i++)
                {
                    Tween tween = playing[i];
                    if (tween.owner != null || !tween.active)
                    {
                        live.Remove(tween);
                        continue;
                    }
                    tween.elapsed += deltaTime;
                    if (tween.GotoTime(tween.elapsed)) live.Remove(tween);
                }
            }
        }
    }
}
