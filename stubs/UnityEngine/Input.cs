// Stand-in for UnityEngine.Input and Touch: the mouse and touches as the host (or a test) presses them.
// Not Unity API: Input.Click / Input.SetTouches, which stand in for the player's finger.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static readonly int[] downFrame = { -1, -1, -1 };
        static Touch[] touchList = new Touch[0];

        public static int touchCount { get { return touchList.Length; } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchList.Length) throw new System.ArgumentException("Index out of bounds.");
            return touchList[index];
        }

        // A click is seen in the one frame after it.
        public static bool GetMouseButtonDown(int button) { return Valid(button) && Time.frameCount == downFrame[button]; }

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
        }

        /// <summary>Not Unity API: a left click, seen by the next frame FrameDriver runs.</summary>
        public static void Click()
        {
            downFrame[0] = Time.frameCount + 1;
        }

        /// <summary>Not Unity API: the touches on the screen from the next frame on (none to lift every finger).</summary>
        public static void SetTouches(params Touch[] current)
        {
            touchList = current == null ? new Touch[0] : (Touch[])current.Clone();
        }
    }
}
