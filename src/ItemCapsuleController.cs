/*
 * Stores a capsule's series and prize numbers and loads the image material for that pair from
 * Resources onto myImage's MeshRenderer.
 */
using UnityEngine;

public class ItemCapsuleController : MonoBehaviour
{
    //画像だけは取り込めよう
    public GameObject myImage;
    public int mySeriesNumber = 0;
    public int myPrizeNumber = 0;

    public void BodyImageSetup(int series, int dollNumber)
    {
        mySeriesNumber = series;
        myPrizeNumber = dollNumber;
        myImage.GetComponent<MeshRenderer>().material = Resources.Load<Material>(ResourcePath.ItemMaterialPath(mySeriesNumber,myPrizeNumber));

        

    }
}
