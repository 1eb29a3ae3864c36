/*
 * Runs a round of the claw game as a state machine that Update polls every frame. Start spawns the
 * prize models, hides both button canvases and sets InitialEvent, and the camera intro then moves
 * the state to WaitingStart. Buttons and the arm controller write new states into the public
 * _stateCatcherManager. Update does each state's one-off work and then usually parks in IDLE,
 * CatchingWait or EVENTIDLE until another component writes a state. Caught items queued in
 * catchedItemsList are shown one at a time through ItemGetEventController.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class MissionCatcherManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so other components can reach it from their Start and later. If more than one
	/// instance exists, the last to wake is the one stored.
	/// </summary>
	public static MissionCatcherManager instance = null;
	public Camera cam;
	public enum Mission_CATCHER_SCENE{
		IDLE,
		InitialEvent,
		WaitingStart,
		StartCatching,
		Catching,
		CatchingWait,
		EndArmMove,
		CheckAndEvent,
        EVENTIDLE,
		EndCatching,
		GettingItemEvent
	}
	public Mission_CATCHER_SCENE _stateCatcherManager;


    [SerializeField]
	private GameObject canvasStartBtn;

    [SerializeField]
    private GameObject canvasCatchBtn;

	[SerializeField]
	private GameObject itemGetEvent;

	public GameObject camSphere;

	PrizeSetData currentItemData;

	/// <summary>
	/// Items waiting for the get-item event. CheckGetItemsAndEvent takes them from the front of the
	/// list.
	/// </summary>
	public List<GameObject> catchedItemsList = new List<GameObject>();
	/// <summary>
	/// Maps each prize id to its spawned model. Dictionary.Add throws on a duplicate key, so
	/// prizeIds must not repeat.
	/// </summary>
	public Dictionary<int,GameObject> currentPrizeDic = new Dictionary<int, GameObject> ();
	/// <summary>
	/// True while a chain of get-item events is running, so CheckAndEvent never starts a second
	/// chain.
	/// </summary>
	private bool blGetEventing;

	//------------------------------------------------------------------
	//Layer
	void SetMyLayer(GameObject obj, int layerNo, bool needSetChildrens = true)
	{
		if (obj == null)
		{
			return;
		}
		obj.layer = layerNo;

		if (needSetChildrens)
		{
			foreach (Transform child in obj.transform)
			{
				SetMyLayer(child.gameObject, layerNo, needSetChildrens);
			}
		}
	}
	//------------------------------------------------------------------

	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {
		currentItemData = GameManager.instance.GamePrize ();
		int count = 0;
		int seriesNo = currentItemData.seriesNo;
		foreach (int item in currentItemData.prizeIds) {
			// Models are laid out one unit apart along X starting at -1, at y = -4. For example,
			// the third prize (count 2) sits at x = 1.
			GameObject GetObj = Instantiate (Resources.Load (ResourcePath.ItemModelPath (seriesNo, item)), new Vector3 (-1f+count,-4f,0), Quaternion.identity) as GameObject;
			SetMyLayer (GetObj,8);
			GetObj.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
			currentPrizeDic.Add (item, GetObj);
			count++;
		}

       

        canvasStartBtn.SetActive(false);
        canvasCatchBtn.SetActive(false);

		Vector3 newSphereScale = new Vector3 (15f, 15f, 15f);
		camSphere.transform.localScale = newSphereScale;
		camSphere.transform.localRotation = Quaternion.Euler (10f,60f,0f);

		// Update picks this up on the next frame and starts the camera intro.
		_stateCatcherManager = Mission_CATCHER_SCENE.InitialEvent;
		
	}

    // Update is called once per frame
    void Update()
    {
        switch (_stateCatcherManager) {
        case Mission_CATCHER_SCENE.InitialEvent:
            CatcherStartEvent();
			// The intro starts only once, and the state stays in IDLE until showStartButton sets
			// WaitingStart.
			_stateCatcherManager = Mission_CATCHER_SCENE.IDLE;
            break;

        case Mission_CATCHER_SCENE.WaitingStart:
                canvasStartBtn.SetActive(true);
                canvasCatchBtn.SetActive(false);
				_stateCatcherManager = Mission_CATCHER_SCENE.IDLE;
                break;

        case Mission_CATCHER_SCENE.StartCatching:
				canvasStartBtn.SetActive(false);
                canvasCatchBtn.SetActive(true);
				_stateCatcherManager = Mission_CATCHER_SCENE.CatchingWait;
            break;

        case Mission_CATCHER_SCENE.Catching:
                canvasStartBtn.SetActive(false);
                canvasCatchBtn.SetActive(false);

				_stateCatcherManager = Mission_CATCHER_SCENE.CatchingWait;

            break;

		case Mission_CATCHER_SCENE.CatchingWait:
			break;

        case Mission_CATCHER_SCENE.EndArmMove:
                canvasStartBtn.SetActive(false);
                canvasCatchBtn.SetActive(false);

                _stateCatcherManager = Mission_CATCHER_SCENE.IDLE;
            break;

        case Mission_CATCHER_SCENE.CheckAndEvent:
                canvasStartBtn.SetActive(false);
                canvasCatchBtn.SetActive(false);
                // EVENTIDLE must be set before the check. With an empty list,
                // CheckGetItemsAndEvent sets EndCatching at once, and setting EVENTIDLE afterwards
                // would overwrite it and stall the round.
                _stateCatcherManager = Mission_CATCHER_SCENE.EVENTIDLE;
			if (!blGetEventing) {
				CheckGetItemsAndEvent ();
			}
            break;

        // EndCatching goes to WaitingStart, which shows the start button and parks in IDLE one
        // frame later.
        case Mission_CATCHER_SCENE.EndCatching:
				_stateCatcherManager = Mission_CATCHER_SCENE.WaitingStart;
            break;

        case Mission_CATCHER_SCENE.EVENTIDLE:
                break;

        case Mission_CATCHER_SCENE.IDLE:
                break;

			case Mission_CATCHER_SCENE.GettingItemEvent:
				canvasStartBtn.SetActive(false);
				canvasCatchBtn.SetActive(false);
				_stateCatcherManager = Mission_CATCHER_SCENE.IDLE;
				break;
        }
    }

	private void CatcherStartEvent(){
		Sequence seq = DOTween.Sequence ();
		seq.Append (camSphere.transform.DOScale(9f,3).SetEase(Ease.InOutQuad));
		seq.Join (camSphere.transform.DOLocalRotate (new Vector3 (-5f, -20f, 0f), 3, RotateMode.Fast).SetEase (Ease.InOutQuad))
			.InsertCallback(3.6f,()=>{showStartButton();});
		seq.Append (camSphere.transform.DOLocalRotate (new Vector3 (0, 0, 0), 1, RotateMode.Fast).SetEase (Ease.InOutQuad));
		seq.Play ();

	}

	private void showStartButton(){
		GameDefines.instance.gEventName = "nextcatch";
		_stateCatcherManager = Mission_CATCHER_SCENE.WaitingStart;
	} 


	private void CheckGetItemsAndEvent(){
		// This method passes itself as the completion callback. Each pass removes the first item
		// and hands the same method to StartGetEvent, so items are shown in order. For example,
		// two items give two events, and the third pass finds the list empty and calls
		// EndofStartGetEvent.
		blGetEventing = true;
		GameDefines.instance.gEventName = "nextcatch";
		if (catchedItemsList.Count > 0) {
			AppSound.instance.PlayCatched ();
            var item = catchedItemsList [0];
            catchedItemsList.Remove (item);

			itemGetEvent.GetComponent<ItemGetEventController> ().StartGetEvent (item, CheckGetItemsAndEvent);
		} else {
			EndofStartGetEvent ();
		}
	}

	private void EndofStartGetEvent(){
		blGetEventing = false;
		// Update then moves EndCatching on to WaitingStart, starting a new round.
		_stateCatcherManager = Mission_CATCHER_SCENE.EndCatching;
	}
}
