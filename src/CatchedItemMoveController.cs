using UnityEngine;

/// <summary>
/// Keeps a caught item at its local X and Z offsets under the claw's catch folder while blMove is
/// set, even once something else has taken the item as its parent.
/// </summary>
public class CatchedItemMoveController : MonoBehaviour {

	public float xsa;
	public float zsa;
	public bool blMove;

	private Transform holder;

	void Awake () {
		holder = transform.parent;
	}

	void LateUpdate () {
		if (blMove) {
			Vector3 pos = holder.InverseTransformPoint(transform.position);
			pos.x = xsa;
			pos.z = zsa;
			transform.position = holder.TransformPoint(pos);
		}
	}
}
