/*
 * Message dialog with an optional image and up to two buttons. Show instantiates a cached prefab,
 * and UpdateContent shows each button only when its title is given; a press runs the matching
 * delegate and then destroys the dialog.
 */
using UnityEngine;

using UnityEngine.UI;

public class SimpleDialogCanvasOptions
{
	public string cancelButtonTitle;
	public System.Action cancelButtonDelegate;
	public string okButtonTitle;
	public System.Action okButtonDelegate;
}


public class SimpleDialogCanvasController : MonoBehaviour
{

	[SerializeField] Image titleImage;
	[SerializeField] Text messageLabel;

	[SerializeField] Button cancelButton;
	[SerializeField] Text cancelButtonLabel;
	[SerializeField] Button okButton;
	[SerializeField] Text okButtonLabel;

	private System.Action cancelButtonDelegate;
	private System.Action okButtonDelegate;

	public static SimpleDialogCanvasController Show(Sprite img, string message, SimpleDialogCanvasOptions options = null)
	{
		if (prefab == null) {
			prefab = Resources.Load("Prefab/Window/SimpleDialog Canvas") as GameObject;
		}

		GameObject obj = GameObject.Instantiate(prefab) as GameObject;
		SimpleDialogCanvasController controller = obj.GetComponent<SimpleDialogCanvasController>();
		controller.UpdateContent(img, message, options);
		return controller;
	}

	public void UpdateContent(Sprite img, string message, SimpleDialogCanvasOptions options = null)
	{
		// A null image keeps the prefab's sprite.
		if( img != null ){
			titleImage.sprite = img;
		}


		messageLabel.text = message;
		if (options != null) {
			// The buttons' parent row is hidden when neither title is set, leaving a message-only
			// dialog.
			cancelButton.transform.parent.gameObject.SetActive(options.cancelButtonTitle != null || options.okButtonTitle != null);

			cancelButton.gameObject.SetActive(options.cancelButtonTitle != null);
			// A null title becomes an empty label. The delegate may stay null, which the press
			// handlers allow.
			cancelButtonLabel.text = options.cancelButtonTitle ?? string.Empty;
			cancelButtonDelegate = options.cancelButtonDelegate;
			
			okButton.gameObject.SetActive(options.okButtonTitle != null);
			okButtonLabel.text = options.okButtonTitle ?? string.Empty;
			okButtonDelegate = options.okButtonDelegate;
		} else {
			// Null options: a lone OK button with no delegate, so it only closes.
			cancelButton.gameObject.SetActive(false);
			okButton.gameObject.SetActive(true);
			okButtonLabel.text = "OK";
		}
	}

	public void Dismiss()
	{
		// Destroying the root removes the whole canvas, so the controller cannot be reused
		// afterward.
		Destroy(gameObject);
	}

	public void OnPressCancelButton()
	{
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
