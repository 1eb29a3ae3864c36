/*
 * Shows 3D models of the held items in a prize set. PrizeUpdate destroys every child of
 * prizeParent, then walks the set's ids in order and spawns a model at the slot position matching
 * each id's index. Each spawned model gets an endless up-and-down tween. The slot index advances
 * for every id, held or not, so an item that is not held leaves its slot empty instead of shifting
 * the others. TappedBack plays a sound and returns to the title scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PrizeItemSceneController : MonoBehaviour
{
    [SerializeField] GameObject prizeParent;

    GameObject selected;

    /// <summary>
    /// One position per slot; ids past the third get no model.
    /// </summary>
    Vector3[] dollState = {
        new Vector3(-0.33f,0.257f,-5.9f),
        new Vector3(0f,0.257f,-5.53f),
        new Vector3(0.33f,0.257f,-5.9f)
    };
    GameObject[] objs = new GameObject[3];

    public void PrizeUpdate(PrizeSetData prizeset)
    {
        // 既存のオブジェクトを削除する
        foreach (Transform t in prizeParent.transform){
            Destroy(t.gameObject);
        }

        // シリーズ情報に合わせて変える
        int num = 0;
        foreach(int id in prizeset.prizeIds)
        {
            int c = GameManager.instance.PrizeCurrentCountFromID(id);
            // Checking num against the slot count keeps indexing inside dollState and objs, which
            // both have three entries.
            if(c > 0 && num < dollState.Length)
            {
                objs[num] = (GameObject)Instantiate(Resources.Load(ResourcePath.ItemModelPath(prizeset.seriesNo, id)), dollState[num], Quaternion.identity);
                // The model is created at a world position and then parented, and assigning
                // transform.parent keeps that world position.
                objs[num].transform.parent = prizeParent.transform;
                // Moves local Y to 0.31 over 2 seconds and back forever, because a loop count of
                // -1 with Yoyo repeats without end.
                objs[num].transform.DOLocalMoveY(0.31f, 2.0f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
                objs[num].transform.DOPlay();
            }
            num++;
        }
    }

    public void TappedShare()
    {
    }

    public void TappedBack()
    {
        AppSound.instance.PlayStart0();
        GameManager.instance.ChangeScene(GameManager.GAME_SCENE.TITLE);
    }
}
