/*
 * Moves and scales an object toward a target with iTween, then destroys it once the move finishes.
 * SetParams must run before the object is enabled, because OnEnable reads the stored values to
 * start both tweens.
 */
using System.Collections;
using UnityEngine;

public class UIFlyStar : MonoBehaviour {
    /// <summary>
    /// 延迟时间
    /// </summary>
    private float delay;
    /// <summary>
    /// 目标位置
    /// </summary>
    private Vector3 targetposition;
    /// <summary>
    /// 飞行时间
    /// </summary>
    private float movetime;
    /// <summary>
    /// 动画类型
    /// </summary>
    private iTween.EaseType moveType;
    /// <summary>
    /// 改变后的尺寸
    /// </summary>
    private Vector3 changescale;
	public UIFlyStar()
	{
		
	}
	public void SetParams(Vector3 postion, iTween.EaseType type, float time, float delay, Vector3 Scale)
    {
        targetposition = postion;
        moveType = type;
        movetime = time;
        this.delay = delay;
        changescale = Scale;
    }
    // Use this for initialization
    void OnEnable ()
    {
        Hashtable hash = new Hashtable();
        hash.Add("easeType", moveType);
        hash.Add("time", movetime);
        hash.Add("delay", delay);
        // iTween calls AnimationEnd by name on this object when the move completes, which destroys
        // it.
        hash.Add("oncomplete", "AnimationEnd");
        hash.Add("position", targetposition);
        iTween.MoveTo(gameObject, hash);
        // This scale tween takes no delay, so it starts immediately while the move may still be
        // waiting.
        iTween.ScaleTo(gameObject, changescale, movetime);
	}
    /// <summary>
    /// 动画结束
    /// </summary>
    void AnimationEnd()
    {
        Destroy(gameObject);
    }
}
