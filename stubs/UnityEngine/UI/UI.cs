// Stand-in for UnityEngine.UI and the canvas classes: Text, Image, Button with onClick, Slider,
// Toggle, Canvas, CanvasGroup and RectTransformUtility. Nothing is drawn; the values are kept for
// the host's screen listing.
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
		public bool interactable = true;
		public bool blocksRaycasts = true;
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

	public class Slider : Selectable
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
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool isOnField;

		public bool isOn
		{
			get { return isOnField; }
			set
			{
				if (isOnField == value) return;
				isOnField = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
