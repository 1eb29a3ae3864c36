/*
 * Lets the player refill energy by spending coins or by watching a rewarded video. Show
 * instantiates a cached prefab, hands it the energy bar and calls UpdateContent, which sets the
 * camera, localizes text, computes how many points the coins can buy and stores the caller's
 * delegates. The up and down buttons adjust that count, and the point button confirms through
 * SimpleDialogCanvasController, then spends coins and calls eneRecoveryDelegate. Video callbacks
 * are subscribed in updatePointView and removed in Dismiss; a purchase and a rewarded video both
 * end in the AddEneAction animation.
 */
using UnityEngine;
using System.Collections;

using DG.Tweening;
using UnityEngine.UI;

using GoogleMobileAds.Api;

public class NeedEnergyDialog : MonoBehaviour
{

	[SerializeField] Text titleLabel;
	[SerializeField] Text titleDesc;

	[SerializeField] Text pointTitleLabel;
	[SerializeField] Image pointImage;
	[SerializeField] Text pointDesc;
	[SerializeField] Text pointEneLabel;
	[SerializeField] Text pointUseLabel;

	[SerializeField] Button eneUpButton;
	[SerializeField] Button eneDownButton;

	[SerializeField] Button pointButton;
	[SerializeField] Text pointButtonLabel;


	[SerializeField] Text adsTitleLabel;
	[SerializeField] Image adsImage;
	[SerializeField] Text adsDesc;
	[SerializeField] Text adsDescOnryo;
	[SerializeField] Button adsButton;
	[SerializeField] Text adsUseLabel;
	[SerializeField] Text adsButtonLabel;
	[SerializeField] Text adsButtonLabel2;

	[SerializeField] Button unityAdsButton;
	[SerializeField] Text unityAdsUseLabel;
	[SerializeField] Text unityAdsButtonLabel;

	[SerializeField] ParticleSystem parGetPoint;
	[SerializeField] GameObject upgradeWindow;
	[SerializeField] Text upgradeWindowText;

	private System.Action cancelButtonDelegate;
	private System.Action<int> eneRecoveryDelegate;

	long currentPoint = 0;
	int currentEne = 0;
	int recaveryPoint = 0;

	EneTimerUIController enebar;
	/// <summary>
	/// Refreshed from PrefsManager by updatePointView; 10 is only the value before that call.
	/// </summary>
	int maxEnergyPoint = 10;

	/// <summary>
	/// Coins needed per energy point.
	/// </summary>
	int oneEnePoint = 100;
	/// <summary>
	/// The amount the player has chosen to buy; the point label shows it, and OnPressPointButton
	/// reads it back from that label.
	/// </summary>
	int recoveryEneCount = 0;


	private RewardBasedVideoAd rewardBasedVideo;

	private bool blRewarded = false;
	private int rewardedPoint = 0;

	public static NeedEnergyDialog Show(EneTimerUIController bar, NeedEnergyDialogOptions options = null)
	{
		if (prefab == null) {
			prefab = Resources.Load("Prefab/Window/NeedEnergy Dialog") as GameObject;
		}

		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		NeedEnergyDialog controller = obj.GetComponent<NeedEnergyDialog>();
		controller.enebar = bar;
		controller.UpdateContent(options);
		return controller;
	}

	public void updatePointView()
	{
		// Removing before adding keeps one subscription each, since this runs on every
		// UpdateContent and again after a purchase.
		GoogleRewardAdController.instance.actRewarded -= VideoRewarded;
		GoogleRewardAdController.instance.actClose -= VideoClosed;
		GoogleRewardAdController.instance.actRewarded += VideoRewarded;
		GoogleRewardAdController.instance.actClose += VideoClosed;

		upgradeWindow.GetComponent<CanvasGroup>().alpha = 0f;
		upgradeWindow.SetActive (false);


		maxEnergyPoint = PrefsManager.Instance.EnergyMaxPoint ();

		currentEne = enebar.currentEnergyPoint();

		currentPoint = PrefsManager.Instance.CoinCount();
		// Integer division: 750 coins buy 7 points, and 50 coins buy none.
		int recovery = (int)(currentPoint / oneEnePoint);
        if (recovery > 0)
        {
			if(recovery >= maxEnergyPoint ){
				recovery = maxEnergyPoint;
			}

            // Capped by the room left: with 750 coins, a max of 10 and a current 5, recovery 7 is
            // cut to remain 5, and the label shows 500 coins used.
            int remain = maxEnergyPoint - currentEne;

			if( recovery > remain ){
				recoveryEneCount = remain;
			}else{
				recoveryEneCount = recovery;
			}
        } else {
			recoveryEneCount = 0;
		}
		pointEneLabel.text = recoveryEneCount.ToString ();

		pointUseLabel.text = GameManager.instance.LocalizedString ("GE_p_usepoint") + (recoveryEneCount * oneEnePoint).ToString () ;
	}

