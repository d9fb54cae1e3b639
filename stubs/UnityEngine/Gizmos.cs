// Stand-in for UnityEngine.Gizmos: editor-only scene drawing; it keeps its colour and draws nothing (no editor here).
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}
