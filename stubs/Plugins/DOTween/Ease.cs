// Stand-in for DOTween's Ease enum and TweenCallback delegate (DG.Tweening).
namespace DG.Tweening
{
    /// <summary>Easing of a tween. Unset means the default, OutQuad.</summary>
    public enum Ease
    {
        Unset,
        Linear,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InExpo, OutExpo, InOutExpo,
        InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce,
    }

    public delegate void TweenCallback();
}
