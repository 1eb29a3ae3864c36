using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The Catcher machine's claw: opens and closes its hands, and carries the "Item" colliders inside
/// its trigger while the arm rises and returns.
/// </summary>
public class ArmCatchController : MonoBehaviour {

	[SerializeField]
	GameObject lefthand;
	[SerializeField]
	GameObject righthand;
	[SerializeField]
	GameObject itemsFolder; //catchしたものは、移動させる先
	[SerializeField]
	GameObject catchedFolder;

	/// <summary>
	/// Colliders tagged "Item" that are inside the claw's trigger, with no duplicates.
	/// </summary>
	List<Collider> targetList = new List<Collider>();

	public void ArmOpenStart()
	{
		if (lefthand) lefthand.GetComponentInChildren<CatcherArmHand>().ArmOpenStart();
		if (righthand) righthand.GetComponentInChildren<CatcherArmHand>().ArmOpenStart();
	}

	public void ArmCatchStart()
	{
		if (lefthand) lefthand.GetComponentInChildren<CatcherArmHand>().ArmCloseStart();
		if (righthand) righthand.GetComponentInChildren<CatcherArmHand>().ArmCloseStart();
	}

	public void ArmOpenAndCloseStart()
	{
		if (lefthand) lefthand.GetComponentInChildren<CatcherArmHand>().ArmOpenAndCloseStart();
		if (righthand) righthand.GetComponentInChildren<CatcherArmHand>().ArmOpenAndCloseStart();
	}

	/// <summary>
	/// Each held item goes under catchedFolder and keeps its local X and Z while it travels.
	/// </summary>
	public void MoveToCatchedTarget()
	{
		foreach (Collider cc in targetList)
		{
			if (cc && cc.tag == "Item")
			{
				cc.transform.parent = catchedFolder.transform;
				CatchedItemMoveController itemCon = cc.gameObject.AddComponent<CatchedItemMoveController>();
				itemCon.xsa = cc.transform.localPosition.x;
				itemCon.zsa = cc.transform.localPosition.z;
				itemCon.blMove = true;
			}
		}
	}

	/// <summary>
	/// Lets every held item go; those still in catchedFolder go back to itemsFolder.
	/// </summary>
	public void MoveToItemsFolder()
	{
		foreach (Collider cc in targetList)
		{
			if (cc)
			{
				Release(cc);
			}
		}
		targetList.Clear();
	}

	void Release(Collider cc)
	{
		CatchedItemMoveController itemCon = cc.gameObject.GetComponent<CatchedItemMoveController>();
		if (itemCon)
		{
			itemCon.blMove = false;
			Destroy(itemCon);
		}
		if (cc.transform.parent == catchedFolder.transform)
		{
			cc.transform.parent = itemsFolder.transform;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Item" && !targetList.Contains(other))
		{
			targetList.Add(other);
		}
	}

	/// <summary>
	/// When the last held item slips out while the round waits, the try ends as a drop.
	/// </summary>
	private void OnTriggerExit(Collider other)
	{
		if (!targetList.Contains(other))
		{
			return;
		}
		Release(other);
		targetList.Remove(other);
		if (targetList.Count == 0 && CatcherManager.instance._stateCatcherManager == CatcherManager.CATCHER_SCENE.CatchingWait)
		{
			AppSound.instance.PlayDrop();
			GameDefines.instance.gEventName = "nextcatch";
		}
	}
}
