/*
 * Shows stamina in a header by polling ModelLevelManager every 0.2 seconds for the count and the
 * recovery time while the object is enabled. When stamina is permanent, polling stops, the display
 * switches to the maximum count, and the buy button is hidden.
 */
using UnityEngine;
using System.Collections;

public class UI_Physical : MonoBehaviour
{
    public UILabel physicalPoint;
    public UILabel remainTime;
    public Transform button;            //购买体力的按钮
    public UILabel physicalLabel;
    void OnEnable()
    {
        // The coroutine is started by name so that stopUpdatePhysicalMessage can stop it by the
        // same name; if stamina is already permanent, it is stopped right after starting.
        StartCoroutine("showPhysicalMessage");
        if (ModelLevelManager.instance.isPermanent())
        {
            stopUpdatePhysicalMessage();
        }
    }

    public void OnClickBuyPhysicalButton()
    {
        UIManager.instance.ShowPanel("ModelLeveBuyPhysicalPanel", 0);
    }

    void stopUpdatePhysicalMessage()
    {
        physicalPoint.text = "x" + ModelLevelManager.instance.getMaxPhysicalNumber();    //如果是永久体力，显示最大体力
        remainTime.text = "永久体力";
        button.gameObject.SetActive(false);
        StopCoroutine("showPhysicalMessage");
    }

    IEnumerator showPhysicalMessage()
    {
        while (true)
        {
            physicalPoint.text = "x" + ModelLevelManager.instance.getPhysicalNumber();
            if(ModelLevelManager.instance.getPhysicalNumber()== ModelLevelManager.instance.getMaxPhysicalNumber())
            {
                // At full stamina no recovery countdown is shown.
                remainTime.text = "";
            }
            else
            {
                remainTime.text = ModelLevelManager.instance.getRemainTimeForRecoverPhysicalString();
            }
            if (ModelLevelManager.instance.isPermanent())
                stopUpdatePhysicalMessage();
            yield return new WaitForSeconds(0.2f);
        }
    }
}
