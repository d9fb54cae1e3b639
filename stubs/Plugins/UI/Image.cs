// Stand-in for uGUI's Image (UnityEngine.UI): shows a sprite; keeps the sprite and colour and sizes itself to the sprite.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        /// <summary>The sprite's width in pixels (0 without a sprite).</summary>
        public virtual float preferredWidth
        {
            get { return sprite == null ? 0f : sprite.rect.width; }
        }

        /// <summary>The sprite's height in pixels (0 without a sprite).</summary>
        public virtual float preferredHeight
        {
            get { return sprite == null ? 0f : sprite.rect.height; }
        }

        /// <summary>Makes the rectangle the sprite's size in pixels; does nothing without a sprite.</summary>
        public void SetNativeSize()
        {
            if (sprite == null) return;
            rectTransform.sizeDelta = new Vector2(preferredWidth, preferredHeight);
        }
    }
}
