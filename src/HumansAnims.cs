/*
 * Drives a legacy Animation component for a human character through a small state machine that
 * runs every frame. Update picks one mode from HumansState. In Game mode, PlayID chooses which
 * clip to cross-fade; BackIdle and Idles then rewrite PlayID when a clip has run out, and Dies
 * hides the object once the Die clip ends. AnimSet, called from Start, copies each clip's speed
 * and wrap mode from the inspector before any playback. The CG and RideShark modes run their own
 * short sequences, keyed by CGID and RideAnimID.
 */
using UnityEngine;


public class HumansAnims : MonoBehaviour
{
    /// <summary>
    /// Each clip is paired with an animValue whose speed and wrapMode AnimSet applies. Every use
    /// tests the clip reference first, so an unassigned clip is skipped rather than played.
    /// </summary>
    [System.Serializable]
    public class allanims
    {
        public AnimationClip Idle_01;

        public animValue Idle_01Value;

        public AnimationClip Idle_02;

        public animValue Idle_02Value;

        public AnimationClip Idle_03;

        public animValue Idle_03Value;

        public AnimationClip Idle_04;

        public animValue Idle_04Value;

        public AnimationClip Jump;

        public animValue JumpValue;

        public AnimationClip Down;

        public animValue DownValue;

        public AnimationClip GetMoney;

        public animValue GetMoneyValue;

        public AnimationClip Beaten_01;

        public animValue Beaten_01Value;

        public AnimationClip Beaten_02;

        public animValue Beaten_02Value;

        public AnimationClip Die;

        public animValue DieValue;
    }

    [System.Serializable]
    public class CGAnims
    {
        public AnimationClip CG;

        public animValue CGValue;

        public AnimationClip CGIdle;

        public animValue CGIdleValue;
    }

    [System.Serializable]
    public class RideAnims
    {
        public AnimationClip RideIdle;

        public animValue RideIdleValue;

        public AnimationClip Ride02;

        public animValue Ride02Value;

        public AnimationClip Ride03;

        public animValue Ride03Value;
    }


    /// <summary>
    /// All clips are addressed through this component by clip name, so an assigned clip has to be
    /// one of its states.
    /// </summary>
    private Animation Self;

    public humansState HumansState;

    /// <summary>
    /// Codes, as PlayAnims reads them: 1–4 are idles, 11 Jump, 12 Down, 21 GetMoney, 31 and 32
    /// Beaten, 41 Die. Any other value starts nothing new. The field is public, so it can be set
    /// from outside to request a clip.
    /// </summary>
    public int PlayID;

    public allanims Anim;

    public CGAnims CGAnim;

    public RideAnims RideAnim;

    /// <summary>
    /// Measured in Idle_01 lengths through normalizedTime, so 2 means a different idle is picked
    /// after two full plays of Idle_01 (see Idles).
    /// </summary>
    public float Idle_01Time = 2f;

    /// <summary>
    /// Set by Dies; once true, GameMode stops playing and switching clips, and nothing here clears
    /// it.
    /// </summary>
    public bool  HasDie;

    void Start()
    {
        Self = GetComponent<Animation>();
        // Must follow the GetComponent call, because AnimSet indexes Self.
        AnimSet();
    }

    void Update()
    {
        // At most one mode runs per frame, because HumansState holds a single value.
        if (HumansState == humansState.CG) CGMode();
        if (HumansState == humansState.Game) GameMode();
        if (HumansState == humansState.Over) OverMode();
        if (HumansState == humansState.RideShark) RideSharkMode();
    }


    void CGMode()
    {
        PlayCG();
    }

    void GameMode()
    {
        if (!HasDie)
        {
            // Plays the clip for the current PlayID first; if BackIdle or Idles changes PlayID,
            // the new clip starts on the next frame.
            PlayAnims();
            BackIdle();
            Idles();

        }
        // Runs outside the HasDie guard; it rewinds Die to 0 when it fires, so the same playback
        // cannot trigger it again.
        Dies();
    }

    void OverMode()
    {
    }

    public void CheckState()
    {
        // When PlayID is 41 this performs the same hide, rewind and reset as Dies, but without
        // waiting for the clip to end and without setting HasDie.
        if (Anim.Die && PlayID == 41)
        {
            gameObject.SetActiveRecursively(false);
            Self[Anim.Die.name].normalizedTime = 0;
            PlayID = 1;
        }
    }

    void RideSharkMode()
    {
        PlayRideAnim();
    }

