/*
 * Holds one jewel slot: its number, grid position and whether it is occupied.
 */
using UnityEngine;


public class ItemCatcherJewel
{
	public int number;
	public int itemZ;
	public int itemX;
	public bool blExist;
}
