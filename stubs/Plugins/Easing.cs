// Stand-in helper for the DOTween and iTween plug-ins: the easing curves both of them use (written from the curves' maths).
using System;

namespace PluginsStandIn
{
    /// <summary>The easing curves shared by the DOTween and iTween stand-ins. Each maps 0..1 to the eased 0..1.</summary>
    internal enum Curve
    {
        Linear,
        OutQuad,
        OutExpo,
        InOutBounce,
    }

    internal static class Easing
    {
        public static float Evaluate(Curve curve, float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            switch (curve)
            {
                case Curve.Linear: return t;
                case Curve.OutQuad: return t * (2f - t);
                case Curve.OutExpo: return 1f - (float)Math.Pow(2, -10 * t);
                case Curve.InOutBounce: return t < 0.5f ? (1f - OutBounce(1f - 2f * t)) * 0.5f : (1f + OutBounce(2f * t - 1f)) * 0.5f;
            }
            return t;
        }

        /// <summary>A ball dropped from 1 to 0 bouncing three times with lower hops (parabolas in 1/2.75 steps).</summary>
        static float OutBounce(float t)
        {
            const float k = 7.5625f;
            if (t < 1f / 2.75f) return k * t * t;
            if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return k * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return k * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return k * t * t + 0.984375f;
        }
    }
}
