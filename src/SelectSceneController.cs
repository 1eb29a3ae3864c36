/*
 * Controls the selection screen. It holds references to the machine and prize scroll controllers
 * and the start button, and TappedBack plays a sound and returns to the title scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectSceneController : MonoBehaviour {

    [SerializeField]
    private SelectMachineScrollController machineScrollController;
    [SerializeField]
    private SelectPrizeScrollController prizeScrollController;
    [SerializeField]
    private GameObject btnStart;

    public bool blCanStart;

    // Use this for initialization
    void Start () {
		
	}
	
    public void TappedBack()
    {
        AppSound.instance.PlayStart0();
        GameManager.instance.ChangeScene(GameManager.GAME_SCENE.TITLE);
    }
	
}
