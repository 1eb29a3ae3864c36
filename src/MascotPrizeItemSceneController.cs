/*
 * PrizeUpdate removes the previous model. Only if the prize is owned does it load the prize's
 * model from Resources at dollState and set it bobbing without end. TappedBack plays a sound and
 * returns to the title scene.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Shows one prize as a floating 3D model when it is owned.
/// </summary>
public class MascotPrizeItemSceneController : MonoBehaviour
{
    [SerializeField] GameObject prizeParent;

    Vector3 dollState = new Vector3(0f, 0.257f, -5.53f);

    public void PrizeUpdate(PrizeItem item)
    {
        // 既存のオブジェクトを削除する
        foreach (Transform t in prizeParent.transform)
        {
            Destroy(t.gameObject);
        }

        if (GameManager.instance.PrizeCurrentCountFromID(item.id) > 0)
        {
            GameObject obj = (GameObject)Instantiate(Resources.Load(ResourcePath.ItemModelPath(item.seriesNo, item.id)), dollState, Quaternion.identity);
            obj.transform.parent = prizeParent.transform;
            // With -1 loops and Yoyo, the model rises to local Y 0.31 and sinks back endlessly,
            // taking 2 seconds each way.
            obj.transform.DOLocalMoveY(0.31f, 2.0f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
            obj.transform.DOPlay();
        }
    }

    public void TappedBack()
    {
        AppSound.instance.PlayStart0();
        GameManager.instance.ChangeScene(GameManager.GAME_SCENE.TITLE);
    }
}
