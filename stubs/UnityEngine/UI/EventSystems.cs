// Stand-in for UnityEngine.EventSystems: the pointer event data and the handler interfaces that
// the host's pointer commands call.
namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }

	public class PointerEventData
	{
		public Vector2 position;
	}

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}
