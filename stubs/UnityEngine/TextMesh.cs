// Stand-in for UnityEngine.TextMesh: 3D text that keeps its text.
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }
}
