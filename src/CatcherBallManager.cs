/*
 * Scene controller for the ball catcher: it spawns the prize models, plays the opening camera move
 * and runs a per-frame state machine that shows or hides the start and catch canvases. Most states
 * do their work once and then move to a resting state (IDLE, CatchingWait or EVENTIDLE). From
 * there, another script or a callback sets the next state. The arm, button and catch scripts read
 * and write _stateCatcherManager through the static instance.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class CatcherBallManager : MonoBehaviour
{
	[SerializeField]
	private GameObject canvasStartBtn;

	[SerializeField]
	private GameObject canvasCatchBtn;

	[SerializeField]
	private GameObject itemGetEvent;

	public Camera cam;
	public GameObject camSphere;

	public enum CATCHER_BALL_SCENE
	{
		IDLE = 0,
		InitialEvent,
		WaitingStart,				// 시작 버튼 노출.
		StartCatching,
		Catching,
		CatchingWait,               // Catch하러 이동하는 중..
		EndArmMove,
		CheckAndEvent,				// 아이템 획득 여부 판단 및 이벤트 실행
		EVENTIDLE,					// 연출 대기중..
		EndCatching,
		GettingItemEvent,
	}

	public CATCHER_BALL_SCENE _stateCatcherManager;
	/// <summary>
	/// Assigned in Awake, so other scripts can reach it only after this object has awakened.
	/// </summary>
	public static CatcherBallManager instance = null;
	private PrizeSetData currentItemData;
	public List<GameObject> catchedItemsList = new List<GameObject>();
	public Dictionary<int, GameObject> currentPrizeDic = new Dictionary<int, GameObject>();

	//============

	void SetMyLayer(GameObject obj, int layerNo, bool needSetChildrens = true)
	{
		// Recurses depth-first through all descendants; when needSetChildrens is false, only obj
		// itself changes.
		if (obj == null)
		{
			return;
		}

		obj.layer = layerNo;
		if (!needSetChildrens)
		{
			return;
		}
		foreach (Transform child in obj.transform)
		{
			SetMyLayer(child.gameObject, layerNo, needSetChildrens);
		}
	}


	void Awake()
	{
		instance = this;

		currentItemData = GameManager.instance.GamePrize();
		int cnt = 0;
		int s = currentItemData.seriesNo;
		foreach (int x in currentItemData.prizeIds)
		{
			// Models are placed one unit apart along X starting at -1, so the third prize goes to
			// (1, -4, 0).
			GameObject itemPrefab = (GameObject)Instantiate(Resources.Load(ResourcePath.ItemModelPath(s, x)), new Vector3(-1 + cnt, -4, 0), Quaternion.identity);
			SetMyLayer(itemPrefab, 8);
			itemPrefab.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			// Dictionary.Add throws on a repeated key, so prizeIds must not contain the same id
			// twice.
			currentPrizeDic.Add(x, itemPrefab);
			cnt++;
		}

	}

	// Use this for initialization
	void Start()
	{
		canvasStartBtn.SetActive(false);
		canvasCatchBtn.SetActive(false);

		Vector3 s = new Vector3(15, 15, 15);
		camSphere.transform.localScale = s;
		camSphere.transform.localRotation = Quaternion.Euler(10f, 60f, 0f);

		_stateCatcherManager = CATCHER_BALL_SCENE.InitialEvent;
	}

	// Update is called once per frame
	void Update()
	{
		// A typical round goes from InitialEvent to IDLE until the camera sequence sets
		// WaitingStart, then the start canvas is shown. TappedStart sets StartCatching, which
		// shows the catch canvas and waits in CatchingWait. EndCatching then returns to
		// WaitingStart.
		switch (_stateCatcherManager)
		{
			case CATCHER_BALL_SCENE.InitialEvent:
				CatcherStartEvent();
				_stateCatcherManager = CATCHER_BALL_SCENE.IDLE;
				// Event 표시...
				break;
			case CATCHER_BALL_SCENE.WaitingStart:
				// 버튼표시
				canvasStartBtn.SetActive(true);
                canvasCatchBtn.SetActive(false);
				_stateCatcherManager = CATCHER_BALL_SCENE.IDLE;
				break;
			case CATCHER_BALL_SCENE.StartCatching:
				canvasStartBtn.SetActive(false);
				canvasCatchBtn.SetActive(true);
				_stateCatcherManager = CATCHER_BALL_SCENE.CatchingWait;
				break;
			case CATCHER_BALL_SCENE.Catching:
				canvasStartBtn.SetActive(false);
				canvasCatchBtn.SetActive(false);
				_stateCatcherManager = CATCHER_BALL_SCENE.CatchingWait;
				break;
			case CATCHER_BALL_SCENE.CatchingWait:
				break;
			case CATCHER_BALL_SCENE.EndArmMove:
				canvasStartBtn.SetActive(false);
                canvasCatchBtn.SetActive(false);
				_stateCatcherManager = CATCHER_BALL_SCENE.IDLE;
				break;
			case CATCHER_BALL_SCENE.CheckAndEvent:
				canvasStartBtn.SetActive(false);
                canvasCatchBtn.SetActive(false);
				// EVENTIDLE is set before the call so that the EndCatching written at the end of
				// the item chain is not overwritten; with an empty list that happens in this same
				// frame.
				_stateCatcherManager = CATCHER_BALL_SCENE.EVENTIDLE;
				CheckGetItemsAndEvent();
				break;
			case CATCHER_BALL_SCENE.EndCatching:
				_stateCatcherManager = CATCHER_BALL_SCENE.WaitingStart;
				break;
			case CATCHER_BALL_SCENE.EVENTIDLE:
				// 이벤트 대기중..
				break;
			case CATCHER_BALL_SCENE.IDLE:
				break;
			case CATCHER_BALL_SCENE.GettingItemEvent:
				canvasStartBtn.SetActive(false);
                canvasCatchBtn.SetActive(false);
				_stateCatcherManager = CATCHER_BALL_SCENE.IDLE;
				break;
		}
	}

	//--------------
	private void CatcherStartEvent()
	{
		// Scale to 9 and rotation run together over 3 s. The second Append starts at 3 s and eases
		// the rotation to zero over 1 s, and the callback at 3.6 s fires during it.
		Sequence seq = DOTween.Sequence()
			.Append(camSphere.transform.DOScale(9f, 3.0f).SetEase(Ease.InOutQuad))
			.Join(camSphere.transform.DOLocalRotate(new Vector3(-5f, -20f, 0), 3.0f).SetEase(Ease.InOutQuad))
			.InsertCallback(3.6f, () =>
			{
				showStartButton();
			})
			.Append(camSphere.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 1.0f).SetEase(Ease.InOutQuad));

		seq.Play();
	}

	private void showStartButton()
	{
		// 시작 버튼 노출 이벤트....
		_stateCatcherManager = CATCHER_BALL_SCENE.WaitingStart;
	}

	private void CheckGetItemsAndEvent()
	{
		// 먹은 아이템 확인 및 이벤트 실행
		if (catchedItemsList.Count > 0)
		{
			// Items are handled first to last, and this method is passed as the callback, so each
			// item's event starts only after the previous one calls back; an empty list ends the
			// round.
			GameObject currentItem = catchedItemsList[0];
			catchedItemsList.Remove(currentItem);

			itemGetEvent.GetComponent<ItemGetEventController>().StartGetEvent(currentItem, CheckGetItemsAndEvent);
		}
		else
		{
			EndofStartGetEvent();
		}


	
	}

	private void EndofStartGetEvent()
	{

		// 마무리
		_stateCatcherManager = CATCHER_BALL_SCENE.EndCatching;
	}

	public void TappedStart()
	{
		_stateCatcherManager = CATCHER_BALL_SCENE.StartCatching;
		AppSound.instance.PlayInsertCoin();
		GameDefines.instance.gEventName = "catching";
	}

	public void TappedBack()
	{
		AppSound.instance.PlayStart0();
		GameManager.instance.ChangeScene(GameManager.GAME_SCENE.SELECT);
	}

}
