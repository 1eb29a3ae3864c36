/*
 * Runs the crane round as a per-frame state machine on _stateCatcherManager and owns the prize
 * doll models shown when an item is won. Start spawns the dolls and sets InitialEvent, which plays
 * a camera intro whose callback moves to WaitingStart. Other components write the public state
 * field: GettingItemController sets CheckAndEvent when an item lands. That drains catchedItemsList
 * one item at a time through ItemGetEventController, whose completion callback re-enters
 * CheckGetItemsAndEvent until the list is empty. The round then passes through EndCatching back to
 * WaitingStart, which refills through itemCreate when no items remain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class CatcherManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and reached through the class by GettingItemController and
    /// ItemGetEventController; if several instances wake, the last one wins.
    /// </summary>
    public static CatcherManager instance = null;
    [SerializeField]
    GameObject canvasStartBtn;
    [SerializeField]
    GameObject canvasCatchBtn;
    [SerializeField]
    GameObject itemGetEvent;
    [SerializeField]
    ItemCreateController itemCreate;

    public Camera cam;
    public GameObject camSphere;

    public enum CATCHER_SCENE
    {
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
        GettingItemEvent,
    }

    /// <summary>
    /// Most Update cases act once and then move to IDLE, EVENTIDLE or CatchingWait, which do
    /// nothing, so each action runs on a single frame until something assigns a new state.
    /// </summary>
    public CATCHER_SCENE _stateCatcherManager;

    public List<GameObject> catchedItemsList = new List<GameObject>();

    private PrizeSetData currentItemData;
    private TopBarController topbar;

    //プライズ対応ドール
    public Dictionary<int, GameObject> currentPrizeDic = new Dictionary<int, GameObject>();

    [SerializeField]
    ItemsInitController itemsInitController;

    /// <summary>
    /// Sets the layer on obj and, when needSetChildrens is true, recurses depth-first through every
    /// child transform; a null obj ends that branch unchanged.
    /// </summary>
    private void SetMyLayer(GameObject obj, int layerNo, bool needSetChildrens = true)
    {
        if (obj == null) return;
        // 自分にセット
        obj.layer = layerNo;

        if (needSetChildrens == false) return;

        foreach(Transform childTransform in obj.transform)
        {
            this.SetMyLayer(childTransform.gameObject, layerNo, needSetChildrens);
        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Destroys any dolls from the previous set, then builds the prize list from the game prizes
    /// plus the first two random picks. It spawns one model per entry and hands the same list to
    /// itemsInitController, so the catchable items match the dolls.
    /// </summary>
    public void ItemInitialized()
    {
        // プライズドールの配置
        //現在ドールは削除
        foreach (var item in currentPrizeDic)
        {
            if (item.Value != null)
            {
                Destroy(item.Value);
            }
        }
        currentPrizeDic.Clear();

        List<PrizeItem> doll1 = new List<PrizeItem>(GameManager.instance.MascotGamePrize());
        List<PrizeItem> dollrand = GameManager.instance.mascotRandomGamePrize(doll1);

        doll1.Add(dollrand[0]);
        doll1.Add(dollrand[1]);


        int column = 0;
        foreach (PrizeItem dl in doll1)
        {
            Debug.Log("prize人形の実体化," + dl.seriesNo + ":" + dl.id);
            // Dolls line up along x from -1 in steps of 1 at y -4, so four entries land at x = -1,
            // 0, 1, 2.
            GameObject obj = (GameObject)Instantiate(Resources.Load(ResourcePath.ItemModelPath(dl.seriesNo, dl.id)), new Vector3(-1f + column, -4f, 0f), Quaternion.identity);
            SetMyLayer(obj, 8);
            obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            // Keyed by prize id so ItemGetEventController can find the doll to reveal;
            // Dictionary.Add throws on a repeated id, so each id must appear once in the list.
            currentPrizeDic.Add(dl.id, obj);
            //最大4こ景品ドール生成
            column++;
        }

        itemsInitController.CreateItems(doll1);
    }

    // Use this for initialization
    void Start()
    {
        ItemInitialized();

        canvasStartBtn.SetActive(false);
        canvasCatchBtn.SetActive(false);

        Vector3 scale = new Vector3(15f, 15f, 15f);
        camSphere.transform.localScale = scale;
        camSphere.transform.localRotation = Quaternion.Euler(10f, 60f, 0);
        _stateCatcherManager = CATCHER_SCENE.InitialEvent;

        topbar = GameObject.FindWithTag("TopBar").GetComponent<TopBarController>();
    }

    /// <summary>
    /// Completion callback for itemCreate.allItemGet, which WaitingStart starts when no items
    /// remain; num is not read. Cancel returns to the title scene. OK respawns the prizes, restores
    /// the buttons and replays the intro through InitialEvent.
    /// </summary>
    void doneAllItemGet(long num) {
        topbar.SaveCoinCount();
        topbar.ShowButtons(false);
        string message = GameManager.instance.LocalizedString("S_Refresh_msg");
        var _setting = new SimpleDialogCanvasOptions()
        {
            okButtonTitle = GameManager.instance.LocalizedString("S_Refresh_go"),
            cancelButtonTitle = GameManager.instance.LocalizedString("S_Refresh_back"),
            cancelButtonDelegate = () => 
            {
                GameManager.instance.ChangeScene(GameManager.GAME_SCENE.TITLE);
            },
            okButtonDelegate = () =>
            {
                ItemInitialized();
                AppSound.instance.PlayStart0();
                topbar.ShowButtons(true);
                _stateCatcherManager = CATCHER_SCENE.InitialEvent;
            }
        };
        SimpleDialogCanvasController.Show(null, message, _setting); 
    }

    void Update()
    {
        switch (_stateCatcherManager)
        {
            case CATCHER_SCENE.InitialEvent:
                CatcherStartEvent();
                _stateCatcherManager = CATCHER_SCENE.IDLE;
                break;

                // アイテム補充してスタートボタンを表示
            case CATCHER_SCENE.WaitingStart:
                // With zero items the refill coroutine runs instead of showing the start button;
                // either way the state drops to IDLE, so this runs once per entry.
                if (itemsInitController.currentCount() == 0)
                {
                    IEnumerator refreshItem = itemCreate.allItemGet(doneAllItemGet);
                    StartCoroutine(refreshItem);
                }
                else {
                    canvasStartBtn.SetActive(true);
                    canvasCatchBtn.SetActive(false);
                }
                _stateCatcherManager = CATCHER_SCENE.IDLE;
                break;

            // Spawns the item for this try and swaps the start button for the catch button, then
            // waits in CatchingWait until another component sets the next state.
            case CATCHER_SCENE.StartCatching:
                
                topbar.ShowButtons(false);
                itemCreate.CreateItem();
                canvasStartBtn.SetActive(false);
                canvasCatchBtn.SetActive(true);
                _stateCatcherManager = CATCHER_SCENE.CatchingWait;
                break;

            case CATCHER_SCENE.Catching:
                canvasStartBtn.SetActive(false);
                canvasCatchBtn.SetActive(false);

                _stateCatcherManager = CATCHER_SCENE.CatchingWait;
                break;

            case CATCHER_SCENE.CatchingWait:
                break;

            case CATCHER_SCENE.EndArmMove:
                canvasStartBtn.SetActive(false);
                canvasCatchBtn.SetActive(false);
                _stateCatcherManager = CATCHER_SCENE.IDLE;
                break;

            // The state is set to EVENTIDLE before the check. If a get-event chain is already
            // running, the newly caught item just waits in catchedItemsList and the running chain
            // picks it up through its callback; otherwise a new chain starts here.
            case CATCHER_SCENE.CheckAndEvent:
                canvasStartBtn.SetActive(false);
                canvasCatchBtn.SetActive(false);
                _stateCatcherManager = CATCHER_SCENE.EVENTIDLE;

                if (blGetEventing)
                {
                    break;
                }

                topbar.ShowShareButton(false);
                CheckGetItemsAndEvent();
                break;

            case CATCHER_SCENE.EndCatching:
                topbar.ShowButtons(true);
                topbar.ShowShareButton(true);
                topbar.SaveCoinCount();
                _stateCatcherManager = CATCHER_SCENE.WaitingStart;
                break;

            case CATCHER_SCENE.EVENTIDLE:
                break;

            case CATCHER_SCENE.IDLE:
                break;

            case CATCHER_SCENE.GettingItemEvent:
                canvasStartBtn.SetActive(false);
                canvasCatchBtn.SetActive(false);
                _stateCatcherManager = CATCHER_SCENE.IDLE;
                break;
        }

    }

    int gettedCount = 0;

    /// <summary>
    /// Scales the camera sphere to 9 while rotating it to (-5, -20, 0), both over 3 s. The callback
    /// at 3.6 s enters WaitingStart, and a final 1 s rotation back to (0, 0, 0) is appended to the
    /// end of the sequence.
    /// </summary>
    void CatcherStartEvent()
    {
        Sequence sequence = DOTween.Sequence();
        sequence.Append(camSphere.transform.DOScale(9f, 3).SetEase(Ease.InOutQuad))
            .Join(camSphere.transform.DOLocalRotate(new Vector3(-5, -20, 0), 3, RotateMode.Fast).SetEase(Ease.InOutQuad))
            .InsertCallback(3.6f, () => showStartButton())
            .Append(camSphere.transform.DOLocalRotate(new Vector3(0, 0, 0), 1, RotateMode.Fast).SetEase(Ease.InOutQuad));
        sequence.Play();

    }

    void showStartButton()
    {
        GameDefines.instance.gEventName = "nextcatch";
        _stateCatcherManager = CATCHER_SCENE.WaitingStart;
    }

    /// <summary>
    /// アイテムを取得したかチェックしてイベントを発生させる
    /// </summary>
    bool blGetEventing = false;
    /// <summary>
    /// Handles one caught item per call. It takes the first item from catchedItemsList, starts its
    /// get event and passes itself as the callback, so each finished event processes the next item.
    /// An empty list ends the chain.
    /// </summary>
    void CheckGetItemsAndEvent()
    {
        blGetEventing = true;
        GameDefines.instance.gEventName = "nextcatch";
        if(catchedItemsList.Count > 0 )
        {
            _stateCatcherManager = CATCHER_SCENE.GettingItemEvent;
            AppSound.instance.PlayCatched();

            // The second and every later item in one chain reports the double-get achievement and
            // adds one to the stored double count. Once that stored count reaches 10, the
            // ten-doubles achievement is also reported, again on every later double.
            gettedCount++;
            if (gettedCount >= 2)
            {
                GameCenterAccess.instance.AchivementDoubleget();

                int dc = PrefsManager.Instance.DoubleCount();
                dc++;
                PrefsManager.Instance.saveDoubleCount(dc);
                if (dc >= 10)
                {
                    GameCenterAccess.instance.Achivement10Doubleget();
                }
            }
            
            GameObject item = catchedItemsList[0];
            catchedItemsList.Remove(item);

            itemGetEvent.GetComponent<ItemGetEventController>().StartGetEvent(item, CheckGetItemsAndEvent);
        }
        else
        {
            EndofStartGetEvent();
        }
    }

    /// <summary>
    /// Clears the chain flag and the count, so the next catch starts a fresh chain, then lets
    /// Update finish the round.
    /// </summary>
    void EndofStartGetEvent()
    {
        blGetEventing = false;
        gettedCount = 0;
        _stateCatcherManager = CATCHER_SCENE.EndCatching;

    }


}
