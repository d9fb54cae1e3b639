/*
 * Plays an intro sequence each time the object is enabled. It resets the city dots, map, photos
 * and arrow, grows the logo, and then moves through stages: the logo moves while the map fades in,
 * the day's mission cities appear one at a time, an arrow runs to the current mission's city (or a
 * tip shows when all tasks are complete), the map zooms, and three photos fly out of that city.
 * Stage tween callbacks write m_sceneState, and Update starts the matching stage on the next
 * frame. After the photos land, Update swaps the enlarged photo every picAutoTime seconds and
 * nudges the character controller after idleTime seconds of idling. Stage callbacks compare
 * m_introRun, so a re-enable cuts off the old run.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AssignmentSceneUI : MonoBehaviour
{

    public Image mapImage;
    public Image menghui;
    public Transform logo;
    public Image arrowImage;
    /// <summary>
    /// Parent of the city points; FindCity, ShowCityCallBack and DoScaleCity look children up by
    /// the mission's city name.
    /// </summary>
    public Transform dots;
    public Transform dotScales;
    public Text textTip;
    /// <summary>
    /// Parent of the photo images; DoScaleCity requires exactly three children, and the
    /// recorded-layout arrays hold three entries.
    /// </summary>
    public Transform cityPic;

    private enum SceneType
    {
        None,
        ShowLogo,
        ShowMap,
        ShowCity,
        ShowPicture,
        ShowTaskComplete
    }

    /// <summary>
    /// Written by tween callbacks and read by Update, which sets it back to None before starting a
    /// stage, so each stage starts once per value written.
    /// </summary>
    SceneType m_sceneState;

    /// <summary>
    /// Counts the enables; a tween callback of an earlier run sees another number and does nothing.
    /// </summary>
    int m_introRun;

    /// <summary>
    /// Set to the taskId of the mission the arrow points at, or of a random mission when all tasks
    /// are complete.
    /// </summary>
    public static int cityId = 0;

    [HowinInspectorLabel("logo初始时间")]
    public float logoInitTime = 1.5f;

    [HowinInspectorLabel("logo时间")]
    public float logoTime = 1.5f;

    [HowinInspectorLabel("生成城市间隔点时间")]
    public float pointTime = 0.2f;

    [HowinInspectorLabel("箭头指向等待时间")]
    public float arrowWaitTime = 2;

    [HowinInspectorLabel("箭头指向时间")]
    public float arrowTime = 2;

    [HowinInspectorLabel("地图放大时间")]
    public float mapScaleTime = 1f;

    [HowinInspectorLabel("图片放大时间")]
    public float pictureTime = 1f;

    [HowinInspectorLabel("选中图片超级放大时间")]
    public float bigPictureTime = 1f;

    [HowinInspectorLabel("图片放等待时间")]
    public float picWaitTime = 2;

    [HowinInspectorLabel("待机时间")]
    public float idleTime = 5f;


    [HowinInspectorLabel("logo初始位置")]
    public Vector3 logoSartPos = new Vector3(0, 480);

    [HowinInspectorLabel("logo初始比例")]
    public float startScale = 0.5f;

    [HowinInspectorLabel("logo运动到的位置")]
    public Vector3 logoEndPos = new Vector3(0, 226);

    [HowinInspectorLabel("logo运动后的比例")]
    public float endScale = 0.3f;

    [HowinInspectorLabel("图片运动到的位置")]
    public Vector3 picPos = new Vector3(0, -168);

    [HowinInspectorLabel("图片运动后的尺寸")]
    public Vector2 picSizeDelta = new Vector2(700, 420);

    [HowinInspectorLabel("地图的Alpha值")]
    public float alphaDefault = 0.1f;

    [HowinInspectorLabel("Alpha值消失时间")]
    public float alphaTime = 1.8f;

    [HowinInspectorLabel("地图放大倍数")]
    public Vector2 mapScale = new Vector2(3.7f, 2.86f);

    Vector2 targetRect = new Vector2(2355, 1430);
    Vector3 targetPos = new Vector3(696.9f, -97.7f);

    [HowinInspectorLabel("城市点放大倍数")]
    public float scaleCity = 1.5f;

    [HowinInspectorLabel("城市点放大倍数时间")]
    public float scaleTime1 = 1.5f;

    [HowinInspectorLabel("城市点回到最初倍数时间")]
    public float scaleTime2 = 0.5f;

    [HowinInspectorLabel("箭头Alpha值消失时间")]
    public float arrowAlphaTime = 1.8f;

    [HowinInspectorLabel("图片轮播时间")]
    public float picAutoTime = 5f;

    /// <summary>
    /// Replaced in Awake by the map's real position and size; InitMap restores both on every
    /// enable.
    /// </summary>
    Vector3 firstPos = new Vector3(0,168);
    Vector3 firstSizeDelta = new Vector2(665,385);
    float deltaTime;
    float picDeltaTime;
    /// <summary>
    /// True until the first InitDots has recorded all three photo layouts; later calls restore
    /// those layouts instead.
    /// </summary>
    bool firstNotice = true;

    /// <summary>
    /// Each photo's size and position as first recorded, indexed like the cityPic children;
    /// DoRandomImage shrinks a photo back to these values.
    /// </summary>
    Vector2[] picFirstDeltas = new Vector2[3];
    Vector2[] picFirstVectors = new Vector2[3];

    private void Awake()
    {
        // Captured before any tween changes the map, so that InitMap always restores the authored
        // layout.
        firstSizeDelta = mapImage.rectTransform.sizeDelta;
        firstPos = mapImage.transform.localPosition;
    }

    /// <summary>
    /// Every enable restarts from the logo. Clearing picAutoAnimation stops the photo rotation left
    /// from an earlier run; its pending callbacks and arrow call are dropped.
    /// </summary>
    private void OnEnable()
    {
        m_introRun++;
        CancelInvoke();
        picAutoAnimation = false;
        InitDots();
        InitMap();
        InitLogo();
        ResetArrow();
        JinBaoAnimatorCotroller.Instance.playEnter();
    }

    /// <summary>
    /// Counts continuous idle time on the character controller; any non-idle frame resets it. With
    /// idleTime 5, playAction is called after 5 s of unbroken idling, and the count then starts
    /// again from zero.
    /// </summary>
    void UpdateAnimation()
    {

        if (JinBaoAnimatorCotroller.Instance.IsIdle())
        {
            deltaTime += Time.deltaTime;
        }
        else
        {
            deltaTime = 0;
        }

        if (deltaTime > idleTime)
        {
            JinBaoAnimatorCotroller.Instance.playAction();
            deltaTime = 0;
        }
    }

    /// <summary>
    /// Acts as a one-shot flag: it is cleared before a swap starts and set again only when the new
    /// photo finishes enlarging, so swaps never overlap.
    /// </summary>
    bool picAutoAnimation = false;

    /// <summary>
    /// The picAutoTime countdown runs only while the flag is set, so it starts after each
    /// enlargement ends. With defaults, a swap begins 5 s after an enlargement and then takes 1 s
    /// to shrink and 1 s to grow.
    /// </summary>
    void UpdateAutoPic()
    {
        if (picAutoAnimation)
        {
            picDeltaTime += Time.deltaTime;

            if (picDeltaTime > picAutoTime)
            {
                picAutoAnimation = false;
                picDeltaTime = 0;
                DoRandomImage();
            }
        }
        else
        {
            picDeltaTime = 0;
        }

    }

    private void Update()
    {
        UpdateAutoPic();
        UpdateAnimation();
        // Clearing the state first means the stage started below does not restart on the next
        // frame; its own callback sets the next state later.
        if (m_sceneState == SceneType.ShowLogo)
        {
            m_sceneState = SceneType.None;
            DOLogoAnimation();
        }

        else if (m_sceneState == SceneType.ShowMap)
        {
            m_sceneState = SceneType.None;
            ShowCityPoint();
        }

        else if (m_sceneState == SceneType.ShowCity)
        {
            m_sceneState = SceneType.None;
            DOScaleMapAnimation();
        }
        else if (m_sceneState == SceneType.ShowPicture)
        {
            m_sceneState = SceneType.None;
            DoScaleCity();
        }

        else if (m_sceneState == SceneType.ShowTaskComplete)
        {
            m_sceneState = SceneType.None;
            // All tasks are complete, so the sequence ends here with the tip; no zoom or photos
            // follow.
            textTip.gameObject.SetActive(true);
            logo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Queue of cities still to reveal, consumed from the front by FindCity.
    /// </summary>
    List<TaskConfig> pendingCities;

    void ShowCityPoint()
    {
        dots.gameObject.SetActive(true);
        // A new list, so the removals in FindCity leave the list returned by DayMissions
        // unchanged.
        pendingCities = new List<TaskConfig>();

        List<TaskConfig> missions = TaskManger.instance.DayMissions();
        for (int i = 0; i < missions.Count; i++)
        {
            pendingCities.Add(missions[i]);
        }
        // With no missions for the day, the sequence stops after the map fade-in.
        if (pendingCities.Count == 0) return;
        FindCity();
    }

    /// <summary>
    /// Reveals pendingCities[0], then calls itself from the tween callback, so cities appear one after
    /// another. With defaults each takes 1.5 + 0.5 = 2 s. Needs a child of dots named after each
    /// city, holding "locationtext" (with an Outline) and "SpecialEffect".
    /// </summary>
    void FindCity()
    {

        Transform city = dots.FindChildByName(pendingCities[0].city);

        // Starting from scale zero makes the point grow in; it then overshoots to scaleCity and
        // settles back to one.
        city.localScale = Vector3.zero;
        city.gameObject.SetActive(true);

        // A city with state 1 shows a fixed label in place of its name, in yellow with a dark
        // outline.
        var cityName = pendingCities[0].state == 1 ? "已完成" : pendingCities[0].city;

        Text text = city.FindChildByName("locationtext").GetComponent<Text>();
        Transform trfEffect = city.FindChildByName("SpecialEffect");
        if (pendingCities[0].state == 1)
        {
            text.color = new Color(255 / 255.0f, 253 / 255.0f, 54 / 255.0f);

            text.GetComponent<Outline>().effectColor = new Color(61 / 255.0f, 28 / 255.0f, 6 / 255.0f);
        }
        else
        {
            text.color = Color.white;
        }
        // The special effect shows only on the city of the current mission.
        trfEffect.gameObject.SetActive(pendingCities[0].city == TaskManger.instance.GetMission().city);
        text.text = cityName;

        // Captured for the callback below; if the object is re-enabled before the callback runs,
        // m_introRun has changed and the callback stops.
        int run = m_introRun;
        Sequence seq = DOTween.Sequence();
        Tweener seq1 = city.DOScale(Vector3.one * scaleCity, scaleTime1);
        Tweener seq2 = city.DOScale(Vector3.one, scaleTime2).SetEase(Ease.InOutBounce);
        seq.Append(seq1);
        seq.Append(seq2);
        seq.AppendCallback(() =>
        {
            if (run != m_introRun) return;
            pendingCities.RemoveAt(0);
            if (pendingCities.Count == 0)
            {
                Invoke("ShowCityCallBack", arrowWaitTime);
            }
            else
            {
                FindCity();
            }

        });
    }

    /// <summary>
    /// Runs arrowWaitTime seconds after the last city appears. The arrow starts at the logo's
    /// position, and MeshImageCurve.ShowEffect gets the city transform and a callback that starts
    /// the map zoom and fades the arrow out while menghui fades to alpha 100/255.
    /// </summary>
    void ShowCityCallBack()
    {
        if(TaskManger.instance.IsTaskComplete())
        {
            m_sceneState = SceneType.ShowTaskComplete;
            cityId = TaskManger.instance.GetRandomMission().taskId;
            return;
        }


        TaskConfig mission = TaskManger.instance.GetMission();
        Debug.LogError(mission.city);
        Transform cityPoint = dots.FindChildByName(mission.city);
        Vector3 cityPos = cityPoint.localPosition;

        float distance = Vector3.Distance(logo.localPosition, cityPos);

        Debug.LogError(cityPos + "___" + logo.localPosition);

        // Angle between straight up and the logo-to-city direction, signed by which side the city
        // is on. Example: logo (0,226), city (100,126) gives a difference of (100,-100), distance
        // 141.4 and dot -100; acos(-0.707) is 135°, and the logo is not to the right, so the angle
        // is -135.
        float dot = Vector3.Dot(cityPos - logo.localPosition, Vector3.up);

        int deltaRight = (logo.localPosition.x > cityPos.x) ? 1 : -1;

        float angle = Mathf.Acos(dot / distance) * 180 / Mathf.PI * deltaRight;

        Debug.LogError(angle);

        arrowImage.color = new Color(1f, 1f, 1f, 1f);
        arrowImage.transform.localPosition = logo.localPosition;
        arrowImage.gameObject.SetActive(true);
        var meshImage = arrowImage.GetComponent<MeshImageCurve>();
        Transform target = cityPoint;
        System.Action showCityCallback = () =>
          {
              m_sceneState = SceneType.ShowCity;
              Sequence seq = DOTween.Sequence();

              Tweener seq0 = arrowImage.DOColor(new Color(1f, 1f, 1f, 0), arrowAlphaTime);
              Tweener seq4 = menghui.DOColor(new Color(1f, 1f, 1f, 100f / 255), arrowAlphaTime);
              seq.Append(seq0);
              seq.Join(seq4);
              seq.AppendCallback(() =>
              {
                  ResetArrow();
              });
          };

        meshImage.ShowEffect(target, showCityCallback);
        cityId = mission.taskId;
    }

    /// <summary>
    /// Hides the tip and every city point, loads the current mission's pictures into the photo
    /// images, and shrinks each photo to scale zero so that DoScaleCity can grow it.
    /// </summary>
    void InitDots()
    {
        textTip.gameObject.SetActive(false);

        for (int i = 0; i < dots.childCount; i++)
        {
            dots.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < dotScales.childCount; i++)
        {
            dotScales.GetChild(i).gameObject.SetActive(false);
        }

        for (int i = 0; i < cityPic.childCount; i++)
        {
            Image image = cityPic.GetChild(i).GetComponent<Image>();
            // Picture i goes to child i, so the mission needs at least as many pictures as cityPic
            // has children.
            image.SetSpriteCustom(TaskManger.instance.GetMission().GetPics()[i]);
            if (firstNotice)
            {
                picFirstDeltas[i] = image.rectTransform.sizeDelta;
                picFirstVectors[i] = cityPic.GetChild(i).localPosition;
                if(i == 2)
                     firstNotice = false;
            }
            else
            {
                image.rectTransform.sizeDelta = picFirstDeltas[i];
                cityPic.GetChild(i).localPosition = picFirstVectors[i];
            }
            
            cityPic.GetChild(i).transform.localScale = Vector3.zero;
        }
    }

    /// <summary>
    /// The map restarts at alphaDefault (0.1 by default) so that DOLogoAnimation can fade it to
    /// opaque; menghui starts fully transparent.
    /// </summary>
    public void InitMap()
    {
        mapImage.transform.localPosition = firstPos;
        mapImage.rectTransform.sizeDelta = firstSizeDelta;
        mapImage.transform.localScale = Vector3.one;
        mapImage.color = new Color(1f, 1f, 1f, alphaDefault);
        menghui.color = new Color(1f, 1f, 1f, 0);
    }

    void ResetArrow()
    {
        arrowImage.gameObject.SetActive(false);
        arrowImage.SetNativeSize();
    }

    /// <summary>
    /// Resets the stage state, then grows the logo from zero at logoSartPos to startScale (0.5 over
    /// 1.5 s with defaults) before the logo stage is requested.
    /// </summary>
    void InitLogo()
    {
        m_sceneState = SceneType.None;

        logo.gameObject.SetActive(true);
        logo.transform.localPosition = logoSartPos;
        logo.transform.localEulerAngles = Vector3.zero;
        logo.localScale = Vector3.zero;

        int run = m_introRun;
        Tweener seq1 = logo.DOScale(startScale, logoInitTime);
        seq1.OnComplete(() =>
        {
            if (run != m_introRun) return;
            m_sceneState = SceneType.ShowLogo;

        });
    }

    /// <summary>
    /// The logo move and shrink are joined with the map fade, so the callback fires after the
    /// longer of the two: with defaults, after 1.8 s (alphaTime) rather than 1.5 s (logoTime).
    /// </summary>
    void DOLogoAnimation()
    {
        int run = m_introRun;
        Sequence seq = DOTween.Sequence();
        Tweener seq1 = logo.DOLocalMove(logoEndPos, logoTime);
        Tweener seq2 = logo.DOScale(endScale, logoTime);
        Tweener seq3 = mapImage.DOColor(new Color(1f, 1f, 1f, 1f), alphaTime);
        seq.Append(seq1);
        seq.Join(seq2);
        seq.Join(seq3);

        seq.AppendCallback(() =>
        {
            if (run != m_introRun) return;
            m_sceneState = SceneType.ShowMap;

        });
    }

    /// <summary>
    /// Zooms the map by mapScale while moving it to TaskManger.instance.TargetPos(); when the zoom
    /// ends, the logo is hidden and the photo stage is requested.
    /// </summary>
    void DOScaleMapAnimation()
    {
        int run = m_introRun;
        Tweener seq2 = mapImage.rectTransform.DOScale(mapScale, mapScaleTime);
        Tweener seq3 = mapImage.transform.DOLocalMove(TaskManger.instance.TargetPos(), mapScaleTime);
        Sequence seq = DOTween.Sequence();

        seq.Append(seq2);
        seq.Join(seq3);
        seq.Delay();

        seq.AppendCallback(() =>
        {
            if (run != m_introRun) return;
            logo.gameObject.SetActive(false);

            m_sceneState = SceneType.ShowPicture;

        });
    }

    /// <summary>
    /// Filled in by DoScaleCity; DoRandomImage reads it, so the rotation depends on DoScaleCity
    /// having run first.
    /// </summary>
    Image[] images = new Image[3];

    /// <summary>
    /// All three photos start at the mission city's point and fly one after another to their own
    /// spots while growing to scale one (3 × pictureTime, or 3 s with defaults). After picWaitTime,
    /// the third photo is enlarged to picPos and picSizeDelta, and then the rotation is switched
    /// on.
    /// </summary>
    void DoScaleCity()
    {
        TaskConfig mission = TaskManger.instance.GetMission();
        Transform cityPoint = dots.FindChildByName(mission.city);

        if (cityPoint == null)
        {
            Debug.LogError("Scale City Not Found !!!!");
            return;
        }
        cityPoint.gameObject.SetActive(true);

        Vector3 cityPos = cityPoint.localPosition;

        // Converts the city point from dots' local space to world space and then into cityPic's
        // local space, so the photos start on top of the city.
        Vector3 dirPos = cityPic.InverseTransformPoint(dots.TransformPoint(cityPos));

        if (cityPic.childCount != 3)
        {
            Debug.LogError("cityPic Not Found !!!!");
            return;
        }

        images = cityPic.GetComponentsInChildren<Image>(true);
        Vector3 firstPicPos = images[0].transform.localPosition;
        Vector3 secondPicPos = images[1].transform.localPosition;
        m_noticePos = images[2].transform.localPosition;
        Vector3 thirdPicPos = m_noticePos == Vector3.zero ? images[2].transform.localPosition : m_noticePos;

        for (int i = 0; i < 3; i++)
        {
            images[i].transform.localPosition = dirPos;
        }

        int run = m_introRun;
        Sequence seq = DOTween.Sequence();
        Tweener seq0 = images[0].transform.DOLocalMove(firstPicPos, pictureTime);
        Tweener seq2 = images[0].transform.DOScale(Vector3.one, pictureTime);
        Tweener seq3 = images[1].transform.DOLocalMove(secondPicPos, pictureTime);
        Tweener seq5 = images[1].transform.DOScale(Vector3.one, pictureTime);
        Tweener seq6 = images[2].transform.DOLocalMove(thirdPicPos, pictureTime);
        Tweener seq8 = images[2].transform.DOScale(Vector3.one, pictureTime);
        seq.Append(seq0);
        seq.Join(seq2);
        seq.Append(seq3);
        seq.Join(seq5);
        seq.Append(seq6);
        seq.Join(seq8);

        seq.AppendInterval(picWaitTime);
        seq.AppendCallback(() =>
        {
            if (run != m_introRun) return;
            Sequence bigSeq = DOTween.Sequence();
            m_sceneState = SceneType.None;
            // Marks the third photo as the enlarged one, for DoRandomImage to shrink first.
            m_noticeIdx = 2;
            Tweener seq9 = images[2].transform.DOLocalMove(picPos, bigPictureTime);
            Tweener seq10 = images[2].rectTransform.DOSizeDelta(picSizeDelta, bigPictureTime);

            bigSeq.Append(seq9);
            bigSeq.Join(seq10);

            bigSeq.AppendCallback(() =>
            {
                if (run == m_introRun) picAutoAnimation = true;
            });
        });

    }

    /// <summary>
    /// Index into images of the photo that is currently enlarged.
    /// </summary>
    int m_noticeIdx;

    /// <summary>
    /// Redraws until it gets an index other than the enlarged one. Random.Range with ints excludes
    /// the upper bound, so the index is 0 to 2 and each draw succeeds two times in three. The
    /// current photo shrinks back to its recorded layout, and then the chosen photo enlarges.
    /// </summary>
    void DoRandomImage()
    {
        int idx = Random.Range(0, 3);
        if (idx == m_noticeIdx)
        {
            DoRandomImage();
            return;
        }

        int run = m_introRun;
        Sequence seq1 = DOTween.Sequence();
        Tweener seq0 = images[m_noticeIdx].transform.DOLocalMove(picFirstVectors[m_noticeIdx], bigPictureTime);
        Tweener seq2 = images[m_noticeIdx].rectTransform.DOSizeDelta(picFirstDeltas[m_noticeIdx], bigPictureTime);
        seq1.Append(seq0);
        seq1.Join(seq2);
        seq1.AppendCallback(() =>
        {
            if (run != m_introRun) return;
            m_noticeIdx = idx;

            // Moving the photo to the last sibling draws it above the other two while it is large.
            images[idx].transform.SetAsLastSibling();
            Sequence bigSeq = DOTween.Sequence();
            Tweener seq9 = images[idx].transform.DOLocalMove(picPos, bigPictureTime);
            Tweener seq10 = images[idx].rectTransform.DOSizeDelta(picSizeDelta, bigPictureTime);
            bigSeq.Append(seq9);
            bigSeq.Join(seq10);
            bigSeq.AppendCallback(() =>
            {
                if (run == m_introRun) picAutoAnimation = true;
            });

        });
    }

    Vector3 m_noticePos = Vector3.zero;

}
