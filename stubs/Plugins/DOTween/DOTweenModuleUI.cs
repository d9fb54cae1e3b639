// Stand-in for DOTween's UI module (DG.Tweening): the Image and RectTransform tweens called by the game.
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Image colour and RectTransform size tweens; unlike DOTween, DOSizeDelta takes no snapping
    /// argument.
    /// </summary>
    public static class DOTweenModuleUI
    {
        public static Tweener DOColor(this Image target, Color endValue, float duration)
        {
            return DOTween.Create(target, duration, () =>
            {
                Color from = target.color;
                return e => target.color = Color.LerpUnclamped(from, endValue, e);
            });
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return DOTween.Create(target, duration, () =>
            {
                Vector2 from = target.sizeDelta;
                return e => target.sizeDelta = Vector2.LerpUnclamped(from, endValue, e);
            });
        }
    }
}
