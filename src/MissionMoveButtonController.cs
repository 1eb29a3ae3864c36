/*
 * A single move button handles two presses in turn. Holding it the first time moves the catcher
 * along X, and releasing switches to Z mode. Holding it again moves along Z, and releasing stops
 * the catcher, starts the descent, sets the manager to Catching and resets to horizontal mode.
 * button_state records which press comes next. Pressing and releasing the space key does the same
 * through Update. Sprite swaps and y offsets give the pressed look.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MissionMoveButtonController : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {

    [SerializeField]
    private Sprite imgOff;

    [SerializeField]
    private Sprite imgOn;

    [SerializeField]
	private GameObject buttonCursor;

	[SerializeField]
	private Sprite imgCursorYoko;

	[SerializeField]
	private Sprite imgCursorTate;

	/// <summary>
	/// Index 0 is the horizontal indicator and index 1 the vertical one, so the array needs at
	/// least two entries.
	/// </summary>
	[SerializeField]
	private GameObject[] catchBtn;

	[SerializeField]
	private GameObject catcher;

	private float btnOffY = -0.06f;
	private float btnOnY = -0.12f;
	private bool isHorizontal;
	public enum CATCHER_BUTTON_STATE{
		Horizontal,
		Vertical
	}
	/// <summary>
	/// Until InitButton runs, this holds Horizontal, the enum's first value.
	/// </summary>
	private CATCHER_BUTTON_STATE button_state;

	public void InitButton(){
		button_state = CATCHER_BUTTON_STATE.Horizontal;
		buttonCursor.GetComponent<Image> ().sprite = imgCursorYoko;
	}

	public void OnPointerDown(PointerEventData data){
		if (button_state == CATCHER_BUTTON_STATE.Horizontal) {
			isHorizontal = true;
			buttonCursor.GetComponent<Image> ().sprite = imgCursorYoko;
			Vector3 newPos = catchBtn [0].transform.localPosition;
			newPos.y = btnOnY;
			catchBtn [0].transform.localPosition = newPos;
		} else {
			isHorizontal = false;
			Vector3 newPos = catchBtn [1].transform.localPosition;
			newPos.y = btnOnY;
			catchBtn [1].transform.localPosition = newPos;
		}

		// One call starts either axis, and isHorizontal picks which one.
		catcher.GetComponent<MissionArmMoveController> ().MoveSideStart (isHorizontal);
		gameObject.GetComponent<Image> ().sprite = imgOn;
		Vector3 newPos2 = buttonCursor.transform.localPosition;
		newPos2.y = -12;
		buttonCursor.transform.localPosition = newPos2;
	}

	public void OnPointerUp(PointerEventData data) {
		if (button_state == CATCHER_BUTTON_STATE.Horizontal) {
			// The state switches on release, so the next press moves along Z.
			button_state = CATCHER_BUTTON_STATE.Vertical;
			buttonCursor.GetComponent<Image> ().sprite = imgCursorTate;
			catcher.GetComponent<MissionArmMoveController> ().MoveSideStop ();
			gameObject.GetComponent<Image> ().sprite = imgOff;
			Vector3 newPos = buttonCursor.transform.localPosition;
			newPos.y = 0;
			buttonCursor.transform.localPosition = newPos;

			Vector3 btnPos = catchBtn [0].transform.localPosition;
			btnPos.y = btnOffY;
			catchBtn [0].transform.localPosition = btnPos;
		} else {
			Vector3 btnPos = catchBtn [1].transform.localPosition;
			btnPos.y = btnOffY;
			catchBtn [1].transform.localPosition = btnPos;

			catcher.GetComponent<MissionArmMoveController> ().MoveSideStop ();
			// MoveSideStop kills the Z tween before the descent tween replaces tmp.
			catcher.GetComponent<MissionArmMoveController> ().MoveDownStart ();
			gameObject.GetComponent<Image> ().sprite = imgOff;
			Vector3 newPos = buttonCursor.transform.localPosition;
			newPos.y = 0;
			buttonCursor.transform.localPosition = newPos;

			// The manager's next Update hides both canvases and waits in CatchingWait.
			MissionCatcherManager.instance._stateCatcherManager = MissionCatcherManager.Mission_CATCHER_SCENE.Catching;

			InitButton ();
		}
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Space)) {
			// The handlers never read data, so passing null is enough for the keyboard path.
			OnPointerDown (null);
		}
		if(Input.GetKeyUp(KeyCode.Space)) {
			OnPointerUp (null);
		}
	}
}
