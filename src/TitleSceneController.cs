/*
 * Runs the title screen. Start localizes the labels, hides the main buttons and sets the master
 * mixer volume from the saved BGM setting. It then prepares today's prizes and launches
 * StartScene. StartScene decides the first-run, daily and version-update bonuses, and each one
 * shows a dialog and adds coins. It then fills the today's-item view and reveals the buttons. The
 * other handlers open settings, Game Center, sharing, privacy and the prize scene, or load the
 * Catcher scene with a progress slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class TitleSceneController : MonoBehaviour {

    [SerializeField]
    private GameObject titleText;
	[SerializeField]
	private GameObject buttonStart;
	[SerializeField]
	private GameObject buttonList;
	[SerializeField]
	private GameObject buttonPrivacy;
    [SerializeField]
    private GameObject btnGameCenter;
    [SerializeField]
    private GameObject btnGameCenter2;
	[SerializeField]
	private Text mascotTitle;
	[SerializeField]
	private Text mascotPrize;
	[SerializeField]
	private Text mascotRandom;

    [SerializeField]
    private GameObject sliderUI;

    /// <summary>
    /// The top bar is found by tag in Start, so AddCoin and AddBonusCoin fail with a null reference
    /// if they are called before Start.
    /// </summary>
    TopBarController topbar;

    [SerializeField]
    private AudioMixer mixer;

    [SerializeField]
    private TitleTodaysItemView todaysItemView;

    /// <summary>
    /// Adds coins without saving them. AddBonusCoin also calls SaveCoinCount.
    /// </summary>
    void AddCoin(int coin)
	{
        topbar.AddCoin(coin);
	}

    void AddBonusCoin(int bonus)
    {
        topbar.AddCoin(bonus);
        topbar.SaveCoinCount();
    }

    /// <summary>
    /// The privacy and Game Center buttons are not toggled here; only the main title elements are.
    /// </summary>
    void ShowButtons(bool blShow)
    {
        todaysItemView.gameObject.SetActive(blShow);
        titleText.SetActive(blShow);
        buttonStart.SetActive(blShow);
		buttonList.SetActive(blShow);
    }

    void ShowGameCenterMsg()
    {
        string title = GameManager.instance.LocalizedString("GC_Msg_Title");
        string msg = GameManager.instance.LocalizedString("GC_Msg");
        string submsg = GameManager.instance.LocalizedString("GC_SubMsg"); 

        SelectDialogOptions options = new SelectDialogOptions();

        // The flag saved here is 0 on cancel and 1 on OK. The other handlers in this class compare
        // it to 1 to decide whether to start Game Center and show its buttons.
        options.cancelButtonDelegate = () => {
            PrefsManager.Instance.saveGameCenterOnOff(0);
        };

        options.okButtonDelegate = () => {
            PrefsManager.Instance.saveGameCenterOnOff(1);
            GameCenterAccess.instance.StartGameCenter();
            btnGameCenter.SetActive(true);
            btnGameCenter2.SetActive(true);
        };

        SelectDialogController.Show(title, null, msg, submsg, options);
    }

    void LocalizeText()
    {
        mascotTitle.text = GameManager.instance.LocalizedString("MascotTitle");
        mascotPrize.text = GameManager.instance.LocalizedString("MascotTodays");
        mascotRandom.text = GameManager.instance.LocalizedString("MascotRandomTitle");
		buttonStart.GetComponentInChildren<Text>().text = GameManager.instance.LocalizedString("MascotStart");
		buttonList.GetComponentInChildren<Text>().text = GameManager.instance.LocalizedString("MascotList");
		buttonPrivacy.GetComponentInChildren<Text>().text = GameManager.instance.LocalizedString("PrivacyButton");
    }

    // Use this for initialization
    void Start () {
        LocalizeText();

        // The scene needs an object tagged "TopBar". If there is none, FindWithTag returns null
        // and GetComponent throws.
        topbar = GameObject.FindWithTag("TopBar").GetComponent<TopBarController>();
        // The buttons stay hidden until StartScene has finished handling any bonuses.
        ShowButtons(false);
        // Maps the saved BGM level onto decibels: 0 gives -50, 0.5 gives -20 and 1 gives 10.
        // Mathf.Lerp clamps the level to the range 0 to 1.
        mixer.SetFloat("MasterVolume", Mathf.Lerp(-50.0f, 10.0f, PrefsManager.Instance.SoundBgm()));

        // Runs before the coroutine starts, so today's prize setup happens before any bonus logic
        // or the item view runs.
        GameManager.instance.TodaysPrizeSetting();

        StartCoroutine("StartScene");
    }

    IEnumerator StartScene()
    {
        yield return new WaitForSeconds(0.1f);
        bool blFirstRun = false;

        // The Game Center checked flag marks the first run. It is saved straight away, so this
        // branch runs on one launch only.
        if (!PrefsManager.Instance.GameCenterChecked())//初回時
        {
            blFirstRun = true;
            //FirstRunDay確認
            PrefsManager.Instance.SaveFirstRunDay();
            PrefsManager.Instance.saveGameCenterChecked();
            // This call's result is ignored here. The daily check below uses the same call's
            // result to decide whether to grant the daily bonus.
            PrefsManager.Instance.updateRunDay();
            string msg = GameManager.instance.LocalizedString("DAY_Msg99");
            // The text contains the amount 1000 as a literal, which must match AddBonusCoin(1000)
            // below.
            msg = msg + GameManager.instance.LocalizedString("DAY_Msg20") + "1000" + GameManager.instance.LocalizedString("DAY_Msg21");
            SelectDialogController.Show(GameManager.instance.LocalizedString("FIRST_Msg_Title"), null, msg, string.Empty, null);
            AddBonusCoin(1000);
            // The current version is stored on the first run, so the next launch finds the
            // versions equal and grants no update bonus.
            PrefsManager.Instance.saveGameVersion(Application.version);
            GameManager.instance.NewRandomGamePrize();
        }else{

            // Game Center starts only when the saved flag is 1. On the first run this block is
            // skipped, and the buttons keep their scene state.
            if (PrefsManager.Instance.GameCenterOnOff() == 1)
            {
                GameCenterAccess.instance.StartGameCenter();
                btnGameCenter.SetActive(true);
                btnGameCenter2.SetActive(true);
            }else
            {
                btnGameCenter.SetActive(false);
                btnGameCenter2.SetActive(false);
            }

            // When this returns true, the player gets new random prizes, one of five greetings and
            // 100 coins. Otherwise the prizes are restored from prefs. Random.Range with ints
            // excludes the upper bound, so it returns 0 to 4 and every case is covered.
            if (PrefsManager.Instance.updateRunDay())
            {
                GameManager.instance.NewRandomGamePrize();
                string title = string.Empty;
                switch (Random.Range(0, 5))
                {
                    case 0:
                        title = GameManager.instance.LocalizedString("DAY_Msg10");
                        break;
                    case 1:
                        title = GameManager.instance.LocalizedString("DAY_Msg11");
                        break;
                    case 2:
                        title = GameManager.instance.LocalizedString("DAY_Msg12");
                        break;
                    case 3:
                        title = GameManager.instance.LocalizedString("DAY_Msg13");
                        break;
                    case 4:
                        title = GameManager.instance.LocalizedString("DAY_Msg14");
                        break;

                }
                // The amount 100 in the text must match AddBonusCoin(100).
                title = title + GameManager.instance.LocalizedString("DAY_Msg20") + "100" + GameManager.instance.LocalizedString("DAY_Msg21");
                SelectDialogController.Show(GameManager.instance.LocalizedString("DAY_Msg_Title"), null,title, string.Empty, null);
                AddBonusCoin(100);
            }else
            {
                GameManager.instance.RandomGamePrizeFromPrefs();
            }

            bool blUpd = false;
            string currentVersion = PrefsManager.Instance.GameVersion();
            // A null or empty stored version also counts as an update. For example, stored "1.0"
            // against app "1.1" grants the bonus, and so does a missing value.
            if (currentVersion == null || currentVersion.Length == 0)
            {
                blUpd = true;
            }else if(Application.version != currentVersion)
            {
                blUpd = true;
            }
            
            // The version is saved before the dialog, so the update bonus is granted once per app
            // version.
            PrefsManager.Instance.saveGameVersion(Application.version);

            if (blUpd)
            {
                string title = GameManager.instance.LocalizedString("BONUS_Upd_Msg");
                // The amount 500 in the text must match AddBonusCoin(500).
                title = title + GameManager.instance.LocalizedString("DAY_Msg20") + "500" + GameManager.instance.LocalizedString("BONUS_Bottom");
                SelectDialogController.Show(GameManager.instance.LocalizedString("BONUS_Upd_Title"), null, title, string.Empty, null);
                AddBonusCoin(500);
            }
            }
        // Runs after every branch, so the view shows whichever prizes were just picked or
        // restored.
        todaysItemView.setupTodayItem();
        ShowButtons(true);
    }

    public void TappedTweet()
    {
        string linkString = GameManager.instance.LocalizedString("Share_Title") + GameManager.instance.LocalizedString("Share_Tag");
        // The share text must be passed to GetShareData before sharing.
        GameManager.instance.GetShareData(linkString);
        GameManager.instance.ShareTwitterNoImage();
    }

    public void openSettings()
    {
        // Clicks stay disabled while settings are open. They are enabled again only in the close
        // delegate.
        GameManager.instance.ClickDisable(true);
        SonotaCanvasController.Show(new SonotaCanvasControllerOptions
        {
            closeButtonDelegate = ()=> {
                // On close, labels are localized again and the saved Game Center flag is applied
                // again. Any value other than 1 turns Game Center off and hides both of its
                // buttons.
                LocalizeText();
                if (PrefsManager.Instance.GameCenterOnOff() == 1)
                {
                    GameCenterAccess.instance.StartGameCenter();
                    btnGameCenter.SetActive(true);
                    btnGameCenter2.SetActive(true);
                }else
                {
                    GameCenterAccess.instance.GameCenterOff();
                    btnGameCenter.SetActive(false);
                    btnGameCenter2.SetActive(false);
                }
                GameManager.instance.ClickDisable(false);
            }
        });
    }

    public void OnGamecenterButtonTapped()
    {
        // Game Center is started before each view opens.
        GameCenterAccess.instance.StartGameCenter();
        GameCenterAccess.instance.ShowLeaderboard();
    }

    public void OnGamecenter2ButtonTapped()
    {
        GameCenterAccess.instance.StartGameCenter();
        GameCenterAccess.instance.ShowAchievements();
    }

    public void TappedStart()
	{
        AppSound.instance.PlayStart0();
        sliderUI.SetActive(true);
        sliderUI.GetComponent<LoadingUIController>().Loading();
        
        // Started by string name, so this string must match the method name below.
        StartCoroutine("LoadCatcherScene");
    }


    private AsyncOperation async;
    private IEnumerator LoadCatcherScene()
    {
        yield return new WaitForSeconds(0.9f);
        // Always loads "Catcher". Unlike the selection screen, it does not use a machine index.
        async = SceneManager.LoadSceneAsync("Catcher");


        while (!async.isDone) {

            // Divides by 0.9 for the same reason as on the selection screen: progress stops at 0.9
            // until activation. For example, 0.45 shows as 0.5.
            float progressVal = Mathf.Clamp01(async.progress / 0.9f);
            sliderUI.GetComponent<LoadingUIController>().loadingSlider.value = progressVal;
            yield return null;
        }
    }

    public void TappedPrize()
	{

        AppSound.instance.PlayStart0();

        GameManager.instance.ChangeScene(GameManager.GAME_SCENE.PRIZE);
    }

	public void TappedPrivacy()
	{
		string msg = GameManager.instance.LocalizedString("PRY_open_msg");

		// Only OK acts, by opening the privacy policy page. Cancel does nothing.
		SimpleDialogCanvasOptions options = new SimpleDialogCanvasOptions {
				cancelButtonTitle = GameManager.instance.LocalizedString("PRY_cancel"),
				okButtonTitle = GameManager.instance.LocalizedString("PRY_open"),
				cancelButtonDelegate = () => {
				},
				okButtonDelegate = () => {
					string url = "http://policy.example/ios/mascot2018/policy-jp.html";
						Application.OpenURL(url);
					}
					};
					SimpleDialogCanvasController.Show(null, msg, options);
	}

    public void tappedClose()
    {
        // Application.Quit is ignored when running in the Unity Editor.
        Application.Quit();
    }
}
