/*
 * Settings window for background music volume, the GameCenterOnOff setting and display language.
 * Show instantiates a cached prefab, and UpdateContent loads the stored BGM value into the slider,
 * labels the toggle, localizes every text and stores the close delegate. Language and toggle taps
 * write to PrefsManager and refresh the labels at once. ReturnGame saves the slider and calls the
 * delegate before destroying the window.
 */
using UnityEngine;

using UnityEngine.UI;

public class SonotaCanvasControllerOptions
{
	public System.Action closeButtonDelegate;
}



public class SonotaCanvasController : MonoBehaviour
{

	[SerializeField] GameObject txtTitle;
	[SerializeField] GameObject txtGameCenter;
	[SerializeField] GameObject txtSound;

	[SerializeField] GameObject btnClose;
	[SerializeField] GameObject btnThisApp;

	[SerializeField] GameObject gamecenterObj;
	[SerializeField] GameObject lblGameCenter;
	[SerializeField] Slider bgmSlider;

	[SerializeField] GameObject txtLocalizeTitle;
	[SerializeField] GameObject btnJapanese;
	[SerializeField] GameObject btnEnglish;

	private System.Action closeButtonDelegate;

	public static SonotaCanvasController Show(SonotaCanvasControllerOptions options = null)
	{

		if (prefab == null) {
			prefab = Resources.Load("Prefab/Window/Sonota Canvas") as GameObject;
		}


		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		SonotaCanvasController controller = obj.GetComponent<SonotaCanvasController>();
		controller.UpdateContent(options);
		return controller;
	}

	void LabelGameCenter(){
		// A stored 1 reads as on; any other value reads as off.
		if (PrefsManager.Instance.GameCenterOnOff () == 1) {
			lblGameCenter.GetComponent<Text> ().text = GameManager.instance.isJapanese() ? "オン" : "ON"; 
		} else {
			lblGameCenter.GetComponent<Text> ().text = GameManager.instance.isJapanese() ? "オフ" : "OFF"; 
		}

	}

	public void tappedJapanese(){
		// Localize() true is the state tappedJapanese stores; the save and relabel happen only
		// when the choice changes.
		if (PrefsManager.Instance.Localize ()) {
			// nothing ...

		} else {
			PrefsManager.Instance.saveLocalize (true);
			LocalizeText ();
		}
	}

	public void tappedEnglish(){
		// The mirror of tappedJapanese: false is saved only when true is stored.
		if (PrefsManager.Instance.Localize ()) {
			PrefsManager.Instance.saveLocalize (false);
			LocalizeText ();
		} else {
			// nothing ...

		}
	}

	/// <summary>
	/// Called after each language save, so the labels switch without reopening the window.
	/// </summary>
	private void LocalizeText(){
		txtTitle.GetComponent<Text>().text = GameManager.instance.LocalizedString( "Info_Title" );

		txtGameCenter.GetComponent<Text>().text = GameManager.instance.LocalizedString( "Info_GameCenter" );

		txtSound.GetComponent<Text>().text = GameManager.instance.LocalizedString( "Info_Sound" );


		btnClose.GetComponentInChildren<Text>().text = GameManager.instance.LocalizedString( "Info_Close" );

		btnThisApp.GetComponentInChildren<Text>().text = GameManager.instance.LocalizedString( "Info_ThisApp" );

		txtLocalizeTitle.GetComponent<Text>().text = GameManager.instance.LocalizedString( "Info_Localize" );
		btnJapanese.GetComponentInChildren<Text>().text = GameManager.instance.LocalizedString( "Info_JP" );
		btnEnglish.GetComponentInChildren<Text>().text = GameManager.instance.LocalizedString( "Info_EN" );
	}

	public void UpdateContent(SonotaCanvasControllerOptions options = null)
	{
		bgmSlider.value = PrefsManager.Instance.SoundBgm ();
		Debug.Log("SoundBgm: " + PrefsManager.Instance.SoundBgm ());

		LabelGameCenter ();
		LocalizeText ();

		if (options != null) {
			closeButtonDelegate = options.closeButtonDelegate;
		}
	}

	/// <summary>
	/// No ok delegate is set, so SelectDialogController shows a single button titled with
	/// Info_Close that just closes.
	/// </summary>
	private void NetworkErrorMessage() {
		
		string titleMsg = GameManager.instance.LocalizedString ("GC_Msg_Title");
		string msg1 = GameManager.instance.LocalizedString ("Msg_NoInternet");


		string subMessage =  string.Empty;
		SelectDialogOptions options = new SelectDialogOptions();
		options.okButtonTitle = GameManager.instance.LocalizedString ("Info_Close");

		SelectDialogController.Show(titleMsg, null, msg1, subMessage, options);


	}

	public void ReturnGame()
	{
		AppSound.instance.PlayWater1 ();

		// The slider value is written to PrefsManager only here, not while the slider moves.
		PrefsManager.Instance.saveSoundBgm (bgmSlider.value);

		if (closeButtonDelegate != null) {
			closeButtonDelegate();
		}


		// The delegate runs first, while this window still exists.
		Destroy(gameObject);
	}

	public void TappedGameCenter(){
		// Flips between 1 and 0; any stored value other than 1 becomes 1.
		if(PrefsManager.Instance.GameCenterOnOff () == 1){
			PrefsManager.Instance.saveGameCenterOnOff (0);
		}else{
			PrefsManager.Instance.saveGameCenterOnOff (1);
		}
		LabelGameCenter ();
	}


	public void TapQueryChan(){
		string titleMsg = GameManager.instance.LocalizedString ("GC_Msg_Title");
		string msg1 = GameManager.instance.LocalizedString ("JmpQuery_Msg");

		string subMessage =  string.Empty;
		SelectDialogOptions options = new SelectDialogOptions();
		// Two-button dialog: the ok delegate opens an external page in the browser, and cancel
		// does nothing.
		options.cancelButtonDelegate = () => {
			return;
		};
		options.okButtonDelegate = () => {
			Application.OpenURL("http://www.query-chan.com");
		};

		SelectDialogController.Show(titleMsg, null, msg1, subMessage, options);
	}

	public void TappedThisApp(){
		// Replaces this window with the license window; neither the slider save nor the close
		// delegate from ReturnGame runs here.
		LicenseCanvasController.Show ();
		AppSound.instance.PlayWater1 ();

		Destroy (gameObject);
	}

	private static GameObject prefab = null;
}
