/*
 * A distance controller that eases the current distance toward a target distance each frame and
 * passes it to the base mover.
 */
using UnityEngine;

public class BossBelizalMoveCtrl : CommonMoveCtrl 
{

    float curDistance;
    public float targetDistance;
    public float distanceChangeSpeed = 0.5f;

    public override void OnUpdate()
    {
        if (Master.IsGameRun)
        {
            // The gap closes by a fraction of dt times distanceChangeSpeed per frame, for example
            // 1% at 0.02 s and 0.5.
            curDistance = Mathf.Lerp(curDistance, targetDistance, Time.deltaTime * distanceChangeSpeed);
            UpdateMove(curDistance, 1);
        }
    }

    public void SetDistance(float dis,bool isInit = false)
    {
        targetDistance = dis;
        // When isInit is true, the distance snaps to the target instead of easing toward it.
        if (isInit)
            curDistance = dis;
    }
}
