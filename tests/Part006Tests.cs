/*
 * Checks small game behaviours one per test, each on a fresh GameObject, with time advanced
 * through FrameDriver and device state set through Screen and Input. xUnit builds a new instance
 * for every test, so the constructor and Dispose run around each one. Both reset FrameDriver.
 * Dispose also puts the screen back to 1280x720 and clears the touches, so a test that changes
 * them leaves nothing for the next. Most expected numbers are traced from the behaviours'
 * arithmetic against FrameDriver's fixed step.
 */
using System;
using UnityEngine;
using Xunit;

// 006: the small behaviours of job 24, each on an object in the engine stand-in.
public class Part006Tests : IDisposable
{
    public Part006Tests()
    {
        // Time must start from zero in every test, because the CameraTarget, drop-window and wave
        // numbers below are computed from elapsed time.
        FrameDriver.Reset();
    }

    public void Dispose()
    {
        FrameDriver.Reset();
        // The ScreenAutoset tests shrink or reshape the screen; without this a later test would
        // start from their size.
        Screen.SetResolution(1280, 720, true);
        Input.SetTouches();
    }

    static Transform Named(string name)
    {
        return new GameObject(name).transform;
    }

    [Fact]
    public void GameObjectNameComparer_SortsTransformsByName()
    {
        // The array is object[], so Array.Sort uses the comparer as a non-generic IComparer; every
        // element must be a Transform or the cast in the assert fails.
        object[] list = { Named("Point_3"), Named("Point_1"), Named("Point_2") };

        Array.Sort(list, new GameObjectNameComparer());

        Assert.Equal(new[] { "Point_1", "Point_2", "Point_3" }, Array.ConvertAll(list, t => ((Transform)t).name));
    }

    [Fact]
    public void CameraTarget_EasesToTheHeightOverFrames()
    {
        CameraTarget target = new GameObject("CameraTarget").AddComponent<CameraTarget>();

        FrameDriver.RunFrames(1);
        // One frame: Lerp(0, 11, deltaTime * damp) = 11 * (1/30 * 5).
        Assert.Equal(11f / 6f, target.transform.localPosition.y, 3);
        // z is already 15 after a single frame, so unlike y it is set directly rather than eased.
        Assert.Equal(15f, target.transform.localPosition.z);

        // Each frame closes 1/6 of the remaining gap, so after 61 frames the gap is 11 * (5/6)^61,
        // about 0.0002, which reads as 11 to two decimals.
        FrameDriver.RunFrames(60);
        Assert.Equal(11f, target.transform.localPosition.y, 2);
        Assert.Equal(0f, target.transform.localPosition.x);
    }

    static EndlessDropManager DropManager(params EndLessDropConfig[] sections)
    {
        // dropConfigs is assigned right after AddComponent and before any frame runs, so the
        // manager sees these sections from its first frame.
        EndlessDropManager manager = new GameObject("EndlessDropManager").AddComponent<EndlessDropManager>();
        manager.dropConfigs = sections;
        return manager;
    }

    static EndLessDropConfig Section(float start, float end, params string[] items)
    {
        return new EndLessDropConfig { startTime = start, endTime = end, dropItems = items };
    }

    [Fact]
    public void EndlessDrop_ItemBelowMinCountDropsFirstThenTakesTheLowerChance()
    {
        EndlessDropManager manager = DropManager(Section(0f, 100f, "7_1_3", "9_0_2"));
        Assert.Same(manager, EndlessDropManager.Instance);
        manager.lowCountPer = 1f;
        manager.overCountPer = 0f;
        // Three frames at 1/30 s put elapsed time at 0.1 s, inside the 0 to 100 window, before the
        // manager is asked for an id.
        FrameDriver.RunFrames(3);

        // 7 is under its minimum of 1: certain drop, and only one id per call.
        Assert.Equal(7, manager.GetCurSpawnId());
        // 7 has reached its minimum and 9's minimum is 0: both now take overCountPer (0 here).
        Assert.Equal(-1, manager.GetCurSpawnId());

        manager.overCountPer = 1f;
        // With the over-minimum chance at 1, 7 drops again: it has dropped once, below its maximum
        // of 3, and it still comes before 9.
        Assert.Equal(7, manager.GetCurSpawnId());
    }

