/*
 * Drives the horizontal machine picker on the selection screen. Each machine card gets localized
 * text and its saved prize count. After scrolling stops, or after an arrow tap, the content is
 * aligned to whole rows. Every frame the content position is read to work out which machine is in
 * view. When that index changes, a particle effect replays and the prize list reloads for that
 * machine. TapStart writes the chosen machine and prize cell to GameManager, then loads the
 * matching catcher scene asynchronously while a slider shows progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectMachineScrollController : MonoBehaviour {

	/// <summary>
	/// Starts at -1, so the first Update always sees a change and loads the prize list, for machine
	/// 0 at position 0.
	/// </summary>
	public int currentMachine = -1;

	[SerializeField]private GameObject scrollContent;
	[SerializeField]private GameObject prizeScrollContent;
	[SerializeField]private GameObject prizeScrollParent;
	[SerializeField]private ParticleSystem prizeChangeParticle;
    [SerializeField]
    private GameObject sliderUI;

    private float rowWidth = 220.0f;
    /// <summary>
    /// Left at its default of 0, so the row pitch rowWidth + rowSpace used for snapping is 220.
    /// </summary>
    private float rowSpace;
    private float maxMove;

    private int wkMachine;
	public int currentPrizeCell;

    void Start () {
        initialize();
    }

    public void initialize()
	{
		// Only kinds 0 and 1 are filled. A machine whose data is null is skipped, and its card
		// keeps the prefab's text.
		for(int machineIndex = 0;machineIndex < 2;machineIndex++)
		{
			MachineData data = GameManager.instance.machineData(machineIndex);
			if (data == null) {
                continue;
            }

            SetMachineData(data);
        }
	}

    string MachineName(int kind)
    {
        // For example, kind 1 gives "Machine1". This string is both the child object name of the
        // card and the prefix of its localization keys.
        return "Machine" + kind;
    }

    static string def_Title = "Title";
    static string def_Level = "Lv";
    static string def_CountTitle = "countTitle";
    static string def_CountText = "countText";

    void SetMachineData(MachineData data)
    {
        //機械情報
        string machine_name = MachineName(data.kind);
        string title = GameManager.instance.LocalizedString(machine_name+def_Title);
		// Cards are found by child name under scrollContent. If the name is missing, Find returns
		// null and the chained call throws.
		scrollContent.transform.Find(machine_name).Find(def_Title).GetComponent<Text>().text = GameManager.instance.LocalizedString(machine_name+ def_Title);
        scrollContent.transform.Find(machine_name).Find(def_Level).GetComponent<Text>().text = GameManager.instance.LocalizedString(machine_name + def_Level);
        scrollContent.transform.Find(machine_name).Find(def_CountTitle).GetComponent<Text>().text = GameManager.instance.LocalizedString("MachineCTitle");
        //機械の景品数
        int cnt = PrefsManager.Instance.MachinePrizeCount(data.kind);
        // Shows the stored prize count followed by a localized suffix, for example 3 followed by
        // the text for "MachineCount".
        scrollContent.transform.Find(machine_name).Find(def_CountText).GetComponent<Text>().text = cnt.ToString()+GameManager.instance.LocalizedString("MachineCount");
    }

	public void MachineScrolled(Vector2 state)
	{
        Debug.Log("state :" + state.x + ":" +state.y);

        // Each scroll event cancels the pending snap and schedules a new one. The snap therefore
        // runs only once scrolling has paused for 0.3 seconds.
        CancelInvoke("MoveNiceX");
        Invoke("MoveNiceX", 0.3f);
    }

    
    void MoveNiceX()
    {
        Debug.Log("MoveNiceX");
        // This is the farthest scroll offset: the content width minus one row. For example, a
        // width of 440 gives 220.
        maxMove = Mathf.Abs(scrollContent.GetComponent<RectTransform>().sizeDelta.x) - rowWidth;
        // The content moves left through negative x, so the absolute value is the current scroll
        // offset.
        float curPosition = Mathf.Abs(scrollContent.transform.localPosition.x);

        float justX = niceX(maxMove, curPosition);
       
        // The float comparison is exact, so the tween is skipped only when the offset already sits
        // on a row.
        if (curPosition == justX) return;

        // Tweens to the negative of the snapped offset, because content that has scrolled right
        // sits at negative local x.
        iTween.MoveTo(scrollContent.gameObject, iTween.Hash("x", -justX, "time", 0.3f, "islocal", true));
    }

    public void TappedLeft()
    {
        maxMove = Mathf.Abs(scrollContent.GetComponent<RectTransform>().sizeDelta.x) - rowWidth;
        float curPosition = Mathf.Abs(scrollContent.transform.localPosition.x);

        curPosition = niceX(maxMove, curPosition);
        // Snaps first, then steps one row left, with a floor of 0. For example, from 230 it snaps
        // to 220, then moves to 0.
        float newPosition = curPosition - (rowWidth + rowSpace);
        if (newPosition < 0) newPosition = 0;

        Debug.Log("pos:"+curPosition + "max:" + maxMove);

        scrollContent.transform.localPosition = new Vector3(-newPosition, 0, 0);
    }

    public void TappedRight()
    {
        maxMove = Mathf.Abs(scrollContent.GetComponent<RectTransform>().sizeDelta.x) - rowWidth;
        float curPosition = Mathf.Abs(scrollContent.transform.localPosition.x);

        curPosition = niceX(maxMove, curPosition);
        float newPosition = curPosition + (rowWidth + rowSpace);
        // Steps one row right, capped at maxMove. With maxMove at 220, a position of 220 would
        // step to 440 and is held at 220. The position is set directly, with no tween.
        if (newPosition > maxMove) newPosition = maxMove;

        Debug.Log("pos:" + curPosition + "max:" + maxMove);

        scrollContent.transform.localPosition = new Vector3(-newPosition, 0, 0);
    }

    /// <summary>
    /// Rounds an offset to the nearest multiple of the row pitch, rounding up at the halfway point.
    /// With a pitch of 220: 100 gives row 0 and mod 100, so the result is 0; 330 gives row 1 and
    /// mod 110, not below 110, so the result is 440.
    /// </summary>
    float niceX(float maxMove,float curPosition)
    {
        float div = rowWidth + rowSpace;
        int row = (int)(curPosition / div);

		
        float mod = curPosition % div;

        float pos = 0.0f;

        if (mod == 0)
        {
            pos = curPosition;
        }else{
        
            if (mod < div/2)
            {
                pos = div * row;
            }else
            {
                pos = div * (row+1);
            }
        }
        return pos;
    }

    void Update()
	{
		float curPosition = Mathf.Abs(scrollContent.transform.localPosition.x);

        // The prize list shows only within 10 units past a row boundary. For example, 225 leaves a
        // remainder of 5, so it shows. At 240 or 215 the remainder is above 10, so it hides.
        if (curPosition % rowWidth > 10)
        {
            prizeScrollContent.SetActive(false);
        }
        else {

            prizeScrollContent.SetActive(true);
        }

		// Adding 5 tolerates small overshoot before the divide truncates. For example, 216 becomes
		// 221 / 220, which is machine 1.
		wkMachine = (int)((curPosition + 5) / rowWidth);

		if(currentMachine != wkMachine)
		{
			currentMachine = wkMachine;
			// Stopping before Play restarts the effect from its beginning, even if it is still
			// running.
			if(prizeChangeParticle.isPlaying)
				prizeChangeParticle.Stop();
			prizeChangeParticle.Play();
			ChangePrize();
		}
    }

    public void PrizeCellSelected(int number)
    {
        currentPrizeCell = number;
    }

    public  void ChangePrize()
	{
		// Each machine change resets the selected prize cell to 0 before loading that machine's
		// prize list for today.
		PrizeCellSelected(0);

		List<PrizeSetData> todayPrizes = GameManager.instance.TodaysPrize(currentMachine);
		prizeScrollParent.GetComponent<SelectPrizeScrollController>().SetItems(todayPrizes);
	}

	public void TapStart()
	{
		AppSound.instance.PlayStart0();
		// The selection is written to GameManager before the scene load begins.
		GameManager.instance.selectedMachineID = currentMachine;
		GameManager.instance.selectedPrizeNumber = currentPrizeCell;
		
		sliderUI.SetActive(true);
		sliderUI.GetComponent<LoadingUIController>().Loading();
		// The coroutine is started by its name as a string, so renaming LoadCatcherScene without
		// changing this string stops the load from ever running.
		StartCoroutine("LoadCatcherScene");
	}

	private AsyncOperation async;
	private IEnumerator LoadCatcherScene()
	{
		yield return new WaitForSeconds(0.9f);

		switch(currentMachine)
		{
		// Machine 0, and any index other than 1 (including -1), loads "Catcher". Only machine 1
		// loads "CatcherBall".
		case 0:
		default:
				{
				async = SceneManager.LoadSceneAsync("Catcher");
			}
			break;
		case 1:
			{
				async = SceneManager.LoadSceneAsync("CatcherBall");
			}
			break;
		}

		while (!async.isDone) {

			// Async loading reports progress up to 0.9 before the scene activates, so dividing by
			// 0.9 maps that onto the full slider. For example, 0.45 becomes 0.5.
			float progressVal = Mathf.Clamp01(async.progress / 0.9f);
			sliderUI.GetComponent<LoadingUIController>().loadingSlider.value = progressVal;
			yield return null;
		}
		
	}
}
