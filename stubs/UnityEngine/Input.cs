// Stand-in for UnityEngine.Input, Touch and TouchPhase: the mouse and touches as the host (or a test) presses them.
// Not Unity API: Input.Click / Input.SetTouches, which stand in for the player's finger.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly int[] downFrame = { -1, -1, -1 };
        static Touch[] touchList = new Touch[0];

        public static Vector3 mousePosition { get; private set; }

        public static bool touchSupported { get { return false; } }
        public static int touchCount { get { return touchList.Length; } }
        public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchList.Length) throw new System.ArgumentException("Index out of bounds.");
            return touchList[index];
        }

        // A click lasts one frame: the button goes down in the next frame and up in the one after.
        public static bool GetMouseButtonDown(int button) { return Valid(button) && Time.frameCount == downFrame[button]; }
        public static bool GetMouseButton(int button) { return Valid(button) && Time.frameCount == downFrame[button]; }
        public static bool GetMouseButtonUp(int button) { return Valid(button) && downFrame[button] >= 0 && Time.frameCount == downFrame[button] + 1; }

        static bool Valid(int button)
        {
            if (button < 0 || button > 2) throw new System.ArgumentException("Invalid mouse button index.");
            return true;
        }

        // Forgets clicks and touches (for FrameDriver.Reset, which restarts the frame count).
        internal static void Reset()
        {
            for (int i = 0; i < downFrame.Length; i++) downFrame[i] = -1;
            touchList = new Touch[0];
            mousePosition = Vector3.zero;
        }

        /// <summary>Not Unity API: a click of the button at a screen point, seen by the next frame FrameDriver runs.</summary>
        public static void Click(int button, Vector3 position)
        {
            mousePosition = position;
            downFrame[button] = Time.frameCount + 1;
        }

        /// <summary>Not Unity API: a left click at the middle of the screen.</summary>
        public static void Click()
        {
            Click(0, new Vector3(Screen.width / 2f, Screen.height / 2f, 0f));
        }

        /// <summary>Not Unity API: the touches on the screen from the next frame on (none to lift every finger).</summary>
        public static void SetTouches(params Touch[] current)
        {
            touchList = current == null ? new Touch[0] : (Touch[])current.Clone();
        }
    }
}
