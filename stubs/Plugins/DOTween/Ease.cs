// Stand-in for DOTween's Ease enum and TweenCallback delegate (DG.Tweening).
namespace DG.Tweening
{
    /// <summary>Easing of a tween. Unset means the default, OutQuad.</summary>
    public enum Ease
    {
        Unset,
        Linear,
        InOutBounce,
    }

    public delegate void TweenCallback();
}
