// Stand-in for UnityEngine's asset types Material, Texture, Texture2D and Sprite: plain objects that keep their settings
// (a placeholder of any of them, made by name for missing art, is blank).
namespace UnityEngine
{
    public class Material : Object
    {
        [SerializeField] Color m_Color = Color.white;

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            m_Color = source.m_Color;
            mainTexture = source.mainTexture;
        }

        public Color color { get { return m_Color; } set { m_Color = value; } }
        public Texture mainTexture { get; set; }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; }
    }
}
