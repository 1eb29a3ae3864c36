/*
 * A singleton MonoBehaviour that holds the prize game's shared state. That state is the screen
 * layout, chosen once from the aspect ratio, the Japanese and English string tables, the prize
 * master data, each machine's prize sets for the day, the mascot picks saved through PrefsManager,
 * and the player's prize counts. Awake sets `instance` and loads the tables, and other code then
 * reads through `GameManager.instance`. Prize counts load lazily from TextFileCommon, are raised
 * by UpdatePrizeCount and written back, and feed achievements and the score sent to
 * GameCenterAccess. Scene switches go through ChangeScene, and sharing stores a message, then
 * opens a tweet intent after two end-of-frame waits.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine;
using DG.Tweening;
using System;

// unity用
public class GameManager: MonoBehaviour
{
    /// <summary>
    /// Scenes requested through ChangeScene. CLEAR and ENDING are accepted there but load nothing.
    /// </summary>
    public enum GAME_SCENE
    {
        TITLE,
        PRIZE,
        SELECT,
        CATCH,
        GAMEOVER,
        CLEAR,
        ENDING,
        
    };

    /// <summary>
    /// Chosen by layoutThisDevice from the ratio of screen height to width.
    /// </summary>
    public enum MY_SCREEN_LAYOUT
    {
        wideCenter,
        heightCenter,
        heightBigCenter,
        IPAD,
    }

    /// <summary>
    /// Assigned in Awake, so any instance that runs Awake later replaces the earlier one.
    /// </summary>
    public static GameManager instance = null;
    [NonSerialized]
    public Vector2 aspect = new Vector2(640, 960);
    [NonSerialized]
    public Vector2 aspectBig = new Vector2(640, 1136);
    [NonSerialized]
    public Vector2 aspectIPAD = new Vector2(768, 1024);

    /// <summary>
    /// Set and cleared through ClickDisable.
    /// </summary>
    [NonSerialized]
    public bool isOverlayWindow = false;
    [NonSerialized]
    public MY_SCREEN_LAYOUT myLayout = MY_SCREEN_LAYOUT.wideCenter;

    public bool blCharging; //放電したか
    public bool blGettedTimeStamp = false; // 時報、回復をもらったか  
    public long baseTimeTick; //時報でもらった時間
    public long lastRecoveryTick; //最後に回復をもらったTick


    /// <summary>
    /// Filled from CSV in Awake. LocalizedString picks this table or the English one on each call,
    /// going by isJapanese.
    /// </summary>
    [NonSerialized]
    public Dictionary<string, string> localizedStrings = null;

    [NonSerialized]
    public Dictionary<string, string> localizedStringsEn = null;

    public GameObject[] boxPrefab;   //箱（通常）プレハブ
    public GameObject[] eventBoxPrefab;   //箱（限定）プレハブ

    /// <summary>
    /// Backing field for machineDataList, left null until the first read.
    /// </summary>
    private List<MachineData> __machineDataList = null;
    [SerializeField]
    public PrizeItemMaster dollDataList;
    [SerializeField]
    public PrizeTypeMaster typeDataList;
    [SerializeField]
    public PrizeSetMaster prizeSetList;
    [SerializeField]
    public PrizeSeriesMaster seriesList;

    public int selectedMachineID;
    public int selectedPrizeNumber;

    /// <summary>
    /// Holds the three daily mascot picks. NewRandomGamePrize and RandomGamePrizeFromPrefs both
    /// clear and refill this same list, so lists already returned to callers change with it.
    /// </summary>
    private List<PrizeItem> todaysMascotList;
    /// <summary>
    /// Refilled on each mascotRandomGamePrize call, so an earlier result changes with it.
    /// </summary>
    private List<PrizeItem> todaysMascotRandomList;

    public PrizeItem selectedPrizeItem;
    public float selectedItemState;

    /// <summary>
    /// Holds one list per machine index, built by TodaysPrizeSetting through TodaysItem. Machine
    /// kinds 0 and 1 get three consecutive sets chosen by the run-day count. Any other kind gets an
    /// empty list.
    /// </summary>
    public List<PrizeSetData>[] todaysPrize; // The Item of Every day. Random 3.
    /// <summary>
    /// An eight-digit year-month-day stamp of when todaysPrize was first built, compared in
    /// TodaysPrizeSetting.
    /// </summary>
    private string todaysPrizeDateString = null;

    /// <summary>
    /// Backing field for prizeCountList, loaded lazily.
    /// </summary>
    private List<PrizeCountData> __prizeCountList = null;

    private int adBannerID = 0; // バナー広告IDチェック用

    /// <summary>
    /// The layout is worked out only here, from the screen size at that moment.
    /// </summary>
    private void Awake()
    {
        instance = this;
        myLayout = layoutThisDevice();
        localizedStrings = TextFileCommon.CsvToDictionary("Texts/LocalizedStringJP");
        localizedStringsEn = TextFileCommon.CsvToDictionary("Texts/LocalizedStringEN");

        // DOTween初期化時にAutoPlayをFalseにしておく（Startで毎回Playさせる為）
        DOTween.Init();
        DOTween.defaultAutoPlay = AutoPlay.None;

        // Turns vSync off, because Unity ignores targetFrameRate while vSyncCount is above zero.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
    }

    /// <summary>
    /// Looks the key up in the table for the current language, then turns each "&lt;BR&gt;" marker
    /// into a newline for display.
    /// </summary>
    public string LocalizedString(string name)
    {
        if (isJapanese())
        {
            return TextFileCommon.GetDictionaryDesc(localizedStrings, name).Replace("<BR>", "\n");
        }
        else
        {
            return TextFileCommon.GetDictionaryDesc(localizedStringsEn, name).Replace("<BR>", "\n");
        }
    }

    /// <summary>
    /// Example: a 1080x1920 screen gives 1.778. That is outside the 4:3 band, not below 1.5 and not
    /// below 1.775, so the result is heightBigCenter. A 640x960 screen gives 1.5, which is
    /// heightCenter. A landscape screen gives less than 1, which is wideCenter.
    /// </summary>
    private MY_SCREEN_LAYOUT layoutThisDevice()
    {
        float iPAD = aspectIPAD.y / aspectIPAD.x;
        float wide = aspect.y / aspect.x;
        float heightBig = aspectBig.y / aspectBig.x;
        float height = (float)Screen.height / (float)Screen.width;

        // The ±0.01 band around 4:3 is tested first, because 1.333 is also below 1.5 and would
        // otherwise fall into wideCenter.
        if ((iPAD - 0.01) < height && height < (iPAD + 0.01))
        {
            return MY_SCREEN_LAYOUT.IPAD;
        }
        else if (wide > height)
        {
            Debug.Log("MY_SCREEN_LAYOUT.wideCenter");
            return MY_SCREEN_LAYOUT.wideCenter;
        }
        else if (height >= wide && (height < heightBig))
        {
            Debug.Log("MY_SCREEN_LAYOUT.heightCenter");
            return MY_SCREEN_LAYOUT.heightCenter;
        }
        else
        {
            Debug.Log("MY_SCREEN_LAYOUT.heightBigCenter");
            return MY_SCREEN_LAYOUT.heightBigCenter;
        }
    }

    /// <summary>
    /// Loads from TextFileCommon on the first access and reuses the cached list after that.
    /// </summary>
    private List<MachineData> machineDataList
    {
        get
        {
            if (null == __machineDataList)
            {
                __machineDataList = TextFileCommon.MachineDataList();
            }
            return __machineDataList;
        }
    }

    public int MachineCount()
    {
        return machineDataList.Count;
    }

    /// <summary>
    /// Matches on each entry's kind field, not on its list position, and yields null when no entry
    /// matches.
    /// </summary>
    public MachineData machineData(int number)
    {
        return machineDataList.Find(delegate (MachineData x)
        {
            return x.kind == number;
        });
    }

    /// <summary>
    /// Needs selectedMachineID below MachineCount and selectedPrizeNumber inside that machine's
    /// daily list.
    /// </summary>
    public PrizeSetData GamePrize()
    {
        return TodaysPrize(selectedMachineID)[selectedPrizeNumber];
    }

    /// <summary>
    /// Reuses the cached picks while they hold at least two items. Otherwise it restores them from
    /// prefs, which may draw new ones.
    /// </summary>
    public List<PrizeItem> MascotGamePrize()
    {
        if (todaysMascotList == null || todaysMascotList.Count < 2)
        {
            RandomGamePrizeFromPrefs();
        }

        return todaysMascotList;
    }

    /// <summary>
    /// Draws three distinct items from a copy of the master list. Each pick is removed from the
    /// copy, so no item repeats, and the master list needs at least three entries.
    /// </summary>
    public List<PrizeItem> NewRandomGamePrize()
    {
        Debug.Log("新しいランダム景品 決定 NewRandomGamePrize");
        if (todaysMascotList == null)
        {
            todaysMascotList = new List<PrizeItem>();
        }
        else
        {
            todaysMascotList.Clear();
        }

        // Has four slots, but the loop fills only the first three, so the fourth is saved as 0.
        int[] id = { 0, 0, 0, 0 };

        var rndDataList = new List<PrizeItem>(dollDataList.prizeitems);
        int selectNum = 0;
        for (int i = 0; i < 3; i++)
        {
            selectNum = UnityEngine.Random.Range(0, rndDataList.Count());
            var selectItem = rndDataList[selectNum];
            todaysMascotList.Add(selectItem);
            id[i] = selectItem.id;
            rndDataList.Remove(selectItem);
        }

        PrefsManager.Instance.saveMascotTodaysItems(id); // 出現回数カウント用

        return todaysMascotList;
    }

    /// <summary>
    /// Restores the picks from the saved id strings. If fewer than two are saved, it draws fresh
    /// ones instead. Saved ids that match no master item are skipped, so the list can end up
    /// shorter than three.
    /// </summary>
    public List<PrizeItem> RandomGamePrizeFromPrefs()
    {
        if (todaysMascotList == null)
        {
            todaysMascotList = new List<PrizeItem>();
        }
        else
        {
            todaysMascotList.Clear();
        }

        string[] todaysMascotListID = PrefsManager.Instance.MascotTodaysItems();
        var todayNum = todaysMascotListID.Length;

        //初週とか一度も設定記録してないときにリセットされちゃうので
        if (todayNum < 2)
        {
            // NewRandomGamePrize refills this same todaysMascotList and saves the new ids, so the
            // re-read below only refreshes the locals.
            NewRandomGamePrize();
            todaysMascotListID = PrefsManager.Instance.MascotTodaysItems();
            todayNum = todaysMascotListID.Length;
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                var savedItem = dollDataList.prizeitems.Find(delegate (PrizeItem x)
                {
                    // Parses the saved string again for every candidate it compares.
                    return x.id == int.Parse(todaysMascotListID[i]);
                });

                if (savedItem != null)
                {
                    todaysMascotList.Add(savedItem);
                }
            }
        }

        return todaysMascotList;
    }
    /// <summary>
    /// Returns two distinct items that are not in itemDatas. Those are removed from a copy of the
    /// master list before drawing, so at least two must remain.
    /// </summary>
    public List<PrizeItem> mascotRandomGamePrize(List<PrizeItem> itemDatas)
    {
        if (todaysMascotRandomList == null)
        {
            todaysMascotRandomList = new List<PrizeItem>();
        }
        else
        {
            todaysMascotRandomList.Clear();
        }

        var rndRefDataList = new List<PrizeItem>(dollDataList.prizeitems);
        foreach (PrizeItem item in itemDatas) 
        { 
            rndRefDataList.Remove(item);
        }
        

        int selectNum = 0;
        for (int i = 0; i < 2; i++)
        {
            selectNum = UnityEngine.Random.Range(0, rndRefDataList.Count());
            var selectItem = rndRefDataList[selectNum];
            todaysMascotRandomList.Add(selectItem);
            rndRefDataList.Remove(selectItem);
        }
        return todaysMascotRandomList;
    }

    /// <summary>
    /// Joins the type description and the item name with a space, in the current language. The
    /// item's type must exist in typeDataList.
    /// </summary>
    public string PrizeName(PrizeItem item)
    {
        string name;

        if (isJapanese())
        {
            name = typeDataList.prizetypes.Find(delegate (PrizeTypeData x) { return x.type == item.type; }).desc
               + " " + item.name;
        }
        else
        {
            name = typeDataList.prizetypes.Find(delegate (PrizeTypeData x) { return x.type == item.type; }).descEn
                    + " " + item.nameEn;
        }

        return name;
    }

    /// <summary>
    /// This and the four getters below it find the series entry by seriesNo and read one field,
    /// picking the English field when isJapanese is false.
    /// </summary>
    public string PrizeSeriesName(PrizeItem item)
    {
        string name;
        if (isJapanese())
        {
            name = seriesList.prizeseries.Find(delegate (PrizeSeriesData x)
            {
                return x.seriesNo == item.seriesNo;
            }).name;
        }
        else
        {
            name = seriesList.prizeseries.Find(delegate (PrizeSeriesData x)
            {
                return x.seriesNo == item.seriesNo;
            }).nameEn;
        }
        return name;
    }
    public string PrizeCompanyName(PrizeItem item)
    {
        string name;
        if (isJapanese())
        {
            name = seriesList.prizeseries.Find(delegate (PrizeSeriesData x)
            {
                return x.seriesNo == item.seriesNo;
            }).company;
        }
        else
        {
            name = seriesList.prizeseries.Find(delegate (PrizeSeriesData x)
            {
                return x.seriesNo == item.seriesNo;
            }).companyEn;
        }
        return name;
    }
    /// <summary>
    /// Has no language split: the same url field is returned either way.
    /// </summary>
    public string PrizeURL(PrizeItem item)
    {
        return seriesList.prizeseries.Find(delegate (PrizeSeriesData x)
        {
            return x.seriesNo == item.seriesNo;
        }).url;
    }
    public string PrizeGoodsName(PrizeItem item)
    {
        string name;
        if (isJapanese())
        {
            name = seriesList.prizeseries.Find(delegate (PrizeSeriesData x)
            {
                return x.seriesNo == item.seriesNo;
            }).goods;
        }
        else
        {
            name = seriesList.prizeseries.Find(delegate (PrizeSeriesData x)
            {
                return x.seriesNo == item.seriesNo;
            }).goodsEn;
        }
        return name;
    }
    public string PrizeGoodsURL(PrizeItem item)
    {
        return seriesList.prizeseries.Find(delegate (PrizeSeriesData x)
        {
            return x.seriesNo == item.seriesNo;
        }).goodsUrl;
    }

    /// <summary>
    /// Builds the table only when it is still null. After that, a change of date takes effect only
    /// when TodaysPrizeSetting is called directly. A machine index past the table's end yields
    /// null.
    /// </summary>
    public List<PrizeSetData> TodaysPrize(int machine)
    {
        if (todaysPrize == null)
        {
            TodaysPrizeSetting();
        }

        if (machine < todaysPrize.Length)
        {
            return todaysPrize[machine];
        }

        return null;
    }

    /// <summary>
    /// On the first call, it builds every machine's list and stamps the date. On every call, it
    /// compares today's stamp with the stored one and rebuilds the lists when they differ.
    /// </summary>
    public void TodaysPrizeSetting()
    {
        if (todaysPrize == null)
        {
            DateTime now = DateTime.Now;
            // The zero padding keeps different days distinct: unpadded, month 1 day 11 and month
            // 11 day 1 would both give "111".
            todaysPrizeDateString = now.Year.ToString("D4") + now.Month.ToString("D2") + now.Day.ToString("D2");

            var machineNum = MachineCount();
            todaysPrize = new List<PrizeSetData>[machineNum];
            for (int i = 0; i < machineNum; ++i)
            {
                todaysPrize[i] = TodaysItem(i);
            }
        }

        DateTime now2 = DateTime.Now;
        var nowDateString = now2.Year.ToString("D4") + now2.Month.ToString("D2") + now2.Day.ToString("D2");
        if (string.Compare(todaysPrizeDateString, nowDateString) != 0)
        {
            var machineNum = MachineCount();
            todaysPrize = new List<PrizeSetData>[machineNum];
            for (int i = 0; i < machineNum; ++i)
            {
                todaysPrize[i] = TodaysItem(i);
            }
        }
    }

    /// <summary>
    /// Public and lazily loaded. UpdatePrizeCount changes its entries in place before saving.
    /// </summary>
    public List<PrizeCountData> prizeCountList
    {
        get
        {
            if (null == __prizeCountList)
            {
                __prizeCountList = TextFileCommon.PrizeCountList();
            }
            return __prizeCountList;
        }
    }

    /// <summary>
    /// Hands the whole cached list to TextFileCommon.PrizeListToString.
    /// </summary>
    public void SavePrizeCount()
    {
        TextFileCommon.PrizeListToString(prizeCountList);
    }

    /// <summary>
    /// Counts entries in the master item list, not prizes the player owns.
    /// </summary>
    public int PrizeCount()
    {
        return dollDataList.prizeitems.Count();
    }

    public int PrizeSeriesCount(int series)
    {
        return dollDataList.prizeitems.FindAll(delegate (PrizeItem x)
        {
            return x.seriesNo == series;
        }).Count();
    }

    /// <summary>
    /// Returns the total copies owned across all entries. PrizeCompletedCount below counts only the
    /// entries that have at least one.
    /// </summary>
    public int PrizeAllCount()
    {
        return prizeCountList.Sum(x => x.count);
    }

    public int PrizeCompletedCount()
    {
        return prizeCountList.FindAll(delegate (PrizeCountData x)
        {
            return x.count > 0;
        }).Count();
    }

    public int PrizeSeriesCompletedCount(int series)
    {
        return prizeCountList.Where(x => x.seriesNo == series).Count(x => x.count > 0);
    }

    public int PrizeSeriesAllCount(int series)
    {
        return prizeCountList.Where(x => x.seriesNo == series).Sum(x => x.count);
    }

    /// <summary>
    /// Sums every entry with this id regardless of series or kind, giving 0 when none match.
    /// </summary>
    public int PrizeCurrentCountFromID(int id)
    {
        return prizeCountList.Where(x => x.id == id).Sum(x => x.count);
    }

    /// <summary>
    /// Returns the count of the first entry that matches series, kind and id together, or 0 when
    /// none does.
    /// </summary>
    public int PrizeCurrentCount(int series, int kind, int id)
    {
        int count = 0;
        for (int i = 0; i < prizeCountList.Count; i++)
        {
            if (prizeCountList[i].seriesNo == series
            && prizeCountList[i].kind == kind
            && prizeCountList[i].id == id)
            {
                count = prizeCountList[i].count;
                break;
            }
        }
        return count;
    }

    private bool blCountUpdate = false;
    /// <summary>
    /// One pass adds one to every entry with this id and tallies owned kinds and total copies,
    /// counting the new values. If no entry matched, a new entry with count 1 is appended and
    /// tallied. The list is then saved, the machine's prize counter is raised, and achievements and
    /// the high score are sent. Example: counts {2,0,1} with the id on the middle entry gives
    /// {2,1,1}, with 3 kinds and 4 copies. That sends only AchivementFirst and a high score of 4.
    /// </summary>
    public int UpdatePrizeCount(int series, int kind, int id)
    {
        int count = 0;

        int numOfOwnedMascots = 0; // 所持しているマスコット数
        int numOfOwnedTypes = 0; // マスコットの種類
        bool exit = false;
        var tempList = prizeCountList;
        for (int i = 0; i < tempList.Count; i++)
        {
            if (tempList[i].id == id)
            {
                count = tempList[i].count + 1;
                tempList[i].count = count;
                exit = true;
            }

            // Runs after the increment, so a prize that was at 0 counts as owned on this same
            // call.
            if (tempList[i].count > 0)
            {
                numOfOwnedTypes++;
                numOfOwnedMascots += tempList[i].count;
            }
        }

        if (!exit)
        {
            PrizeCountData newData = new PrizeCountData();
            newData.seriesNo = series;
            newData.kind = kind;
            newData.id = id;
            newData.count = 1;
            tempList.Add(newData);
            numOfOwnedTypes++;
            numOfOwnedMascots++;
        }

        SavePrizeCount();
        // Reads selectedMachineID, so that must already be set for the machine just played.
        PrefsManager.Instance.saveMachinePrizeCount(selectedMachineID, PrefsManager.Instance.MachinePrizeCount(selectedMachineID) + 1);

        if (numOfOwnedMascots >= 1)
        {
            GameCenterAccess.instance.AchivementFirst();
        }
        if (numOfOwnedMascots >= 10)
        {
            GameCenterAccess.instance.Achivement10prize();
        }
        if (numOfOwnedMascots >= 100)
        {
            GameCenterAccess.instance.Achivement100prize();
        }
        if (numOfOwnedTypes >= 10)
        {
            GameCenterAccess.instance.Achivement10diff();
        }
        // Fires once the owned kinds reach the number of items in the master list.
        if (numOfOwnedTypes >= dollDataList.prizeitems.Count())
        {
            GameCenterAccess.instance.AchivementComplete();
        }
        GameCenterAccess.instance.SendHighScore(numOfOwnedMascots);

        return count;
    }


    /// <summary>
    /// The day index is RunDayCount minus one, with a floor of 0. If no set has a given no, Find
    /// yields null and that null is added to the list.
    /// </summary>
    public List<PrizeSetData> TodaysItem(int machineKind)
    {
        var days = PrefsManager.Instance.RunDayCount();//起動日カウントみたいな
        int todayNumber = 0;
        if (days > 1)
        {
            todayNumber = days - 1;
        }

        var todayList = new List<PrizeSetData>();

        //テストビルドで直近カウントが900弱なので、ループさせる
        var prizenum = prizeSetList.prize.Count - 1;

        // Only machine kinds 0 and 1 get prizes. Any other kind returns an empty list.
        switch (machineKind)
        {
            case 0:
            case 1:
                for (int i = 0; i < 3; i++)
                {
                    // Example: with 10 sets, prizenum is 9, and day offset 12 becomes 12 % 10 = 2.
                    // Sets 2, 3 and 4 are then chosen.
                    if (todayNumber > prizenum)
                    {
                        // Only folds the start index. Later steps wrap back to 0 at the check
                        // below.
                        todayNumber %= prizenum + 1;
                    }
                    var itemData = prizeSetList.prize.Find(delegate (PrizeSetData x)
                    {
                        return x.no == todayNumber;
                    });
                    todayList.Add(itemData);

                    todayNumber += 1;
                    if (todayNumber > prizenum)
                    {
                        todayNumber = 0;
                    }
                }
                break;
        }

        return todayList;
    }

    public void ClickDisable(bool blDisable)
    {
        if (blDisable)
        {
            isOverlayWindow = true;
        }
        else
        {
            isOverlayWindow = false;
        }
    }

    /// <summary>
    /// Each handled scene goes to a private loader. CLEAR, ENDING and any other value do nothing.
    /// </summary>
    public void ChangeScene(GAME_SCENE scene)
    {
        switch (scene)
        {
            case GAME_SCENE.TITLE:
                SceneTitle();
                break;

            case GAME_SCENE.PRIZE:
                ScenePrize();
                break;

            case GAME_SCENE.SELECT:
                SceneSelect();
                break;

            case GAME_SCENE.CATCH:
                SceneCatch();
                break;

            case GAME_SCENE.GAMEOVER:
                SceneGameOver();
                break;

            case GAME_SCENE.CLEAR:
                break;

            case GAME_SCENE.ENDING:
                break;

            default:
                break;

        }
    }

    private void SceneTitle()
    {
        SceneManager.LoadScene("Title");
    }

    /// <summary>
    /// The fade is disposed when the using block ends, which happens after the async load finishes.
    /// StartPrize, StartMachineSelect and StartCatch follow the same steps with their own scene and
    /// fade time.
    /// </summary>
    IEnumerator StartTitle()
    {
        using (new FadeHandle(Color.white, 0.5f))
        {
            yield return new WaitForSeconds(0.5f);
            yield return SceneManager.LoadSceneAsync("Title");
        }
    }

    private void ScenePrize()
    {
        SceneManager.LoadScene("MascotPrizeList");
    }

    IEnumerator StartPrize()
    {
        using (new FadeHandle(Color.white, 0.5f))
        {
            yield return new WaitForSeconds(0.5f);
            yield return SceneManager.LoadSceneAsync("Prize");
        }
    }


    /// <summary>
    /// Unlike the other loaders, this starts an async load without waiting on it, so the switch
    /// happens in a later frame.
    /// </summary>
    private void SceneSelect()
    {
        SceneManager.LoadSceneAsync("Select");
    }

    IEnumerator StartMachineSelect()
    {
        using (new FadeHandle(Color.white, 0.5f))
        {
            yield return new WaitForSeconds(0.5f);
            yield return SceneManager.LoadSceneAsync("Select");
        }
    }

    private void SceneCatch()
    {
        SceneManager.LoadScene("Catcher");
    }

    IEnumerator StartCatch()
    {
        using (new FadeHandle(Color.white, 1.0f))
        {
            yield return new WaitForSeconds(1.0f);
            yield return SceneManager.LoadSceneAsync("Catcher");
        }
    }

    /// <summary>
    /// Slows time to 0.03 before starting StartGameOver by name. The 0.23 s wait runs on scaled
    /// time, so it lasts about 0.23/0.03 ≈ 7.7 real seconds. Update puts timeScale back to 1 once
    /// the active scene changes.
    /// </summary>
    private void SceneGameOver()
    {
        Time.timeScale = 0.03f;
        GameObject camera = GameObject.Find("Main Camera");
        Camera cm = camera.GetComponent<Camera>();

        StartCoroutine("StartGameOver");
    }

    /// <summary>
    /// Reads only the device model string, separately from the aspect-based layout.
    /// </summary>
    public static  bool  isIPad
    {
        get
        {
            return (SystemInfo.deviceModel.Contains("iPad"));
        }
    }


    //--------------------------- ゲームオーバシーン ---------------------------------


    IEnumerator StartGameOver()
    {
        yield return new WaitForSeconds(0.23f);
        SceneManager.LoadScene("GameOver");
    }

    /// <summary>
    /// Only writes prefs for a non-Japanese system language. On a Japanese system nothing is saved,
    /// so this check runs again on each launch and Localize keeps PrefsManager's own value.
    /// </summary>
    void Start()
    {
        Debug.Log("Application.systemLanguage : " + Application.systemLanguage);
        if (!(PrefsManager.Instance.LocalizeChecked()))//一度もチェックしてない
        {
            if ("Japanese" != Application.systemLanguage.ToString())
            {
                PrefsManager.Instance.saveLocalize(false);
                PrefsManager.Instance.saveLocalizeChecked();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // 登録したシーン名を取得、比較しタイムスケールを戻す
        if (sceneName != UnityEngine.SceneManagement.SceneManager.GetActiveScene().name)
        {
            // 登録
            sceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
            // タイムスケール値、戻す値(デフォルトに戻す)
            if (Time.timeScale < 1.0f) Time.timeScale = 1.0f;
        }
    }

    /// <summary>
    /// Starts empty, so the first Update records the current scene and also resets any slowed
    /// timeScale.
    /// </summary>
    private string sceneName = string.Empty;



    /// <summary>
    /// GetShareData has to run before the coroutine so that postString is already set when
    /// ShareTwitter reads it.
    /// </summary>
    public void OpenShare()
    {
        //ここの順番をかえないでね。
        var twettMessage = LocalizedString("Share_Title") + instance.LocalizedString("Share_Tag");
        GetShareData(twettMessage);
        StartCoroutine("TweetFunc");
    }
    public void OpenShareWithMessage(string shareText)
    {
        //ここの順番をかえないでね。
        GetShareData(shareText);
        StartCoroutine("TweetFunc");
    }

    /// <summary>
    /// Started by name through StartCoroutine, so renaming it stops sharing. It waits for end of
    /// frame around the capture step, then opens the share.
    /// </summary>
    private IEnumerator TweetFunc()
    {
        yield return new WaitForEndOfFrame();
        GetCaptureData();    //端末以外の場合　イメージはnullで初期化するので、この部分は通過する
        yield return new WaitForEndOfFrame();
        ShareTwitter();
    }

    public void GetCaptureData()
    {
    }

    [NonSerialized]
    public bool isShareStarted = false;
    public string postString;
    public string imagePath;
    /// <summary>
    /// isShareStarted stays true until ShareTwitter clears it.
    /// </summary>
    public void GetShareData(string shareString)
    {
        isShareStarted = true;
        postString = shareString;
    }
    private string osImagePath()
    {
        return Application.dataPath + "/Data/image.png";
    }
    // Twitterを使ってくれ
    public void ShareTwitter()
    {
        string url = "http://applinks.example/applinks/mascot2018.html";

        // Escapes the post text, a space and the link together, so spaces, "#" and "&" stay inside
        // the single text parameter.
        Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(instance.postString + " " + url));

        isShareStarted = false;
    }

    /// <summary>
    /// Clears imagePath before sharing.
    /// </summary>
    public void ShareTwitterNoImage()
    {
        imagePath = null;
        ShareTwitter();
    }

    /// <summary>
    /// Every language choice in this class goes through this PrefsManager flag.
    /// </summary>
    public bool isJapanese()
    {
        return PrefsManager.Instance.Localize();
    }

    /// <summary>
    /// Uses the device's local clock.
    /// </summary>
    public bool isSaturday()
    {
        bool blSaturday = false;
        DateTime dt = System.DateTime.Now;
        if (dt.DayOfWeek == DayOfWeek.Saturday)
        {
            blSaturday = true;
        }
        return blSaturday;
    }

    /// <summary>
    /// Compares the local month and day against fixed values, ignoring the year.
    /// </summary>
    public bool isBirthday()
    {
        bool blBirthday = false;
        DateTime dt = System.DateTime.Now;
        if (dt.Month == 8 && dt.Day == 20)
        {
            blBirthday = true;
        }
        return blBirthday;
    }
    /// <summary>
    /// On going to the background, saves counts only while blCountUpdate is true. UpdatePrizeCount
    /// already saves on each call.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)//アプリバックグラウンド移行でフリーズするかもしれないので保存しておく
        {
            if (blCountUpdate)
            {
                SavePrizeCount();
                blCountUpdate = false;
            }
        }
    }
}
