/*
 * Start-round button: pressing it swaps in the "on" sprite and lowers the label by 12 units.
 * Releasing it restores both, sets the catcher manager to StartCatching, plays the coin sound and
 * sets the event name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MissionButtonController : MonoBehaviour,IPointerDownHandler,IPointerUpHandler {
    [SerializeField]
    private Sprite imgOff;

    [SerializeField]
    private Sprite imgOn;

	[SerializeField]
	private GameObject texts;

	// Use this for initialization
	void Start () {
		
	}

	public void OnPointerDown(PointerEventData data){
		gameObject.GetComponent<Image> ().sprite = imgOn;
		Vector3 newPos = texts.transform.localPosition;
		newPos.y = -12;
		texts.transform.localPosition = newPos;
	}

	public void OnPointerUp(PointerEventData data) {
		gameObject.GetComponent<Image> ().sprite = imgOff;
		Vector3 newPos = texts.transform.localPosition;
		newPos.y = 0;
		texts.transform.localPosition = newPos;

		// The manager's next Update shows the catch button canvas and waits in CatchingWait.
		MissionCatcherManager.instance._stateCatcherManager = MissionCatcherManager.Mission_CATCHER_SCENE.StartCatching;
        AppSound.instance.PlayInsertCoin ();
		GameDefines.instance.gEventName = "catching";
	}
}
