// Stand-in for UnityEngine.Handheld: the device's vibrator; this host has none, so Vibrate does nothing.
namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate() { }
    }
}
