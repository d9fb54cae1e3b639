using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The marquee lamps around the guess board. Each time the board shows, the lamps light one after
/// another; guesses wait until that run is over.
/// </summary>
public class PaoMaDengsBegin : MonoBehaviour
{
    private static PaoMaDengsBegin s_instance;

    public List<GameObject> PaoMaDengs = new List<GameObject>();

    public float BeginStepTime = 0.05f;//每个灯亮起的间隔

    [HideInInspector]
    public bool doingPaoMaDengsBegin = false;

    public static PaoMaDengsBegin SharedPaoMaDengsBegin()
    {
        return s_instance;
    }

    void Awake()
    {
        s_instance = this;
    }

    void OnEnable()
    {
        StartCoroutine(DoPaoMaDengsBegin());
    }

    IEnumerator DoPaoMaDengsBegin()
    {
        doingPaoMaDengsBegin = true;
        for (int i = 0; i < PaoMaDengs.Count; i++)
        {
            PaoMaDengs[i].GetComponent<PaoMaDeng>().LightUp();
            yield return new WaitForSeconds(BeginStepTime);
        }
        doingPaoMaDengsBegin = false;
    }
}
