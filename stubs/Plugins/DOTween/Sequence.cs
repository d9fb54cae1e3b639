// Stand-in for DOTween's Sequence (DG.Tweening): tweens, intervals and callbacks laid out on one timeline.
using System.Collections.Generic;

namespace DG.Tweening
{
    /// <summary>
    /// A timeline of tweens and callbacks. Append puts an item at the current end, Join at the start
    /// of the last appended item, AppendInterval moves the end, AppendCallback calls at the end.
    /// Items are played in the order they were added; when the sequence ends, every item still
    /// pending is finished first (so the last callbacks always run).
    /// </summary>
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
            public bool done;
        }

        readonly List<Item> items = new List<Item>();
        /// <summary>Where the last appended item starts (Join places its tween there).</summary>
        float lastStart;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal void Add(Tween tween, float start)
        {
            DOTween.Runner.Remove(tween);
            tween.owner = this;
            items.Add(new Item { start = start, tween = tween });
            if (start + tween.duration > duration) duration = start + tween.duration;
        }

        internal void AddAppend(Tween tween)
        {
            lastStart = duration;
            Add(tween, duration);
        }

        internal void AddJoin(Tween tween)
        {
            Add(tween, lastStart);
        }

        internal void AddInterval(float interval)
        {
            lastStart = duration;
            duration += interval;
        }

        internal void AddCallback(TweenCallback callback)
        {
            items.Add(new Item { start = duration, callback = callback });
        }

        protected override void Startup()
        {
        }

        protected override void Render(float position, bool finished)
        {
            for (int i = 0; i < items.Count; i++)
            {
                Item item = items[i];
                if (item.done) continue;
                if (!finished && position < item.start) continue;
                if (item.tween != null)
                {
                    if (item.tween.GotoTime(finished ? float.MaxValue : position - item.start)) item.done = true;
                }
                else
                {
                    item.done = true;
                    if (item.callback != null) item.callback();
                }
            }
        }
    }
}
