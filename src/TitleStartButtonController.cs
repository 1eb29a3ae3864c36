/*
 * A pressable title button. It swaps to the on sprite on pointer down and back to the off sprite
 * on pointer up. On pointer up it calls TappedStart when typeButton is 0, or TappedPrize
 * otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TitleStartButtonController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    [SerializeField]
    private Sprite imgOff;

    [SerializeField]
    private Sprite imgOn;

    [SerializeField]
    private TitleSceneController titleSceneController;

    [SerializeField]
    private int typeButton;

    private bool blStart;

    public void OnPointerDown(PointerEventData data)
    {
        gameObject.GetComponent<Image>().sprite = imgOn;
    }

    public void OnPointerUp(PointerEventData data)
    {
        gameObject.GetComponent<Image>().sprite = imgOff;
        // blStart is never reset, so each instance triggers its action only once. Later releases
        // only swap sprites. Unity sends pointer-up to the pressed object even if the pointer is
        // released elsewhere.
        if (!blStart)
        {
            blStart = true;
            if(typeButton == 0)
            {
                titleSceneController.TappedStart();
            }else
            {
                titleSceneController.TappedPrize();
            }
        }
    }

}
