// Stand-in for uGUI's EventSystem, BaseEventData, PointerEventData and IPointerClickHandler (UnityEngine.EventSystems): what a click on a Button goes through.
namespace UnityEngine.EventSystems
{
    /// <summary>The scene's input event system; the stand-in has no input module, a tap is sent by the host.</summary>
    public class EventSystem : UIBehaviour
    {
        /// <summary>The last enabled event system, or null when the scene has none.</summary>
        public static EventSystem current { get; set; }

        void OnEnable()
        {
            current = this;
        }

        void OnDisable()
        {
            if (current == this) current = null;
        }
    }

    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }
}
