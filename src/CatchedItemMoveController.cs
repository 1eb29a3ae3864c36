using UnityEngine;

/// <summary>
/// Keeps a caught item at its local X and Z offsets under the claw while blMove is set.
/// </summary>
public class CatchedItemMoveController : MonoBehaviour {

	public float xsa;
	public float zsa;
	public bool blMove;

	void LateUpdate () {
		if (blMove) {
			Vector3 pos = transform.localPosition;
			pos.x = xsa;
			pos.z = zsa;
			transform.localPosition = pos;
		}
	}
}
