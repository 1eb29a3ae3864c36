/*
 * Start button that shows a pressed sprite and lowers its text while held, then tries to spend
 * playPoint energy on release. If that fails, the top bar buttons are hidden and a need-energy
 * dialog opens. Its cancel brings the buttons back, and its recovery option charges energy from
 * ads and refreshes the coin count. On success, the play count is increased and saved, an
 * achievement is reported from 100 plays on, and the catcher state and global event start the
 * round. Objects tagged TopBar and EneBar must exist when Start runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;  //ここを追加

public class StartButtonController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	[SerializeField]
	Sprite imgOff;
	[SerializeField]
	Sprite imgOn;

	[SerializeField]
	GameObject texts;

    [SerializeField]
    int playPoint = 5;

    EneTimerUIController enebar;
    TopBarController topbar;

    private void Start()
    {
        topbar = GameObject.FindWithTag("TopBar").GetComponent<TopBarController>();
        enebar = GameObject.FindWithTag("EneBar").GetComponent<EneTimerUIController>();
	}

	// タッチ開始時
	public void OnPointerDown(PointerEventData data)
	{
		this.gameObject.GetComponent<Image>().sprite = imgOn;
		Vector3 pos = texts.transform.localPosition;
		pos.y = -12f;
		texts.transform.localPosition = pos;
	}

	// タッチが離れたとき
	public void OnPointerUp(PointerEventData data)
	{
		this.gameObject.GetComponent<Image>().sprite = imgOff;
		Vector3 pos = texts.transform.localPosition;
		pos.y = 0f;
		texts.transform.localPosition = pos;

        // useEnergy returning false means there was not enough energy, so the game does not start.
        if (enebar.useEnergy(playPoint) == false)
        {
            // The buttons stay hidden while the dialog is up; the cancel delegate shows them
            // again.
            topbar.ShowButtons(false);
            // Show Need more energy dialog (to recovery or cancel)
            NeedEnergyDialog.Show(enebar,
                                    new NeedEnergyDialogOptions
                                    {
                                        cancelButtonDelegate = delegate ()
                                        {
                                            topbar.ShowButtons(true);
                                        },
                                        eneRecoveryDelegate = delegate (int num)
                                        {
                                            enebar.chargeEnegyFromAds(num);
                                            topbar.UpdateCoinCount();
                                        },
                                    }
                                    );
        }
        else
        {
			// ゲーム開始
			int cnt = PrefsManager.Instance.PlayCount();
			cnt++;
			PrefsManager.Instance.savePlayCount (cnt);
			// Reported on every start from 100 plays on, not only at exactly 100.
			if (cnt >= 100) {
				GameCenterAccess.instance.Achivement100times ();
			}
            CatcherManager.instance._stateCatcherManager = CatcherManager.CATCHER_SCENE.StartCatching;
            AppSound.instance.PlayInsertCoin();
            GameDefines.instance.gEventName = "catching";
        }
    }
}