	void LocalizeDialog(){
		titleLabel.text = GameManager.instance.LocalizedString ("GE_title");
		titleDesc.text = GameManager.instance.LocalizedString ("GE_titleDesc");

		pointTitleLabel.text = GameManager.instance.LocalizedString ("GE_p_title");
		pointDesc.text = GameManager.instance.LocalizedString ("GE_p_desc");
		pointButtonLabel.text = GameManager.instance.LocalizedString ("GE_p_button");

		adsTitleLabel.text = GameManager.instance.LocalizedString ("GE_a_title");
		adsDesc.text = GameManager.instance.LocalizedString ("GE_a_desc");
		adsDescOnryo.text = GameManager.instance.LocalizedString ("GE_a_descOnryo");
		adsButtonLabel.text = GameManager.instance.LocalizedString ("GE_a_button");
		adsButtonLabel2.text = GameManager.instance.LocalizedString ("GE_a_button2");
	}

	void updatePointViewFromUpDown(){
		pointEneLabel.text = recoveryEneCount.ToString ();
		pointUseLabel.text = GameManager.instance.LocalizedString ("GE_p_usepoint") + (recoveryEneCount * oneEnePoint).ToString () ;
	}

	public void UpdateContent(NeedEnergyDialogOptions options = null)
	{
		// Needs a scene object tagged UICamera that has a Camera component.
		GetComponent<Canvas>().worldCamera = GameObject.FindWithTag("UICamera").GetComponent<Camera>();
		LocalizeDialog ();
		updatePointView ();

		if (options != null) {
			cancelButtonDelegate = options.cancelButtonDelegate;
			eneRecoveryDelegate = options.eneRecoveryDelegate;
		}

	}

	public void Dismiss()
	{
		GoogleRewardAdController.instance.actRewarded -= VideoRewarded;
		GoogleRewardAdController.instance.actClose -= VideoClosed;
		Destroy(gameObject);

	}

	public void OnPressCancelButton()
	{
		if (cancelButtonDelegate != null) {
			cancelButtonDelegate();
		}

		Dismiss();
	}

	public void OnPressPointButton()
	{
		// The count comes from the label, which updatePointView and the up/down handlers keep in
		// step with recoveryEneCount.
		int takeEne = int.Parse(pointEneLabel.text);
		long num = PrefsManager.Instance.CoinCount();

		int usePoint = takeEne * oneEnePoint;
		if (usePoint <= num) {
			SimpleDialogCanvasController.Show(pointImage.sprite,
				GameManager.instance.LocalizedString ("GE_p_up_msgHead") + usePoint.ToString() + GameManager.instance.LocalizedString("GE_p_up_msgTail"), 
				new SimpleDialogCanvasOptions() {
					cancelButtonTitle = GameManager.instance.LocalizedString ("GE_p_up_cancel"),
					okButtonTitle = GameManager.instance.LocalizedString ("GE_p_up_msgButton"),
					cancelButtonDelegate = () => {
									},
					okButtonDelegate = () => {
						// Coins are deducted and energy added first so that updatePointView recomputes
						// from the new balance and the room left.
						UseCoin(usePoint);

						if (eneRecoveryDelegate != null) {
							eneRecoveryDelegate(takeEne);
						}
						updatePointView();

						AddEneAction(takeEne);

					}
				}
			);

		} else {
			// Not enough coins: only a message with a cancel button is shown.
			SimpleDialogCanvasController.Show(pointImage.sprite,
				GameManager.instance.LocalizedString ("GE_NeedP"), 
				new SimpleDialogCanvasOptions() {
					cancelButtonTitle = GameManager.instance.LocalizedString ("GE_NeedCancel"),
				}
			);
		}
	}

