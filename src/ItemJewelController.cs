/*
 * Sits on each jewel, holding its slot record and the points it awards.
 */
using UnityEngine;

public class ItemJewelController : MonoBehaviour {
	public ItemCatcherJewel myStatus;

    public int point = 100; // Itemに手動で返しが入る

}
