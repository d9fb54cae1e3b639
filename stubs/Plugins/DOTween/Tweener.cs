// Stand-in for DOTween's Tweener (DG.Tweening): a tween of one value of one target.
using System;

namespace DG.Tweening
{
    /// <summary>
    /// Tweens one value: at startup <c>setup</c> reads the start value and returns the setter that
    /// takes the eased 0..1 and writes start + (end - start) * eased to the target.
    /// </summary>
    public class Tweener : Tween
    {
        readonly Func<Action<float>> setup;
        Action<float> apply;

        internal Tweener(object target, float duration, Func<Action<float>> setup)
        {
            this.target = target;
            this.duration = duration;
            this.setup = setup;
        }

        protected override void Startup()
        {
            apply = setup();
        }

        protected override void Render(float position, bool finished)
        {
            apply(finished ? 1f : EasedRatio(position));
        }
    }
}
