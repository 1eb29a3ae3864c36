/*
 * The back-button handler plays a sound and returns to the SELECT scene through GameManager.
 */
using UnityEngine;

public class MissionSceneController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

    public void TappedBack()
    {
        AppSound.instance.PlayStart0();
        GameManager.instance.ChangeScene(GameManager.GAME_SCENE.SELECT);
    }


}
