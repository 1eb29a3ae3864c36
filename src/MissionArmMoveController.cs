/*
 * Moves the catcher along X and then Z, then runs the catch cycle: lower, grab, raise, return
 * home, drop, and end the round in MissionCatcherManager. Each step starts the next through a
 * DOTween OnComplete callback or an Invoke delay. The tmp field holds the current tween, so
 * MoveSideStop can kill a side move that is still running. armController supplies the arm opening,
 * grabbing and particle effects at each stage.
 */
using UnityEngine;
using DG.Tweening;

public class MissionArmMoveController : MonoBehaviour {

	[SerializeField]
	private GameObject catcher;

	[SerializeField]
	private MissionArmCatchController armController;

	private Tweener tmp;

	public enum Misson_ARM_SCENE{
		WAITING,
		START,
		MOVE_HORIZON,
		MOVE_FORWORD,
		DOWN,
		UP,
		MOVE_GOAL,
		OPEN_GOAL
	}
	public Misson_ARM_SCENE arm_state;

	private Vector3 catcherDefaultPosition;
	private bool blStart,blStartForward;

	// Use this for initialization
	void Start () {
		catcherDefaultPosition = catcher.transform.position;
	}

	public void MoveSideStart(bool isHorizontal){
		
		if (isHorizontal) {
			// Fraction of the X travel still left, taking -1.1 to 1.1 as the range. At x = 0, 1 -
			// 1.1/2.2 = 0.5, so the tween runs 1.3 s and the speed stays constant wherever the
			// move starts.
			float move_power = 1f - (catcher.transform.position.x + 1.1f)/2.2f;
			// At the far end of the range move_power is 0, so no tween is started.
			if (move_power != 0f) {
				tmp = catcher.transform.DOLocalMoveX (1.1f, 2.6f*move_power).SetEase (Ease.Linear);
				tmp.Play ();
			}
		} else {
			// Same rule for Z over -1.64 to 1.64. At z = 0, 1 - 1.64/3.28 = 0.5, giving 2 s.
			float move_power = 1f - (catcher.transform.position.z + 1.64f)/3.28f;
			if (move_power != 0f) {
				tmp = catcher.transform.DOLocalMoveZ (1.64f, 4f*move_power).SetEase (Ease.Linear);
				tmp.Play ();
			}
		}
	}

	public void MoveSideStop(){
		tmp.Kill ();
	}

	public void MoveDownStart(){
		GameDefines.instance.gEventName = "catchdown";
		blStart = false;
		armController.ArmOpenStart ();
		// Opens the arm while lowering the catcher 1.062 below its starting height over 3 s.
		// Reaching the bottom calls CatchStart.
		tmp = catcher.transform.DOLocalMoveY (catcherDefaultPosition.y-1.062f,3.0f).SetEase (Ease.Linear).OnComplete (()=>{CatchStart();}).Play ();
	}

	public void CatchStart(){
		GameDefines.instance.gEventName = "catchup";
		armController.ArmCatchStart ();
		// Invoke finds ArmUpStart by its name string, so renaming that method silently stops the
		// raise. The 4 s delay gives ArmCatchStart time to act first.
		Invoke ("ArmUpStart", 4.0f);
	}

	private void ArmUpStart(){
		armController.CheckPerfectCatch ();
		armController.MoveToCatchedTarget();
		tmp = catcher.transform.DOLocalMoveY (catcherDefaultPosition.y,2).SetEase (Ease.Linear).OnComplete(()=>{CatchDone();}).Play ();
	}

	private void CatchDone(){
		// Once back at the start point, the particles stop, the caught item is moved to the items
		// folder, and the arm drops it.
		tmp = catcher.transform.DOLocalMove (catcherDefaultPosition,2).SetEase (Ease.Linear).OnComplete(()=>{armController.StopArmParticle();armController.MoveToItemsFolder();DropItem();}).Play ();
	}

	private void DropItem(){
		armController.ArmOpenAndCloseStart ();
		// The check runs 1.5 s into the roughly 4 s open-and-close cycle started just above.
		Invoke ("CheckGetItem", 1.5f);

	}

	private void CheckGetItem(){
		// Leaves the state alone while the manager is in EVENTIDLE, where a get-item event is
		// running. Otherwise EndCatching makes the manager's next Update return to WaitingStart.
		if (MissionCatcherManager.instance._stateCatcherManager != MissionCatcherManager.Mission_CATCHER_SCENE.EVENTIDLE) {
			GameDefines.instance.gEventName = "nextcatch";
			MissionCatcherManager.instance._stateCatcherManager = MissionCatcherManager.Mission_CATCHER_SCENE.EndCatching;
		}
	}

}
