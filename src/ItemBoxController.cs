/*
 * Stores a prize box's series and doll numbers, loads its image material from them and always
 * gives the body the first matBodys entry.
 */
using UnityEngine;

public class ItemBoxController : MonoBehaviour
{

    public Material[] matBodys;
    public GameObject myBody;
    //画像だけは取り込めよう
    public GameObject myImage;
    public int mySeriesNumber = 0;
    public int myDollNumber = 0;

    public void BodyImageSetup(int series, int dollNumber, bool blRandom)
    {
        mySeriesNumber = series;
        myDollNumber = dollNumber;

        int dispNumber = myDollNumber;
        // With blRandom the image uses display number 999, while myDollNumber still keeps the real
        // doll.
        if (blRandom) dispNumber = 999;

        myImage.GetComponent<MeshRenderer>().material = Resources.Load<Material>(ResourcePath.ItemMaterialPath(mySeriesNumber, dispNumber));

        myBody.GetComponent<MeshRenderer>().material = matBodys[0];
    }

}
