// Stand-in for DOTween's Tween base class (DG.Tweening): easing, completion callback, time-driven playback.
using PluginsStandIn;

namespace DG.Tweening
{
    /// <summary>
    /// A tween plays from its creation: the runner (or the sequence that owns it) moves it to a time
    /// and it renders that time. Start values are read when it first plays, not at creation,
    /// so tweens chained in a sequence start from where the previous one left the target.
    /// </summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal Ease easeType = Ease.Unset;
        internal TweenCallback onComplete;
        /// <summary>False once the tween has finished or was killed.</summary>
        internal bool active = true;
        /// <summary>The sequence that plays this tween, or null when the runner plays it.</summary>
        internal Sequence owner;
        /// <summary>Seconds since the runner started playing it (root tweens only).</summary>
        internal float elapsed;
        bool started;

        /// <summary>
        /// Moves the tween to <paramref name="time"/> seconds after its start and
        /// returns true when it has finished. A tween whose target object was destroyed is killed
        /// without its callback (as DOTween's safe mode does).
        /// </summary>
        internal bool GotoTime(float time)
        {
            if (!active) return true;
            if (target is UnityEngine.Object unityTarget && unityTarget == null)
            {
                active = false;
                return true;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            bool finished = time >= duration;
            Render(finished ? duration : time, finished);
            if (finished)
            {
                active = false;
                if (onComplete != null) onComplete();
            }
            return finished;
        }

        /// <summary>Eased 0..1 for a position in seconds.</summary>
        internal float EasedRatio(float position)
        {
            if (duration <= 0f) return 1f;
            return Easing.Evaluate(ToCurve(easeType), position / duration);
        }

        /// <summary>Called once when it first plays: read the start values.</summary>
        protected abstract void Startup();

        /// <summary>Show the state at <paramref name="position"/> seconds (0..duration).</summary>
        protected abstract void Render(float position, bool finished);

        static Curve ToCurve(Ease ease)
        {
            switch (ease)
            {
                case Ease.Linear: return Curve.Linear;
                case Ease.InOutBounce: return Curve.InOutBounce;
            }
            return Curve.OutQuad;
        }
    }
}
