using UnityEngine;
using DG.Tweening;

/// <summary>
/// The Catcher machine's arm: moves sideways, then forward, while the move button is held; then
/// lowers, closes the claw, rises with what it holds, returns over the chute and drops.
/// </summary>
public class ArmMoveController : MonoBehaviour {

	[SerializeField]
	private GameObject catcher;

	[SerializeField]
	private ArmCatchController armController;

	private Tweener tmp;

	private Vector3 catcherDefaultPosition;

	void Start () {
		catcherDefaultPosition = catcher.transform.position;
	}

	public void MoveSideStart(bool isHorizontal){
		// Same speed wherever the move starts: the time is the fraction of the travel left.
		if (isHorizontal) {
			float move_power = 1f - (catcher.transform.position.x + 1.1f)/2.2f;
			if (move_power > 0f) {
				tmp = catcher.transform.DOLocalMoveX (1.1f, 2.6f*move_power).SetEase (Ease.Linear).Play ();
			}
		} else {
			float move_power = 1f - (catcher.transform.position.z + 1.64f)/3.28f;
			if (move_power > 0f) {
				tmp = catcher.transform.DOLocalMoveZ (1.64f, 4f*move_power).SetEase (Ease.Linear).Play ();
			}
		}
	}

	public void MoveSideStop(){
		if (tmp != null) {
			tmp.Kill ();
		}
	}

	public void MoveDownStart(){
		GameDefines.instance.gEventName = "catchdown";
		armController.ArmOpenStart ();
		tmp = catcher.transform.DOLocalMoveY (catcherDefaultPosition.y-1.062f,3.0f).SetEase (Ease.Linear).OnComplete (()=>{CatchStart();}).Play ();
	}

	void CatchStart(){
		GameDefines.instance.gEventName = "catchup";
		armController.ArmCatchStart ();
		// The claw closes before it rises.
		Invoke ("ArmUpStart", 4.0f);
	}

	/// <summary>
	/// What is inside the claw is taken along before it rises.
	/// </summary>
	void ArmUpStart(){
		armController.MoveToCatchedTarget ();
		tmp = catcher.transform.DOLocalMoveY (catcherDefaultPosition.y,2).SetEase (Ease.Linear).OnComplete(()=>{CatchDone();}).Play ();
	}

	void CatchDone(){
		tmp = catcher.transform.DOLocalMove (catcherDefaultPosition,2).SetEase (Ease.Linear).OnComplete(()=>{armController.MoveToItemsFolder();DropItem();}).Play ();
	}

	void DropItem(){
		armController.ArmOpenAndCloseStart ();
		Invoke ("CheckGetItem", 1.5f);
	}

	/// <summary>
	/// Ends a round that caught nothing. Once a box reaches the chute, the prize reveal owns the
	/// state (EVENTIDLE, then the reveal's own states) and ends the round from its callback.
	/// </summary>
	void CheckGetItem(){
		if (CatcherManager.instance._stateCatcherManager == CatcherManager.CATCHER_SCENE.CatchingWait) {
			GameDefines.instance.gEventName = "nextcatch";
			CatcherManager.instance._stateCatcherManager = CatcherManager.CATCHER_SCENE.EndCatching;
		}
	}
}