    void AnimSet()
    {
        // Each block applies only when its clip is assigned, since indexing Self needs the clip's
        // name.
        if (Anim.Idle_01)
        {
            Self[Anim.Idle_01.name].speed = Anim.Idle_01Value.speed;
            Self[Anim.Idle_01.name].wrapMode = Anim.Idle_01Value.wrapMode;
        }

        if (Anim.Idle_02)
        {
            Self[Anim.Idle_02.name].speed = Anim.Idle_02Value.speed;
            Self[Anim.Idle_02.name].wrapMode = Anim.Idle_02Value.wrapMode;
        }

        if (Anim.Idle_03)
        {
            Self[Anim.Idle_03.name].speed = Anim.Idle_03Value.speed;
            Self[Anim.Idle_03.name].wrapMode = Anim.Idle_03Value.wrapMode;
        }

        if (Anim.Idle_04)
        {
            Self[Anim.Idle_04.name].speed = Anim.Idle_04Value.speed;
            Self[Anim.Idle_04.name].wrapMode = Anim.Idle_04Value.wrapMode;
        }

        if (Anim.Jump)
        {
            Self[Anim.Jump.name].speed = Anim.JumpValue.speed;
            Self[Anim.Jump.name].wrapMode = Anim.JumpValue.wrapMode;
        }

        if (Anim.Down)
        {
            Self[Anim.Down.name].speed = Anim.DownValue.speed;
            Self[Anim.Down.name].wrapMode = Anim.DownValue.wrapMode;
        }

        if (Anim.GetMoney)
        {
            Self[Anim.GetMoney.name].speed = Anim.GetMoneyValue.speed;
            Self[Anim.GetMoney.name].wrapMode = Anim.GetMoneyValue.wrapMode;
        }

        if (Anim.Beaten_01)
        {
            Self[Anim.Beaten_01.name].speed = Anim.Beaten_01Value.speed;
            Self[Anim.Beaten_01.name].wrapMode = Anim.Beaten_01Value.wrapMode;
        }

        if (Anim.Beaten_02)
        {
            Self[Anim.Beaten_02.name].speed = Anim.Beaten_02Value.speed;
            Self[Anim.Beaten_02.name].wrapMode = Anim.Beaten_02Value.wrapMode;
        }

        if (Anim.Die)
        {
            Self[Anim.Die.name].speed = Anim.DieValue.speed;
            Self[Anim.Die.name].wrapMode = Anim.DieValue.wrapMode;
        }

        if (CGAnim.CG)
        {
            Self[CGAnim.CG.name].speed = CGAnim.CGValue.speed;
            Self[CGAnim.CG.name].wrapMode = CGAnim.CGValue.wrapMode;
        }

        if (CGAnim.CGIdle)
        {
            Self[CGAnim.CGIdle.name].speed = CGAnim.CGIdleValue.speed;
            Self[CGAnim.CGIdle.name].wrapMode = CGAnim.CGIdleValue.wrapMode;
        }

        if (RideAnim.RideIdle)
        {
            Self[RideAnim.RideIdle.name].speed = RideAnim.RideIdleValue.speed;
            Self[RideAnim.RideIdle.name].wrapMode = RideAnim.RideIdleValue.wrapMode;
        }

        if (RideAnim.Ride02)
        {
            Self[RideAnim.Ride02.name].speed = RideAnim.Ride02Value.speed;
            Self[RideAnim.Ride02.name].wrapMode = RideAnim.Ride02Value.wrapMode;
        }

        if (RideAnim.Ride03)
        {
            Self[RideAnim.Ride03.name].speed = RideAnim.Ride03Value.speed;
            Self[RideAnim.Ride03.name].wrapMode = RideAnim.Ride03Value.wrapMode;
        }
    }

    void PlayAnims()
    {
        // Called every frame with the current PlayID; CrossFade to a clip that is already playing
        // keeps it going rather than rewinding it. The fade is 0.4 s for Idle_01 and 0.01 s for
        // hits and Die, so those cut in almost at once.
        if (PlayID == 1 && Anim.Idle_01) Self.CrossFade(Anim.Idle_01.name, 0.4f);
        else if (PlayID == 2 && Anim.Idle_02) Self.CrossFade(Anim.Idle_02.name, 0.2f);
        else if (PlayID == 3 && Anim.Idle_03) Self.CrossFade(Anim.Idle_03.name, 0.2f);
        else if (PlayID == 4 && Anim.Idle_04) Self.CrossFade(Anim.Idle_04.name, 0.2f);

        else if (PlayID == 11 && Anim.Jump) Self.CrossFade(Anim.Jump.name, 0.1f);
        else if (PlayID == 12 && Anim.Down) Self.CrossFade(Anim.Down.name, 0.1f);
        else if (PlayID == 21 && Anim.GetMoney) Self.CrossFade(Anim.GetMoney.name, 0.2f);

        else if (PlayID == 31 && Anim.Beaten_01) Self.CrossFade(Anim.Beaten_01.name, 0.01f);
        else if (PlayID == 32 && Anim.Beaten_02) Self.CrossFade(Anim.Beaten_02.name, 0.01f);
        else if (PlayID == 41 && Anim.Die) Self.CrossFade(Anim.Die.name, 0.01f);
    }

