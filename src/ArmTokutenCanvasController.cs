using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the points of a catch for a moment and adds them to the top bar's coins; the coins are
/// saved at the round's end.
/// </summary>
public class ArmTokutenCanvasController : MonoBehaviour {

	[SerializeField]
	Text tokutenText;

	public void ShowTokuten(int point)
	{
		tokutenText.text = "+" + point;
		tokutenText.gameObject.SetActive(true);
		CancelInvoke("HideTokuten");
		Invoke("HideTokuten", 2.0f);
		GameObject.FindWithTag("TopBar").GetComponent<TopBarController>().AddCoin(point);
	}

	void HideTokuten()
	{
		tokutenText.gameObject.SetActive(false);
	}
}
