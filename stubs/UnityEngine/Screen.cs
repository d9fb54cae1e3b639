// Stand-in for UnityEngine.Screen: a fixed-size screen (1280x720) that SetResolution changes.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }

        /// <summary>
        /// Ignores fullscreen and resizes at once; Unity resizes at frame end.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }
}