    void BackIdle()
    {
        // Once a clip passes normalizedTime 1, PlayID returns to idle. Idle variants and Down pick
        // Random.Range(1, 5), which is 1–4 because the upper bound is exclusive; the others go to
        // 1. Example: PlayID 3 at 1.02 rerolls, and a repeated 3 rerolls again next frame while
        // Idle_03 is still above 1.
        if (PlayID == 2 && Anim.Idle_02 && Self[Anim.Idle_02.name].normalizedTime > 1) PlayID = Random.Range(1, 5);
        else if (PlayID == 3 && Anim.Idle_03 && Self[Anim.Idle_03.name].normalizedTime > 1) PlayID = Random.Range(1, 5);
        else if (PlayID == 4 && Anim.Idle_04 && Self[Anim.Idle_04.name].normalizedTime > 1) PlayID = Random.Range(1, 5);

        else if (PlayID == 11 && Anim.Jump && Self[Anim.Jump.name].normalizedTime > 1) PlayID = 1;
        else if (PlayID == 12 && Anim.Down && Self[Anim.Down.name].normalizedTime > 1)
        {
            // While the character is rolling, PlayID stays 12 and Down keeps playing.
            if (!PlayerControl.Instance.character.isRoll)
                 PlayID = Random.Range(1, 5);
        }
        else if (PlayID == 21 && Anim.GetMoney && Self[Anim.GetMoney.name].normalizedTime > 1) PlayID = 1;

        else if (PlayID == 31 && Anim.Beaten_01 && Self[Anim.Beaten_01.name].normalizedTime > 1) PlayID = 1;
        else if (PlayID == 32 && Anim.Beaten_02 && Self[Anim.Beaten_02.name].normalizedTime > 1) PlayID = 1;
    }

    int CGID;
    /// <summary>
    /// CGID latches to 1 once the CG clip has played through (at once when no CG clip is set), and
    /// from then on the scene holds on CGIdle.
    /// </summary>
    void PlayCG()
    {
        if (CGAnim.CG && CGID == 0) Self.CrossFade(CGAnim.CG.name, 0.01f);

        if (CGAnim.CGIdle)
        {
            // With no CG clip set, the latch trips on the first call, so CGIdle plays straight
            // away.
            if (!CGAnim.CG || Self[CGAnim.CG.name].normalizedTime > 1) CGID = 1;
            if (CGID == 1) Self.CrossFade(CGAnim.CGIdle.name, 0.01f);
        }
    }

    void Idles()
    {
        // Only fires while PlayID is 1. Random.Range(2, 5) gives 2, 3 or 4, so Idle_01 is never
        // chosen again directly.
        if (Anim.Idle_01 && Self[Anim.Idle_01.name].normalizedTime > Idle_01Time && PlayID == 1) PlayID = Random.Range(2, 5);
    }

    void OnDisable()
    {

    }

    void Dies()
    {
        // Once Die has played past its end, this hides the object and its children, then rewinds
        // Die, sets PlayID back to 1 and sets HasDie.
        if (Anim.Die && Self[Anim.Die.name].normalizedTime > 1)
        {
            gameObject.SetActiveRecursively(false);
            Self[Anim.Die.name].normalizedTime = 0;
            PlayID = 1;
            HasDie = true;
        }
    }

    /// <summary>
    /// 0 plays RideIdle, 1 plays Ride02, 2 plays Ride03.
    /// </summary>
    int RideAnimID;
    void PlayRideAnim()
    {
        if (RideAnim.RideIdle && RideAnimID == 0) Self.CrossFade(RideAnim.RideIdle.name, 0.01f);

        if (RideAnim.RideIdle)
        {
            // After two RideIdle lengths, Random.Range(1, 3) picks 1 or 2.
            if (Self[RideAnim.RideIdle.name].normalizedTime > 2f)
            {
                RideAnimID = Random.Range(1, 3);
            }

            if (RideAnimID == 1 && RideAnim.Ride02) Self.CrossFade(RideAnim.Ride02.name, 0.01f);
            else if (RideAnimID == 2 && RideAnim.Ride03) Self.CrossFade(RideAnim.Ride03.name, 0.01f);

            // When the chosen ride clip passes its end, RideAnimID drops back to 0, so RideIdle
            // fades in again on the next frame.
            if (RideAnim.Ride02 && Self[RideAnim.Ride02.name].normalizedTime > 1) RideAnimID = 0;
            if (RideAnim.Ride03 && Self[RideAnim.Ride03.name].normalizedTime > 1) RideAnimID = 0;
        }
    }
}
