// Stand-in for uGUI's Graphic and MaskableGraphic (UnityEngine.UI): a UI element with a colour on a RectTransform.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>
        /// The object's RectTransform. A UI object's transform is a RectTransform (a view may say
        /// "+ RectTransform"); if this one's is still a plain Transform it is replaced here.
        /// </summary>
        public RectTransform rectTransform
        {
            get
            {
                RectTransform rect = transform as RectTransform;
                if (rect == null) rect = gameObject.AddComponent<RectTransform>();
                return rect;
            }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
