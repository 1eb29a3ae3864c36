/*
 * Shows a one-button message window. Show loads the prefab once, instantiates it and fills the
 * title and message through UpdateContent. Pressing OK runs the stored callback, if there is one,
 * and then destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageCanvasOptions
{
    public System.Action okButtonDelegate;
}

public class MessageCanvasController : MonoBehaviour {

    [SerializeField]
    private Text titleLabel;
    [SerializeField]
    private Text messageLabel;
    [SerializeField]
    private Button okButton;

    private System.Action cancelButtonDelegate;
    private System.Action okButtonDelegate;
    private static GameObject prefab = null;

    public static MessageCanvasController Show(string title, string message, MessageCanvasOptions options = null)
    {
		if (prefab == null) {
			prefab = Resources.Load ("Prefab/Window/Message Canvas") as GameObject;
		}
        GameObject newDialog = Instantiate(prefab);
        MessageCanvasController controller = newDialog.GetComponent<MessageCanvasController>();
        controller.UpdateContent(title, message, options);
        return controller;
    }

    public void UpdateContent(string title, string message, MessageCanvasOptions options = null)
    {
        titleLabel.text = title;
        messageLabel.text = message;
        // If options is null, the previous okButtonDelegate is kept, so calling UpdateContent
        // again without options leaves the earlier callback in place.
        if (options != null)
        {
            okButtonDelegate = options.okButtonDelegate;
        }
    }

    public void Dismiss()
    {
        Destroy(gameObject);
    }

    public void OnPressOKButton()
    {
        if (okButtonDelegate != null)
        {
            okButtonDelegate();
        }
        // Dismiss runs after the callback, so the callback can still reach this window's objects.
        // If the callback throws, Dismiss is skipped and the window stays open.
        Dismiss();
    }
}
