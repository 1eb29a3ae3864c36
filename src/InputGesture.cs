/*
 * Gesture handler contract: an order value, a GestureInfo check, and down, up, drag and flick
 * callbacks.
 */
using UnityEngine;

public interface InputGesture {
	int Order { get; }

	bool IsGestureProcess (GestureInfo info);
	void OnGestureDown (GestureInfo info);
	void OnGestureUp (GestureInfo info);
	void OnGestureDrag (GestureInfo info);
	void OnGestureFlick (GestureInfo info);
}
