// Stand-in for UnityEngine.RectTransform (uGUI layout transform): a Transform that also has a size.
namespace UnityEngine
{
    /// <summary>
    /// The transform of a UI object. As in Unity, adding it to a GameObject puts it in the place of
    /// the plain Transform (the engine stand-in's AddComponent does that for Transform subtypes).
    /// </summary>
    public sealed class RectTransform : Transform
    {
        RectTransform() { }

        /// <summary>Width and height of the rectangle (its anchors are taken as one point, so this is its size).</summary>
        public Vector2 sizeDelta { get; set; }
    }
}
