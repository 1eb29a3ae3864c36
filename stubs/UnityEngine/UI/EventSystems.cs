// Stand-in for UnityEngine.EventSystems: the pointer event data and the handler interfaces that
// the host's pointer commands call.
namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }

	public class PointerEventData
	{
		public Vector2 position;
		public Vector2 pressPosition;
		public Vector2 delta;
	}

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
}
