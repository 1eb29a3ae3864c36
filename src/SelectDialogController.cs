/*
 * Yes/no or single-button dialog. Show instantiates a cached prefab, and UpdateContent picks the
 * layout from SelectDialogOptions; either button runs its stored delegate, if any, and then
 * destroys the dialog.
 */
using UnityEngine;

using UnityEngine.UI;

public class SelectDialogOptions
{
	public System.Action cancelButtonDelegate;
	public System.Action okButtonDelegate;
	public string okButtonTitle;
}


public class SelectDialogController : MonoBehaviour
{

	[SerializeField] Text titleLabel;
	[SerializeField] Image titleImage;
	[SerializeField] Text messageLabel;
	[SerializeField] Text subMessageLabel;
	[SerializeField] Button cancelButton;
	[SerializeField] Button okButton;

	private System.Action cancelButtonDelegate;
	private System.Action okButtonDelegate;

	public static SelectDialogController Show(string title, Sprite image, string message, string submessage, SelectDialogOptions options = null)
	{
		if (prefab == null) {
			prefab = Resources.Load("Prefab/Window/SelectDialog Canvas") as GameObject;
		}
		
		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		SelectDialogController controller = obj.GetComponent<SelectDialogController>();
		controller.UpdateContent(title, image, message, submessage, options);
		return controller;
	}

	public void UpdateContent(string title, Sprite image, string message, string submessage, SelectDialogOptions options = null)
	{
		titleLabel.text = title;
		// A null image keeps the prefab's sprite.
		if (image != null) {
			titleImage.sprite = image;
		}
		messageLabel.text = message;
		// An empty or null sub-message hides that label instead of showing blank text.
		if (submessage == null || submessage.Length == 0) {
			subMessageLabel.gameObject.SetActive(false);
		} else {
			subMessageLabel.text = submessage;
		}

		if (options != null) {
			// A non-null okButtonDelegate selects the two-button layout with fixed,
			// language-dependent yes and no labels; okButtonTitle is not used here.
			if (options.okButtonDelegate != null) {
				okButtonDelegate = options.okButtonDelegate;
				// The cancel delegate is stored only in this two-button case.
				cancelButtonDelegate = options.cancelButtonDelegate;
				
				if( GameManager.instance.isJapanese() ){
					okButton.GetComponentInChildren<Text>().text = "はい！";
					cancelButton.GetComponentInChildren<Text>().text = "いいえ";
				}else{
					okButton.GetComponentInChildren<Text>().text = "YES !";
					cancelButton.GetComponentInChildren<Text>().text = "NO";
				}
				
			} else {
				// No ok delegate: only the ok button shows, titled okButtonTitle or Close, and
				// pressing it just dismisses.
				cancelButton.gameObject.SetActive(false);
				okButton.gameObject.SetActive(true);
				
				if (options.okButtonTitle != null) {
					okButton.GetComponentInChildren<Text>().text = options.okButtonTitle;
				} else {
					okButton.GetComponentInChildren<Text>().text = "Close";
				}
			}
		} else {
			// Null options: a single ok button with a language-dependent label and no delegate.
			cancelButton.gameObject.SetActive(false);
			okButton.gameObject.SetActive(true);
			if( GameManager.instance.isJapanese() ){
				okButton.GetComponentInChildren<Text>().text = "わーい";
			}else{
				okButton.GetComponentInChildren<Text>().text = "Yay !";
			}
		}
	}

	public void Dismiss()
	{
		Destroy(gameObject);
	}

	public void OnPressCancelButton()
	{
		// Both handlers tolerate a missing delegate and always dismiss afterward.
		if (cancelButtonDelegate != null) {
			cancelButtonDelegate();
		}
		Dismiss();
	}

	public void OnPressOKButton()
	{
		if (okButtonDelegate != null) {
			okButtonDelegate();
		}
		Dismiss();
	}

	private static GameObject prefab = null;
}
