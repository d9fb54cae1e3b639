// Stand-in for DOTween's TweenSettingsExtensions and TweenExtensions (DG.Tweening): the settings and sequence building called by the game.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.AddAppend(t);
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            s.AddJoin(t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.AddInterval(interval);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            s.AddCallback(callback);
            return s;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>The tween's delay in seconds: none is ever set here.</summary>
        public static float Delay(this Tween t)
        {
            return 0f;
        }
    }
}
