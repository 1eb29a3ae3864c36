/*
 * Stores a single integer kind value on a game object.
 */
using UnityEngine;

public class ItemKind : MonoBehaviour {
	public int itemKind;

}
