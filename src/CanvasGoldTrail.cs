/*
 * Logs the assigned RectTransform's world position, local position and local rotation angles, x
 * and y only, once when the component starts.
 */
using UnityEngine;

using UnityEngine.UI;
using DG.Tweening;  //ここを追加

public class CanvasGoldTrail : MonoBehaviour {

	[SerializeField]
	RectTransform targetState;

    [SerializeField]
    Image img;



	// Use this for initialization
	void Start () {
		Debug.Log ("State x: " + targetState.position.x + "y: " + targetState.position.y);
		Debug.Log ("State x: " + targetState.localPosition.x + "y: " + targetState.localPosition.y);
		Debug.Log ("State x: " + targetState.localEulerAngles.x + "y: " + targetState.localEulerAngles.y);
	}
}
