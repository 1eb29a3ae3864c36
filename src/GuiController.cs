/*
 * Spawns short-lived UI texts over world positions. Each method clones a prefab, parents it under
 * textsPlace, converts a world point through Camera.main into mainCanvas local coordinates, and
 * destroys the clone after two seconds. AddTextPopup shows a caller-given string with random
 * jitter. AddTarinaiMessage shows a fixed message chosen by GameManager.instance.isJapanese().
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class GuiController : MonoBehaviour {

    [SerializeField]
    private GameObject mainCanvas;
    [SerializeField]
    private GameObject uiText;
    [SerializeField]
    private GameObject uiTextMessage;
    
    [SerializeField]
    private GameObject textsPlace;
    
    public void AddTextPopup(Vector3 target, string str)
    {
        GameObject TextNumber = Instantiate(this.uiText);
        Text CompText = TextNumber.GetComponent<Text>();
        CompText.text = str;
        // Passing false keeps the prefab's local layout instead of preserving its world transform
        // under the new parent.
        TextNumber.transform.SetParent(this.textsPlace.transform, false);

        var canvasRectTransform = this.mainCanvas.GetComponent<RectTransform>();
        // Jitter of ±0.3 sideways and 0.3 to 0.7 upward keeps repeated popups on one target from
        // stacking exactly.
        var screenPoint = RectTransformUtility.WorldToScreenPoint(Camera.main,
            new Vector3(target.x + UnityEngine.Random.Range(-0.3f , 0.3f), target.y + UnityEngine.Random.Range(0.3f, 0.7f), target.z));

        Vector2 positionOverlap;
        // The canvas-local point is assigned directly as the clone's localPosition.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasRectTransform, screenPoint,
        Camera.main, out positionOverlap);
        TextNumber.GetComponent<RectTransform>().localPosition = positionOverlap;
        
        Destroy(TextNumber, 2);
    }

    public void AddTarinaiMessage(Vector3 target)
    {
        GameObject go = Instantiate(this.uiTextMessage);

        string text = "";

        if (GameManager.instance.isJapanese())
        {
            text = "足りないデス。。";
        }
        else
        {
            text = "Not enough.";
        }


        Text comp = go.GetComponent<Text>();

        comp.text = text;
        go.transform.SetParent(this.textsPlace.transform, false);

        var canvasRectTransform = this.mainCanvas.GetComponent<RectTransform>();

        // Fixed 0.7 upward offset with no jitter, so repeated messages on one target overlap.
        var screenPoint = RectTransformUtility.WorldToScreenPoint(Camera.main,
            new Vector3( target.x, target.y + 0.7f , target.z));

        Vector2 positionOverlap;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvasRectTransform, screenPoint,
        Camera.main, out positionOverlap);
        go.GetComponent<RectTransform>().localPosition = positionOverlap;


        Destroy(go , 2);
    }
}
