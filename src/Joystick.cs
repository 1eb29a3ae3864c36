/*
 * Base joystick: it receives pointer down, drag and up events and exposes inputVector as
 * Horizontal and Vertical. Its handlers do nothing, so subclasses override them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    [Header("Components")]
    public RectTransform background = null;
    public RectTransform handle = null;

    [Header("Options")]
    [Range(0f, 2f)]
    public float handleLimit = 1f;

    [HideInInspector]
    public Vector2 inputVector = Vector2.zero;

    public float Horizontal { get { return inputVector.x; } }
    public float Vertical { get { return inputVector.y; } }

    public virtual void OnDrag(PointerEventData eventData)
    {
        /* none */
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        /* none */
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        /* none */
    }
}