    [Fact]
    public void EndlessDrop_FollowsTheTimeWindows()
    {
        // Windows 0 to 2 and 4 to 10 leave a gap from 2 to 4; each window's half point is 1 and 7.
        EndlessDropManager manager = DropManager(Section(0f, 2f, "5_1_1"), Section(4f, 10f, "6_1_1"));
        manager.lowCountPer = 0f;
        manager.overTimePer = 1f;
        manager.overCountPer = 0f;

        FrameDriver.RunSeconds(0.5f);
        // First half of the window: below minimum, chance lowCountPer.
        Assert.Equal(-1, manager.GetCurSpawnId());

        FrameDriver.RunSeconds(1f);
        // Past half of the window: chance overTimePer.
        Assert.Equal(5, manager.GetCurSpawnId());

        // Elapsed time is now 3 s, inside the gap.
        FrameDriver.RunSeconds(1.5f);
        // Between the windows nothing drops.
        Assert.Null(manager.GetCurDropConfig());
        Assert.Equal(-1, manager.GetCurSpawnId());

        FrameDriver.RunSeconds(6f);
        // t = 9 in the second window (past its half): its own item, counted from zero.
        Assert.Equal(6, manager.GetCurSpawnId());
        // Second call in the same window: 6 has reached its minimum of 1, so overCountPer (0)
        // applies even past the half and nothing drops.
        Assert.Equal(-1, manager.GetCurSpawnId());
    }

    [Fact]
    public void EndlessDrop_SkipsAnEntryThatIsNotIdMinMax()
    {
        // "4_1" has only two fields and is skipped without stopping the read of "7_1_3", which
        // then drops with certainty because it is below its minimum and lowCountPer is 1.
        EndlessDropManager manager = DropManager(Section(0f, 100f, "4_1", "7_1_3"));
        manager.lowCountPer = 1f;
        FrameDriver.RunFrames(3);

        Assert.Equal(7, manager.GetCurSpawnId());
    }

    /// <summary>
    /// Worked sizes against a 720x1280 design (ratio 0.5625): 1536x2048 has ratio 0.75, wider, so
    /// width becomes 1280 * 0.75 = 960 and then 961; 1080x2160 has ratio 0.5, taller, so height
    /// becomes 720 / 0.5 = 1440 with width 721.
    /// </summary>
    [Theory]
    [InlineData(1080, 1920, 721, 1280)]   // same shape as the design: 720x1280, width parity flipped
    [InlineData(1536, 2048, 961, 1280)]   // wider screen: width grows to 1280 * 0.75
    [InlineData(1080, 2160, 721, 1440)]   // taller screen: height grows to 720 / 0.5
    [InlineData(480, 800, 480, 800)]      // screen smaller than the design: left as it is
    public void ScreenAutoset_FitsTheDesignSizeToTheScreen(int nativeW, int nativeH, int w, int h)
    {
        // The native size is set first and the assert follows AddComponent with no frame run, so
        // the size is applied when the component is added.
        Screen.SetResolution(nativeW, nativeH, true);

        new GameObject("ScreenAutoset").AddComponent<ScreenAutoset>();

        Assert.Equal(w, Screen.width);
        Assert.Equal(h, Screen.height);
    }

    [Fact]
    public void ScreenAutoset_ResumeReappliesTheSizeWithTheOtherWidthParity()
    {
        Screen.SetResolution(1080, 1920, true);
        GameObject go = new GameObject("ScreenAutoset");
        go.AddComponent<ScreenAutoset>();
        Assert.Equal(721, Screen.width);

        // Pausing leaves the size alone. Each resume applies it again with the width parity
        // flipped: 721, then 720, then 721.
        go.SendMessage("OnApplicationPause", true);
        Assert.Equal(721, Screen.width);

        go.SendMessage("OnApplicationPause", false);
        Assert.Equal(720, Screen.width);
        Assert.Equal(1280, Screen.height);

        go.SendMessage("OnApplicationPause", false);
        Assert.Equal(721, Screen.width);
    }

    static Touch Finger(float x, float y)
    {
        // Only the position is set; Scroll is expected to work from positions alone as touches
        // appear and disappear.
        return new Touch { position = new Vector2(x, y) };
    }

    /// <summary>
    /// Each swipe is measured from where the touch began, (100,100), against a 15 pixel threshold.
    /// Signs: left 1, right -1, up 2, down -2. For example, (60,105) is 40 pixels left, so it
    /// returns 1.
    /// </summary>
    [Fact]
    public void Scroll_GivesOneSwipePerTouch()
    {
        Scroll scroll = new GameObject("Scroll").AddComponent<Scroll>();
        Assert.Equal(0, scroll.GetScrollResult());

        Input.SetTouches(Finger(100, 100));
        Assert.Equal(0, scroll.GetScrollResult());          // start of the touch
        Input.SetTouches(Finger(90, 102));
        Assert.Equal(0, scroll.GetScrollResult());          // under 15 pixels
        Input.SetTouches(Finger(60, 105));
        Assert.Equal(1, scroll.GetScrollResult());          // left
        Input.SetTouches(Finger(10, 105));
        Assert.Equal(0, scroll.GetScrollResult());          // same touch: no second swipe

        Input.SetTouches();
        Assert.Equal(0, scroll.GetScrollResult());          // lifted
        Input.SetTouches(Finger(100, 100));
        Assert.Equal(0, scroll.GetScrollResult());
        Input.SetTouches(Finger(104, 160));
        Assert.Equal(2, scroll.GetScrollResult());          // up

        Input.SetTouches();
        // The lift and the new touch must each be seen by one call so Scroll starts a fresh touch;
        // their results are not checked.
        scroll.GetScrollResult();
        Input.SetTouches(Finger(100, 100));
        scroll.GetScrollResult();
        Input.SetTouches(Finger(130, 95));
        Assert.Equal(-1, scroll.GetScrollResult());         // right

        Input.SetTouches();
        scroll.GetScrollResult();
        Input.SetTouches(Finger(100, 100));
        scroll.GetScrollResult();
        Input.SetTouches(Finger(98, 40));
        Assert.Equal(-2, scroll.GetScrollResult());         // down
    }

