// Stand-in for DOTween's ShortcutExtensions (DG.Tweening): the Transform tweens called by the game.
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Transform scale and local-move tweens; unlike DOTween's, DOLocalMove has no snapping
    /// argument to round positions.
    /// </summary>
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Create(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return e => target.localScale = Vector3.LerpUnclamped(from, endValue, e);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Create(target, duration, () =>
            {
                Vector3 from = target.localPosition;
                return e => target.localPosition = Vector3.LerpUnclamped(from, endValue, e);
            });
        }
    }
}
