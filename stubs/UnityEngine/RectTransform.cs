// Stand-in for UnityEngine.RectTransform: a UI object's transform with its size (sizeDelta).
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
    }
}
