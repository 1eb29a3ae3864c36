/*
 * Moves the claw sideways every frame from joystick input and runs the timed descend, grab and
 * lift sequence. MoveCatchStart opens the hands and lowers moveTarget, and the tween's completion
 * calls CatchStart. CatchStart closes the hands and 4 s later calls ArmUpStart, which attaches the
 * caught items and raises the claw. DropItem opens and closes the hands, releases held items and
 * 1.5 s later ends the round unless the manager is in EVENTIDLE.
 */
using UnityEngine;
using DG.Tweening;

public class BallArmMoveController : MonoBehaviour
{
	[SerializeField]
	private GameObject catcher;
	[SerializeField]
	private GameObject moveTarget;
	[SerializeField]
	private Joystick joystick;

	private Tweener tmp;
	private Vector3 firstPos;
	public BALL_ARM_SCENE arm_state;

	private Vector3 catcherDefaultPosition;
	private float moveSpeed = 0.5f;

	//=========================

	public enum BALL_ARM_SCENE
	{
		WAITING = 0,
		START,
		MOVE_BEFORE,
		MOVE_AFTER,		
		DOWN,
		UP,
		MOVE_GOAL,
		OPEN_GOAL
	}


	private void Start()
	{
		firstPos = moveTarget.transform.localPosition;
		// This Y is both the lift height and the base for the 1.097 drop.
		catcherDefaultPosition = moveTarget.transform.position;
	}

	private void Update()
	{
		// Uses the target's own right and forward axes; normalizing keeps diagonal input as fast
		// as straight input, so the claw moves at 0.5 units per second.
		Vector3 dir = (moveTarget.transform.right * joystick.Horizontal + moveTarget.transform.forward * joystick.Vertical).normalized;
		moveTarget.transform.Translate(dir * moveSpeed * Time.deltaTime);
	}

	public void MoveCatchStart()
	{
		GameDefines.instance.gEventName = "catchdown";
		catcher.GetComponent<BallArmCatchController>().ArmOpenStart();
		tmp = moveTarget.transform.DOLocalMoveY(catcherDefaultPosition.y - 1.097f, 2.0f);
		tmp.SetEase(Ease.Linear);
		tmp.OnComplete(() => 
		{
			CatchStart();
		});
		tmp.Play();
	}

	public void CatchStart()
	{
		GameDefines.instance.gEventName = "catchup";
		catcher.GetComponent<BallArmCatchController>().ArmCatchStart();
		// Invoke by name reaches the private ArmUpStart; the 4 s wait outlasts the hands' 2 s
		// close tween.
		Invoke("ArmUpStart", 4f);
	}

	private void ArmUpStart()
	{
		catcher.GetComponent<BallArmCatchController>().MoveToCatchedTarget();
		tmp = moveTarget.transform.DOLocalMoveY(catcherDefaultPosition.y, 2.0f);
		tmp.SetEase(Ease.Linear);
		tmp.OnComplete(() => 
		{
			CatchDone();
		});
		tmp.Play();
	}

	private void CatchDone()
	{
	}

	public void DropItem()
	{
		catcher.GetComponent<BallArmCatchController>().ArmOpenAndCloseStart();
		catcher.GetComponent<BallArmCatchController>().MoveToItemsFolder();
		Invoke("CheckGetItem", 1.5f);
	}

	private void CheckGetItem()
	{
		if (CatcherBallManager.instance._stateCatcherManager != CatcherBallManager.CATCHER_BALL_SCENE.EVENTIDLE)
		{
			CatcherBallManager.instance._stateCatcherManager = CatcherBallManager.CATCHER_BALL_SCENE.EndCatching;
		}
	}

}
