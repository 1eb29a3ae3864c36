/*
 * Fixed-position joystick: drags are measured from the background's screen point, which is taken
 * once in Start. Releasing snaps the input back to zero and returns the handle to its starting
 * spot.
 */
using UnityEngine;

public class FixedJoystick : Joystick
{
    public Camera cam = null;

    [Header("Fixed Joystick")]
    Vector2 joystickPosition = Vector2.zero;

	Vector2 handlePositionOrg = Vector2.zero;

    void Start()
    {
		handlePositionOrg = handle.anchoredPosition;

        joystickPosition = RectTransformUtility.WorldToScreenPoint(cam, background.position);
    }

    public override void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        Vector2 direction = eventData.position - joystickPosition;
        // Half the background width is the radius. A width of 200 with an offset of (50,0) gives
        // (0.5,0); an offset of (300,400) is beyond 100, so it is clamped to (0.6,0.8).
        inputVector = (direction.magnitude > background.sizeDelta.x / 2f) ? direction.normalized : direction / (background.sizeDelta.x / 2f);
        handle.anchoredPosition = (inputVector * background.sizeDelta.x / 2f) * handleLimit;
    }

    public override void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        OnDrag(eventData);
    }

    public override void OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
    {
        inputVector = Vector2.zero;
		handle.anchoredPosition = handlePositionOrg;
    }
}
