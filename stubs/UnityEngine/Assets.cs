// Stand-in for UnityEngine's asset types Material and Sprite: plain objects that keep their settings
// (a placeholder of any of them, made by name for missing art, is blank).
namespace UnityEngine
{
    public class Material : Object
    {
        public Material() { }
    }

    public class Sprite : Object
    {
        public Rect rect { get; set; }
    }
}