    [Fact]
    public void ScreenLineRender_FollowsTheMainCameraUntilDestroyed()
    {
        GameObject cam = new GameObject("Main Camera");
        // The tag lets Camera.main find this object.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 2, -10);

        GameObject line = new GameObject("Line");
        TrailRenderer trail = line.AddComponent<TrailRenderer>();
        // The trail starts disabled so the assert can show that startTrail turns it on.
        trail.enabled = false;
        ScreenLineRender render = line.AddComponent<ScreenLineRender>();

        render.startTrail();
        Assert.Same(cam.transform, line.transform.parent);
        // The line is parented to the camera and placed 3.3 units ahead of it on z: -10 + 3.3 =
        // -6.7, with x and y the camera's.
        Assert.Equal(new Vector3(0, 2, -6.7f), line.transform.position);
        Assert.True(trail.enabled);

        render.stopTrail();
        Assert.False(trail.enabled);

        render.destroyThis();
        // Destroy takes effect at the end of a frame, so one frame is run before checking. The ==
        // null test uses Unity's overloaded equality for destroyed objects.
        FrameDriver.RunFrames(1);
        Assert.True(line == null);
        Assert.Equal(0, cam.transform.childCount);
    }

    [Fact]
    public void CanbeKick_EachTriggerEntryPushesForwardAndUp()
    {
        GameObject box = new GameObject("Box");
        Rigidbody rb = box.AddComponent<Rigidbody>();
        // Gravity is off at first so the assert can show that the trigger entry turns it on.
        rb.useGravity = false;
        box.AddComponent<CanbeKick>();
        box.transform.rotation = Quaternion.Euler(0, 90, 0);   // forward is +x
        Collider player = new GameObject("Player").AddComponent<BoxCollider>();

        box.SendMessage("OnTriggerEnter", player);
        Assert.True(rb.useGravity);
        Vector3 once = rb.velocity;
        Assert.True(once.x > 0f && once.y > 0f);
        Assert.Equal(0f, once.z, 4);
        // Equal x and y with z at 0 means the push goes along forward and up in equal parts.
        Assert.Equal(once.x, once.y, 4);

        box.SendMessage("OnTriggerEnter", player);
        // The second entry doubles x, so each push adds to the velocity rather than replacing it.
        Assert.Equal(once.x * 2f, rb.velocity.x, 4);
    }

    [Fact]
    public void PlayRandomAniFrame_StartsTheClipAtARandomTime()
    {
        // A fixed seed makes the four start times repeatable. The Animation sits on a child named
        // Model, so PlayRandomAniFrame must reach it from the parent.
        UnityEngine.Random.InitState(6);
        float[] times = new float[4];
        for (int i = 0; i < times.Length; i++)
        {
            GameObject prop = new GameObject("Prop" + i);
            GameObject model = new GameObject("Model");
            model.transform.parent = prop.transform;
            Animation anim = model.AddComponent<Animation>();
            anim.clip = new AnimationClip { name = "Swim", length = 2f };

            prop.AddComponent<PlayRandomAniFrame>();

            Assert.True(anim.IsPlaying("Swim"));
            times[i] = anim["Swim"].time;
            Assert.InRange(times[i], 0f, 2f);
        }
        Assert.NotEqual(times[0], times[1]);
    }

    [Fact]
    public void WaveObstacle_BobsOnTheCurveOutOfStepByPosition()
    {
        // A straight line curve: value = time.
        AnimationCurve line = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(100, 100, 1, 1));
        Transform a = Named("A");
        a.position = new Vector3(2, 5, 3);
        Transform b = Named("B");
        b.position = new Vector3(0, 5, 0);
        WaveObstacleAttribute waveA = new WaveObstacleAttribute { WaterClip = line };
        WaveObstacleAttribute waveB = new WaveObstacleAttribute { WaterClip = line };
        // WaveObstacleAttribute is created with new, not added as a component, so Init and Update
        // are called by hand; Init takes the starting position.
        waveA.Init(a);
        waveB.Init(b);

        FrameDriver.RunFrames(3);
        waveA.Update();
        waveB.Update();

        // Curve at (time + z + x), added to the starting height.
        Assert.Equal(5f + Time.time + 5f, a.localPosition.y, 3);
        Assert.Equal(5f + Time.time, b.localPosition.y, 3);
        Assert.Equal(2f, a.localPosition.x);
        Assert.Equal(3f, a.localPosition.z);
    }
}
