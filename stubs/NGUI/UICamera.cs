// Stands in for NGUI's UICamera: the part that delivers a touch's messages to the touched object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// Sends the message (e.g. "OnClick") to every behaviour on the object, if it is active; no receiver is fine.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go != null && go.activeInHierarchy)
            go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
    }
}
