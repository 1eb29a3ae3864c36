// Stand-in for UnityEngine.UI and the canvas classes: Text, Image, Button with onClick, Slider,
// Toggle with ToggleGroup, ScrollRect, Canvas, CanvasGroup and RectTransformUtility. Nothing is
// drawn; the values are kept for the host's screen listing.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public class Canvas : UIBehaviour
	{
		public Camera worldCamera;
	}

	public class CanvasGroup : UIBehaviour
	{
		public float alpha = 1f;
	}

	public static class RectTransformUtility
	{
		/// <summary>With no camera the canvas is the screen, so world x and y are pixels.</summary>
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			return cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
		}

		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	/// <summary>A drag sets the value under the pointer along the slider's width: its left end is
	/// minValue, its right end maxValue.</summary>
	public class Slider : Selectable, IDragHandler
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue = 0f;
		public float maxValue = 1f;
		float valueField;

		public float value
		{
			get { return valueField; }
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v == valueField) return;
				valueField = v;
				onValueChanged.Invoke(v);
			}
		}

		public void OnDrag(PointerEventData eventData)
		{
			var rt = (RectTransform)transform;
			float width = rt.sizeDelta.x * rt.lossyScale.x;
			float left = RectTransformUtility.WorldToScreenPoint(null, rt.position).x - width * rt.pivot.x;
			value = Mathf.Lerp(minValue, maxValue, (eventData.position.x - left) / width);
		}
	}

	/// <summary>Of the toggles in a group one is on: switching one on switches the others off, and
	/// the one on cannot be switched off.</summary>
	public class ToggleGroup : UIBehaviour { }

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		public ToggleGroup group;
		bool isOnField;

		public bool isOn
		{
			get { return isOnField; }
			set
			{
				if (isOnField == value || (!value && group != null)) return;
				isOnField = value;
				if (value && group != null)
				{
					foreach (GameObject go in Engine.LiveObjects())
					{
						if (go.GetComponent<Toggle>() is Toggle t && t != this && t.group == group && t.isOnField)
						{
							t.isOnField = false;
							t.onValueChanged.Invoke(false);
						}
					}
				}
				onValueChanged.Invoke(value);
			}
		}
	}

	/// <summary>Scrolls sideways only: a drag from the view to a point moves the content by that
	/// offset, kept within the content's width, and raises onValueChanged with the normalized
	/// position (0 at the start, 1 at the end).</summary>
	public class ScrollRect : UIBehaviour, IDragHandler
	{
		public class ScrollRectEvent : UnityEvent<Vector2> { }
		public ScrollRectEvent onValueChanged = new ScrollRectEvent();
		public RectTransform content;

		public void OnDrag(PointerEventData eventData)
		{
			float hidden = System.Math.Max(content.sizeDelta.x - GetComponent<RectTransform>().sizeDelta.x, 0);
			Vector3 p = content.localPosition;
			p.x = Mathf.Clamp(p.x + eventData.position.x - transform.position.x, -hidden, 0);
			content.localPosition = p;
			onValueChanged.Invoke(new Vector2(hidden > 0 ? -p.x / hidden : 0, 0));
		}
	}
}
