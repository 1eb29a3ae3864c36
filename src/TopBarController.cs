/*
 * Drives a scene's top bar. sceneTag picks which buttons show and which scene controller the back
 * button reaches, and the coin label acts as the on-screen coin total. AddCoin changes only the
 * label, while SaveCoinCount parses the label back, reports savings achievements and persists the
 * value, so the label must hold a plain number when either is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarController : MonoBehaviour {

    [SerializeField]
    GameObject buttonShare;

    [SerializeField]
    GameObject buttonSettings;

    [SerializeField]
    GameObject buttonBack;

    [SerializeField]
    UnityEngine.UI.Text coinText;

    [SerializeField] int sceneTag;

    void Start()
    {
        // Tag 0 shows settings, and tags 1 and 2 show back; any other tag leaves both buttons as
        // set in the scene.
        switch (sceneTag) {
        case 0:
            buttonSettings.SetActive(true);
            buttonBack.SetActive(false);
            break;
        case 1:
        case 2:
            buttonSettings.SetActive(false);
            buttonBack.SetActive(true);
            break;
        }
        UpdateCoinCount();
    }


    public void AddCoin(int num)
    {
        // +0～ 5,000,000
        long coin = int.Parse(coinText.text);
        coin += num;
        // Pads to six digits, e.g. 1234 becomes 001234; longer totals print in full.
        coinText.text = string.Format("{0:000000}", coin);
    }


    public void SaveCoinCount()
    {

        // 以下Achivement用
        long coinCount = int.Parse(coinText.text);
        // Reaching 10,000 coins reports one achievement, and reaching 1,000,000 also reports the
        // second.
        if (coinCount >= 10000) {
            GameCenterAccess.instance.AchivementSavings ();
            if (coinCount >= 1000000) {
                GameCenterAccess.instance.AchivementSavingsKing ();
            }
        }

        PrefsManager.Instance.saveCoinCount(coinCount);
    }


    // 戻るボタンの表示 / 非表示
    public void ShowButtons(bool blShow)
    {
        buttonBack.SetActive(blShow);
    }


    public void ShowShareButton(bool blShow)
    {
        buttonShare.SetActive(blShow);
    }


    public void UpdateCoinCount()
    {
        long coinCount = PrefsManager.Instance.CoinCount();

        coinText.text = string.Format("{0:000000}", coinCount);
    }


    public void tappedBackButton()
    {
        // Tag 0 and other tags do nothing here.
        switch (sceneTag) {
        case 1:
            GameObject.FindWithTag("SelectSceneController").GetComponent<SelectSceneController>().TappedBack ();
            break;
        case 2:
            GameObject.FindWithTag("CatcherController").GetComponent<CatcherSceneController> ().TappedBack ();
            break;
        }
    }


    public void tappedSettnigButton()
    {
        GameObject.Find("TitleSceneController").GetComponent<TitleSceneController> ().openSettings ();
    }


    // share


    public void tappedShareButton()
    {
        GameManager.instance.OpenShare ();
    }


}
