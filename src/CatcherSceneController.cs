/*
 * Sets up the catcher scene. It fills the start button's title and subtitle with localized strings
 * and creates the ad manager prefab if no object tagged AdMobManager exists yet. It returns to the
 * title scene with a sound when the player taps back, or presses Escape on Android.
 */
using UnityEngine;

using UnityEngine.UI;
using DG.Tweening;  //ここを追加

public class CatcherSceneController : MonoBehaviour {

    [SerializeField]
    GameObject backButton;

    [SerializeField]
    Text buttonStartTitle;

    [SerializeField]
    Text buttonStartSubTitle;

    [SerializeField]
    GameObject admobManager;

    void Start () {
        buttonStartTitle.text = GameManager.instance.LocalizedString("GameStartTitle");
        buttonStartSubTitle.text = GameManager.instance.LocalizedString("GameStartSubTitle");

        //Admobを起動していない場合は、Admobマネージャを起動する
        if (GameObject.FindWithTag("AdMobManager") == null)
        {
            Instantiate(admobManager);
        }


    }

	public void TappedBack()
	{
        AppSound.instance.PlayStart0();

        GameManager.instance.ChangeScene(GameManager.GAME_SCENE.TITLE);
    }

    private void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // The hardware back key works only while the on-screen back button is active, so
                // it cannot leave the scene at a moment when tapping could not.
                if (backButton.gameObject.activeSelf){
                    TappedBack();
                }
            }

        }
    }

}