	public void tappedEneUpButton(){
		int num = recoveryEneCount + 1;

		// Only the coin snapshot from the last updatePointView limits the step. With 750 coins a
		// count of 7 stays 7, because 800 exceeds 750.
		if (num * oneEnePoint <= currentPoint) {
			recoveryEneCount = num;
		} 

		updatePointViewFromUpDown ();
	}

	public void tappedEneDownButton(){
		int num = recoveryEneCount - 1;

		// The count stops at 0.
		if (num >= 0) {
			recoveryEneCount = num;
		} 

		updatePointViewFromUpDown ();
	}

	/// <summary>
	/// Subtracts only when the balance covers num, writes the balance back either way and reports
	/// whether it subtracted.
	/// </summary>
	bool UseCoin( int num ){

		bool bUse = false;
		long myCoin = PrefsManager.Instance.CoinCount();
		if (myCoin >= num) {
			myCoin -= num;
			bUse = true;
		}
		PrefsManager.Instance.saveCoinCount(myCoin);

		return bUse;
	}


	void AddEneAction(int ene){

		AppSound.instance.PlayUpgrade();

		// Stopping first makes the burst restart from the beginning when it is already playing.
		if( parGetPoint.isPlaying ){
			parGetPoint.Stop();
		}
		parGetPoint.Play ();

		// The window is reset to y 0 before each run, so repeated animations start at the same
		// place.
		Vector3 vc = upgradeWindow.transform.localPosition;
		vc.y = 0f;
		upgradeWindow.transform.localPosition = vc;

		upgradeWindowText.text = GameManager.instance.LocalizedString ("GE_up_head") + ene.ToString() + GameManager.instance.LocalizedString ("GE_up_tail");
		upgradeWindow.SetActive (true);

		// The move up to y 100 runs for 2 s while the fade-in runs during its first 1 s. The
		// fade-out is appended after the move, so it covers 2 to 3 s, and then the window is
		// hidden.
		Sequence s = DOTween.Sequence ()
			.Append (upgradeWindow.transform.DOLocalMoveY( 100f,  2.0f ))
			.Join (upgradeWindow.GetComponent<CanvasGroup>().DOFade( 1.0f, 1.0f))
			.Append (upgradeWindow.GetComponent<CanvasGroup>().DOFade( 0f, 1.0f))
			.OnComplete(()=>{
				upgradeWindow.SetActive (false);
			});

		s.Play ();
	}

	public void OnPressAdsButton()
	{
		Debug.Log ("OnPressAdsButton !!");

		// Reward state is cleared before each show, so an earlier video cannot trigger the
		// animation.
		blRewarded = false;
		rewardedPoint = 0;
		bool b_playing = GoogleRewardAdController.instance.ShowRewardBasedVideo ();
		// A false result from ShowRewardBasedVideo shows the error message instead.
		if (!b_playing) {
			SimpleDialogCanvasController.Show (adsImage.sprite, GameManager.instance.LocalizedString ("RWD_Err"), 
				new SimpleDialogCanvasOptions () { cancelButtonTitle = "OK" }
			);
		}

	}

	public void VideoClosed(object sender, System.EventArgs args)
	{
		Debug.Log ("VideoClosed !!");

		// Energy was already granted in VideoRewarded; closing only plays the animation, and only
		// after a reward, following a half-second wait.
		if (blRewarded) {
			StartCoroutine (addAdmobReward ());
		}
	}

	IEnumerator addAdmobReward (){
		yield return new WaitForSeconds (0.5f);

		AddEneAction (rewardedPoint);
	}

	public void VideoRewarded(object sender, System.EventArgs args)
	{
		Debug.Log ("VideoRewarded !!");

		blRewarded = true;
		// Integer Random.Range excludes its upper bound, so the reward is 10 to 30.
		rewardedPoint = Random.Range (10, 31);
		if (eneRecoveryDelegate != null) {
			eneRecoveryDelegate (rewardedPoint);
		}
	}

	private static GameObject prefab = null;
}
