// Stands in for NGUI's UICenterOnChild: springs the scroll view's panel so a given child sits at
// the centre of the panel's clip region.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;

    public void CenterOn(Transform target)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel == null || target == null) return;
        UIScrollView scrollView = panel.GetComponent<UIScrollView>();
        Transform panelTrans = panel.cachedTransform;

        // Clip region centre and target, both in the panel's space.
        Vector4 region = panel.baseClipRegion;
        Vector3 cc = new Vector3(region.x + panel.clipOffset.x, region.y + panel.clipOffset.y, 0f);
        Vector3 cp = panelTrans.InverseTransformPoint(target.position);
        Vector3 localOffset = cp - cc;
        if (scrollView != null)
        {
            if (!scrollView.canMoveHorizontally) localOffset.x = 0f;
            if (!scrollView.canMoveVertically) localOffset.y = 0f;
        }
        localOffset.z = 0f;

        SpringPanel.Begin(panel.cachedGameObject, panelTrans.localPosition - localOffset, springStrength);
    }
}
