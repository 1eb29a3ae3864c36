/*
 * Two-step control that moves the claw with one on-screen button or the Space key. The first press
 * moves the arm horizontally while held, and releasing it switches to vertical mode. The second
 * press moves it along the other axis; releasing stops side movement, starts the drop, sets the
 * catcher state to Catching and resets to horizontal. Each press swaps in the pressed sprite,
 * lowers the cursor and pushes down the matching catchBtn model, and each release restores them.
 * InitButton sets the horizontal cursor sprite; button_state already starts as Horizontal because
 * it is the enum's zero value.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;  //ここを追加


public class MoveButtonController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	Sprite imgOff;
	[SerializeField]
	Sprite imgOn;

	[SerializeField]
	GameObject buttonCursor;
	[SerializeField]
	Sprite imgCursorYoko;

	[SerializeField]
	Sprite imgCursorTate;

	[SerializeField]
	GameObject[] catchBtn;

	[SerializeField]
	GameObject catcher;

	/// <summary>
	/// Local Y of the catchBtn models when released and when pressed.
	/// </summary>
	float btnOffY = -0.06f;
	float btnOnY = -0.12f;
	bool isHorizontal;
	public enum CATCHER_BUTTON_STATE{
		Horizontal=0,
		Vertical=1
	}

	CATCHER_BUTTON_STATE button_state;
    

	public void InitButton() {
		this.button_state = CATCHER_BUTTON_STATE.Horizontal;
        buttonCursor.GetComponent<Image>().sprite = imgCursorYoko;
	}

	// タッチ開始時
	public void OnPointerDown(PointerEventData data)
	{
		if (button_state == CATCHER_BUTTON_STATE.Horizontal) {
			isHorizontal = true;
            buttonCursor.GetComponent<Image>().sprite = imgCursorYoko;
            Vector3 cPos  = catchBtn [0].transform.localPosition;
			cPos.y = btnOnY;
			catchBtn [0].transform.localPosition = cPos;
		} else {
			isHorizontal = false;
			Vector3 cPos  = catchBtn [1].transform.localPosition;
			cPos.y = btnOnY;
			catchBtn [1].transform.localPosition = cPos;
		}
		
		// isHorizontal tells the arm which axis to move along: true in the first step, false in
		// the second.
		catcher.GetComponent<ArmMoveController>().MoveSideStart(isHorizontal);
        this.gameObject.GetComponent<Image>().sprite = imgOn;
        Vector3 pos = buttonCursor.transform.localPosition;
		// Lowers the cursor 12 units while held; OnPointerUp returns it to 0.
		pos.y = -12f;
		buttonCursor.transform.localPosition = pos;



	}

	// タッチが離れたとき
	public void OnPointerUp(PointerEventData data)
	{
         
        if (button_state == CATCHER_BUTTON_STATE.Horizontal)
        {
            // Switching state here makes the next press the second step.
            button_state = CATCHER_BUTTON_STATE.Vertical;
            buttonCursor.GetComponent<Image>().sprite = imgCursorTate;
            catcher.GetComponent<ArmMoveController>().MoveSideStop();
            this.gameObject.GetComponent<Image>().sprite = imgOff;
            Vector3 pos = buttonCursor.transform.localPosition;
            pos.y = 0f;
            buttonCursor.transform.localPosition = pos;

            Vector3 cPos = catchBtn[0].transform.localPosition;
            cPos.y = btnOffY;
            catchBtn[0].transform.localPosition = cPos;

        }
        else {
			Vector3 cPos  = catchBtn [1].transform.localPosition;
			cPos.y = btnOffY;
			catchBtn [1].transform.localPosition = cPos;

            catcher.GetComponent<ArmMoveController>().MoveSideStop();
            // Side movement is stopped before the drop starts.
            catcher.GetComponent<ArmMoveController>().MoveDownStart();
            this.gameObject.GetComponent<Image>().sprite = imgOff;
            Vector3 pos = buttonCursor.transform.localPosition;
            pos.y = 0f;
            buttonCursor.transform.localPosition = pos;
            CatcherManager.instance._stateCatcherManager = CatcherManager.CATCHER_SCENE.Catching;
            // Resets to Horizontal so the next round starts at step one.
            this.InitButton();
        }




	}
	private void Update() {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Passing null works because neither handler reads its event data.
            OnPointerDown(null);
        }
        if (Input.GetKeyUp(KeyCode.Space)) {
            OnPointerUp(null);
        }

    }
}
