/*
 * Handles a single on-screen button, also driven by the space key, that alternates between
 * starting a catch and releasing it. Pointer down shows the pressed sprite and moves the cursor.
 * Pointer up in the Catch state starts the claw descent and switches to Release. In Release it
 * drops the items, sets the manager to Catching and resets to Catch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BallMoveButtonController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	private Sprite imgOff;
	[SerializeField]
	private Sprite imgOn;
	[SerializeField]
	private GameObject buttonCursor;
	[SerializeField]
	private GameObject catcher;
	private bool isCatch;

	public enum BALL_CATCHER_BUTTON_STATE
	{
		Catch = 0,
		Release
	}

	float btnOffY = -0.06f;
	float btnOnY = -0.12f;
	/// <summary>
	/// Starts as Catch, the enum's zero value, even before InitButton is called.
	/// </summary>
	private BALL_CATCHER_BUTTON_STATE button_state;

	//---------------------------
	public void InitButton()
	{
		button_state = BALL_CATCHER_BUTTON_STATE.Catch;
	}

	public void OnPointerDown(PointerEventData data)
	{
		if(button_state == BALL_CATCHER_BUTTON_STATE.Catch) {
			isCatch = true;
		}
		else
		{
			isCatch = false;
		}
	
		gameObject.GetComponent<Image>().sprite = imgOn;

		Vector3 v2 = buttonCursor.transform.localPosition;
		v2.y = 1.0f;
		buttonCursor.transform.localPosition = v2;
	}

	public void OnPointerUp(PointerEventData data)
	{
		// The state is read on release, so each full press and release toggles between descending
		// and dropping.
		if (button_state == BALL_CATCHER_BUTTON_STATE.Catch) 
		{
			catcher.GetComponent<BallArmMoveController>().MoveCatchStart();
		
			gameObject.GetComponent<Image>().sprite = imgOff;

			Vector3 v2 = buttonCursor.transform.localPosition;
			v2.y = 10.90f;
			buttonCursor.transform.localPosition = v2;			

			button_state = BALL_CATCHER_BUTTON_STATE.Release;
		}
		else
		{
			catcher.GetComponent<BallArmMoveController>().DropItem();

			gameObject.GetComponent<Image>().sprite = imgOff;

			Vector3 v2 = buttonCursor.transform.localPosition;
			v2.y = 0f;
			buttonCursor.transform.localPosition = v2;				

			CatcherBallManager.instance._stateCatcherManager = CatcherBallManager.CATCHER_BALL_SCENE.Catching;
			InitButton();
		}
	}

	private void Update()
	{
		if(Input.GetKeyDown(KeyCode.Space))
		{
			// Passes null event data, which neither handler reads.
			OnPointerDown(null);
		}
		if(Input.GetKeyUp(KeyCode.Space))
		{
			OnPointerUp(null);
		}
	}
}
