/*
 * Tracks colliders tagged "Item" inside the claw's trigger and relays open, close and
 * open-then-close commands to up to three optional hands. BallArmMoveController calls
 * MoveToCatchedTarget after the close, which parents the tracked items under catchedFolder. On
 * release it calls MoveToItemsFolder, which returns every carried child to itemsFolder and clears
 * the list. Items that leave the trigger are removed from the list, and losing the last one during
 * CatchingWait ends the attempt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;

public class BallArmCatchController : MonoBehaviour
{
	[SerializeField]
	private GameObject hand1;
	[SerializeField]
	private GameObject hand2;
	[SerializeField]
	private GameObject hand3;
	[SerializeField]
	private GameObject itemsFolder;
	[SerializeField]
	private GameObject catchedFolder;
	/// <summary>
	/// Colliders currently inside the trigger, with no duplicates; entries are removed by exits and
	/// the list is emptied by MoveToItemsFolder.
	/// </summary>
	private List<Collider> targetList;
	private BallArmMoveController armMoveController;

	//===========================

	private void Start()
	{
		targetList = new List<Collider>();
		// Found on a parent object; OnTriggerExit writes its arm_state.
		armMoveController = gameObject.GetComponentInParent<BallArmMoveController>();
	}

	public void ArmOpenStart()
	{
		// A missing hand is skipped, but a present one needs a BallArmHandController on itself or
		// on a child.
		if(hand1)
			hand1.GetComponentInChildren<BallArmHandController>().ArmOpenStart();
		if(hand2)
			hand2.GetComponentInChildren<BallArmHandController>().ArmOpenStart();
		if(hand3)
			hand3.GetComponentInChildren<BallArmHandController>().ArmOpenStart();
	}

	public void ArmCatchStart()
	{
		if(hand1)
			hand1.GetComponentInChildren<BallArmHandController>().ArmCloseStart();
		if(hand2)
			hand2.GetComponentInChildren<BallArmHandController>().ArmCloseStart();
		if(hand3)
			hand3.GetComponentInChildren<BallArmHandController>().ArmCloseStart();
	}

	public void ArmOpenAndCloseStart()
	{
		if(hand1)
			hand1.GetComponentInChildren<BallArmHandController>().ArmOpenAndCloseStart();
		if(hand2)
			hand2.GetComponentInChildren<BallArmHandController>().ArmOpenAndCloseStart();
		if(hand3)
			hand3.GetComponentInChildren<BallArmHandController>().ArmOpenAndCloseStart();
	}

	private void ArmCatchStop()
	{
		if (hand1)
			hand1.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
		if (hand2)
			hand2.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
		if (hand3)
			hand3.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0);
	}

	public void MoveToCatchedTarget()
	{
		// Nothing was grabbed, so request the next catch and move nothing.
		if (targetList.Count == 0)
		{
			GameDefines.instance.gEventName = "nextcatch";
			return;
		}

		foreach (Collider c in targetList)
		{
			if (c && c.tag == "Item")
			{
				c.transform.parent = catchedFolder.transform;
			}
		}
	}

	public void MoveToItemsFolder()
	{
		// Children are copied first because reparenting them while walking the transform would
		// change the collection being iterated.
		List<Transform> children = new List<Transform>();
		foreach (Transform child in catchedFolder.transform)
		{
			children.Add(child);
		}
		foreach (Transform child in children)
		{
			child.transform.parent = itemsFolder.transform;
		}
		targetList.Clear();
	}

	//=====================
	private void OnTriggerEnter(Collider other)
	{
		Debug.Log("OnTriggerEnter" + other.gameObject.tag);

		if (other.gameObject.tag == "Item" && !targetList.Contains(other))
		{
			targetList.Add(other);
		}
	}

	private void OnTriggerStay(Collider other)
	{

	}

	private void OnTriggerExit(Collider other)
	{
		Debug.Log("OnTriggerExit" + other.gameObject.tag);

		if (targetList.Contains(other))
		{
			other.transform.parent = itemsFolder.transform;
			targetList.Remove(other);

			// Losing the last item while waiting on the catch counts as a drop: play the drop
			// sound, request the next catch and put the arm back to WAITING.
			if (targetList.Count == 0 && CatcherBallManager.instance._stateCatcherManager == CatcherBallManager.CATCHER_BALL_SCENE.CatchingWait)
			{
				AppSound.instance.PlayDrop();
				GameDefines.instance.gEventName = "nextcatch";
				armMoveController.arm_state = BallArmMoveController.BALL_ARM_SCENE.WAITING;
			}
		}
	}


}
