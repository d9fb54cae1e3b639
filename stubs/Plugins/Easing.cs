// Stand-in helper for the DOTween and iTween plug-ins: the easing curves both of them use (written from the curves' maths).
using System;

namespace PluginsStandIn
{
    /// <summary>The easing curves shared by the DOTween and iTween stand-ins. Each maps 0..1 to the eased 0..1 (Back overshoots).</summary>
    internal enum Curve
    {
        Linear,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InExpo, OutExpo, InOutExpo,
        InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce,
    }

    internal static class Easing
    {
        const float Overshoot = 1.70158f;

        public static float Evaluate(Curve curve, float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            switch (curve)
            {
                case Curve.Linear: return t;
                case Curve.InQuad: return t * t;
                case Curve.OutQuad: return t * (2f - t);
                case Curve.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
                case Curve.InCubic: return t * t * t;
                case Curve.OutCubic: { float u = t - 1f; return u * u * u + 1f; }
                case Curve.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - 4f * (1f - t) * (1f - t) * (1f - t);
                case Curve.InExpo: return (float)Math.Pow(2, 10 * (t - 1f));
                case Curve.OutExpo: return 1f - (float)Math.Pow(2, -10 * t);
                case Curve.InOutExpo: return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1f - 0.5f * (float)Math.Pow(2, -20 * t + 10);
                case Curve.InBack: return t * t * ((Overshoot + 1f) * t - Overshoot);
                case Curve.OutBack: { float u = t - 1f; return u * u * ((Overshoot + 1f) * u + Overshoot) + 1f; }
                case Curve.InOutBack:
                    {
                        float s = Overshoot * 1.525f;
                        float u = t * 2f;
                        if (u < 1f) return 0.5f * u * u * ((s + 1f) * u - s);
                        u -= 2f;
                        return 0.5f * (u * u * ((s + 1f) * u + s) + 2f);
                    }
                case Curve.InBounce: return 1f - OutBounce(1f - t);
                case Curve.OutBounce: return OutBounce(t);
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
