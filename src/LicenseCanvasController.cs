/*
 * Shows a license and info window built from a prefab that is loaded from Resources on the first
 * Show and kept in a static field. Show instantiates the prefab, fills every label with localized
 * text through UpdateContent, and returns the controller. The button handlers play a sound.
 * ReturnGame destroys the window, and TappedQueryChan opens a confirmation dialog whose OK action
 * opens an external web page.
 */
using UnityEngine;
using UnityEngine.UI;

public class LicenseCanvasController : MonoBehaviour {

    [SerializeField]
    private GameObject txtTitle;
    [SerializeField]
    private GameObject txtLicense;
    [SerializeField]
    private GameObject txtTitleOthers;
    [SerializeField]
    private GameObject txtChristmass;
    [SerializeField]
    private GameObject btnChristmass;
    [SerializeField]
    private GameObject txtDev;
    [SerializeField]
    private GameObject txtBrivotia;
    [SerializeField]
    private GameObject btnClose;
    [SerializeField]
    private GameObject btnReview;

    /// <summary>
    /// This field is static, so every window shares one loaded prefab. It stays null until the
    /// first Show loads it, and later calls reuse it.
    /// </summary>
    private static GameObject prefab = null;

    public static LicenseCanvasController Show()
    {
		if (prefab == null) {
			prefab = Resources.Load("Prefab/Window/License Canvas") as GameObject;
		}

        GameObject newDialog = Instantiate(prefab);
        LicenseCanvasController controller = newDialog.GetComponent<LicenseCanvasController>();
        // Labels are filled right after Instantiate, so the controller returned to the caller
        // already shows localized text before its first frame.
        controller.UpdateContent();
        return controller;
    }

    /// <summary>
    /// Plain text fields need a Text component on the object itself. Button fields need a Text in a
    /// child. If either is missing, the lookup returns null and the assignment throws.
    /// </summary>
    private void LocalizeText()
    {
        txtTitle.GetComponent<Text>().text = GameManager.instance.LocalizedString("Info_LicenseTitle");
        txtLicense.GetComponent<Text>().text = GameManager.instance.LocalizedString("Info_License");
        txtTitleOthers.GetComponent<Text>().text= GameManager.instance.LocalizedString("Info_OtherApp");
        txtChristmass.GetComponent<Text>().text = GameManager.instance.LocalizedString("Info_Christmas");
        btnChristmass.GetComponentInChildren<Text>().text = GameManager.instance.LocalizedString("Info_Download");
        txtDev.GetComponent<Text>().text = GameManager.instance.LocalizedString("Info_DevTitle");
        btnClose.GetComponentInChildren<Text>().text = GameManager.instance.LocalizedString("Info_Close");
        btnReview.GetComponentInChildren<Text>().text = GameManager.instance.LocalizedString("Info_Review");
    }

    public void UpdateContent()
    {
        LocalizeText();
    }

    public void ReturnGame()
    {
        AppSound.instance.PlayWater1();
        // Destroying the root object removes the whole canvas, so the controller that Show
        // returned can't be used after this.
        Destroy(gameObject);
    }

    public void TappedReview()
    {
        AppSound.instance.PlayWater1();
        string url = string.Empty;

        if (url.Length > 0)
        {
            Application.OpenURL(url);
        }
    }

    public void TappedChristmass()
    {
        AppSound.instance.PlayWater1();
        string url = string.Empty;

        if (url.Length > 0)
        {
            Application.OpenURL(url);
        }
    }

    public void TappedQueryChan()
    {

        string title = GameManager.instance.LocalizedString("GC_Msg_Title");
        string msg = GameManager.instance.LocalizedString("JmpQuery_Msg");
        string submsg = string.Empty;

        SelectDialogOptions options = new SelectDialogOptions();

        // The cancel delegate is empty, so only OK triggers an action of its own.
        options.cancelButtonDelegate = () => {
        };

        options.okButtonDelegate = () => {
            Application.OpenURL("https://mascot-apps-contest.azurewebsites.net");
        };

        SelectDialogController.Show(title, null, msg, submsg, options);


    }


}
