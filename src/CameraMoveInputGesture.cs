using UnityEngine;

/// <summary>
/// Turns this camera rig toward a revealed prize, and back to where it was afterwards.
/// </summary>
public class CameraMoveInputGesture : MonoBehaviour {

	private Quaternion savedRotation;
	private bool blShowing = false;

	public void ChangeTarget(GameObject target)
	{
		if (!blShowing) {
			savedRotation = transform.localRotation;
			blShowing = true;
		}
		transform.rotation = Quaternion.FromToRotation(Vector3.forward, target.transform.position - transform.position);
	}

	public void DoneShowPrize()
	{
		if (blShowing) {
			transform.localRotation = savedRotation;
			blShowing = false;
		}
	}
}
