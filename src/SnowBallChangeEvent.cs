/*
 * Game event, identified by the constant name passed to the base constructor, that carries a
 * snowball toggle plus scale, roll speed and controller.
 */
using UnityEngine;

public class SnowBallChangeEvent : GameEvent
{
    public const string Name = "SNOW_CHANGE_EVT";
    public bool isSnowBall;//是否为切换为雪球巨人
    public float scaleSize = 2;
    public float rollSpeed = 1;
    public CharacterControl characterCtrl;

    /// <summary>
    /// Every argument overwrites its field, so the initial 2 and 1 defaults never survive
    /// construction.
    /// </summary>
    public SnowBallChangeEvent(bool _isSnowBall, float _scaleSize, float _rollSpeed, CharacterControl characterCtrl) : base(Name)
    {
        isSnowBall = _isSnowBall;
        scaleSize = _scaleSize;
        rollSpeed = _rollSpeed;
        this.characterCtrl = characterCtrl;
    }
}
