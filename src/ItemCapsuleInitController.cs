/*
 * On Start, spawns five capsule models for the current game prize set under this object, each
 * turned 180 degrees around Y and given its series and prize image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemCapsuleInitController : MonoBehaviour
{
    [SerializeField]
    GameObject itemPrefab;
    GameObject[] itembox = new GameObject[5];

    float rotY = 180;

    //2段目
    float[] posZ = { 0.881f, -0.5f };
    float[] posX = { -1.0f, 0.0f, 1.0f };


    void InstantiateItem(int num, float x, float y, float z, int series, int itemid)
    {
        itembox[num] = Instantiate(itemPrefab, new Vector3(x, y, z), Quaternion.Euler(new Vector3(0, rotY, 0)));
        itembox[num].GetComponent<ItemCapsuleController>().BodyImageSetup(series, itemid);

        itembox[num].transform.parent = this.gameObject.transform;
    }

    //商品を見せる
    void createItemPatern1()
    {
        // The front row holds the first three prize ids at x = -1, 0, 1 on z 0.881. The back row
        // holds two random picks from those three (Random.Range(0, 3) gives 0 to 2) at x = 0 and 1
        // on z -0.5, so prizeIds needs at least three entries.
        var prizeSet = GameManager.instance.GamePrize();

        int seriesNo = prizeSet.seriesNo;
        // 普通のを3つ
        InstantiateItem(0, posX[0], 1.0f, posZ[0], seriesNo, prizeSet.prizeIds[0]);
        InstantiateItem(1, posX[1], 1.0f, posZ[0], seriesNo, prizeSet.prizeIds[1]);
        InstantiateItem(2, posX[2], 1.0f, posZ[0], seriesNo, prizeSet.prizeIds[2]);

        // なんかダブったもん置いとく
        InstantiateItem(3, posX[1], 1.0f, posZ[1], seriesNo, prizeSet.prizeIds[Random.Range(0, 3)]);
        InstantiateItem(4, posX[2], 1.0f, posZ[1], seriesNo, prizeSet.prizeIds[Random.Range(0, 3)]);
    }

    // Use this for initialization
    void Start()
    {
        createItemPatern1();
    }
}
