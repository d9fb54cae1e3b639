/*
 * Shows one boss avatar on the level map and plays its animations. On the first entry into the
 * level panel, Update plays the attached TweenScale once the avatar rises past a height.
 * RefreshBossAni sets the sprite and starts a move or destroy coroutine by action type. It also
 * plays the scale tween the first time a boss id is shown, tracked by a saved flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBossAvatarItem : MonoBehaviour
{
    public float bossWaitTime = 0.5f; //每个部分的 等待时间

    private bool hasPlayFirstAni = false;

    public static int showAniCount = 0;

    public UISprite boosSprite;

    Vector2 moveTrans;

    private bool isFirstEnterGamelevel = false;//是否是第一次进入关卡界面

    void OnEnable()
    {
        isFirstEnterGamelevel = ModelLevelManager.instance.IsFirstEnterGameLevelPanel;
    }

    void Update()
    {
        if (!hasPlayFirstAni && isFirstEnterGamelevel)
        {
            // World-space y threshold. The tween starts on the first frame above it, and since
            // hasPlayFirstAni is never reset, it plays once per component.
            if (transform.position.y > -0.7f)
            {
                hasPlayFirstAni = true;
                TweenScale tweenScale = this.gameObject.GetComponent<TweenScale>();
                tweenScale.SetOnFinished(ContinuePanelMove);
                tweenScale.ResetToBeginning();
                tweenScale.PlayForward();
            }
        }
    }

    void ContinuePanelMove()
    {
    }

    /// <summary>
    /// 刷新boss动画
    /// </summary>
    /// <param name="action"></param>
    /// <param name="moveTrans"></param>
    public void RefreshBossAni(levelActionConfig action, List<Vector2> moveTrans)
    {
        boosSprite.spriteName = action.spriteName;
        boosSprite.MakePixelPerfect();
        // stayIn starts neither coroutine and only updates the sprite.
        if (action.acType == UIBossActionType.move)
        {
            //播放boss移动动画
            StartCoroutine("BossMove", moveTrans);


        }
        else if (action.acType == UIBossActionType.destroy)
        {
            //播放boss消失动画
            StartCoroutine("DestroyBoss");
        }

        // This is true while no flag is saved for the boss, and the flag is saved straight after,
        // so the tween plays once per boss id across sessions.
        if (GetIsBossFirstScale(action.boosId))
        {
            TweenScale tweenScale = this.gameObject.GetComponent<TweenScale>();
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
            SetIsBossFirstScale(action.boosId);
        }
    }

    IEnumerator BossMove(List<Vector2> positions)
    {
        // Each waypoint is tweened to in turn, 0.5 s apiece, so every node on the way is visited.
        for (int i = 0; i < positions.Count; i++)
        {
            TweenPosition.Begin(this.gameObject, 0.5f, positions[i]);
            // Waiting as long as each tween lasts lets one leg finish before the next begins.
            yield return new WaitForSeconds(0.5f);
        }
    }

    IEnumerator DestroyBoss()
    {
        // Removes the avatar two seconds after the destroy action starts.
        yield return new WaitForSeconds(2);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// 记录boss 第一次是否播放动画
    /// </summary>
    /// <param name="bossId"></param>
    private void SetIsBossFirstScale(int bossId)
    {
        PlayerUtils.Save("SetIsBossFirstScale" + bossId, 1);
    }

    /// <summary>
    /// 记录boss 第一次是否播放动画
    /// </summary>
    /// <param name="bossId"></param>
    private bool GetIsBossFirstScale(int bossId)
    {
        return PlayerUtils.GetInt("SetIsBossFirstScale" + bossId, 0) == 0;
    }
}
