/*
 * Fills a fixed set of toggle rows with prize sets. SetItems walks the first five rows. It shows
 * one row per set, turns on the first row's toggle, sets the set's name and three item images, and
 * hides the rows left over. It then sets the content height to 5 plus 50 for each row shown.
 * showimg loads an item's image into the named child image of a row.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectPrizeScrollController : MonoBehaviour
{
    public GameObject scroolContent;
    public GameObject[] cells; 

    // Use this for initialization
    void Start()
    {

    }
    private void showimg(int cellnum,PrizeItem data,string imgname)
    {
        cells[cellnum].transform.Find(imgname).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(ResourcePath.ItemImagePath(data.seriesNo, data.id));
    }

    public void SetItems(List<PrizeSetData> itemlist)
    {
        float h = 5f;
        int listnum = itemlist.Count;
        // At most five sets are shown, and cells needs at least five entries.
        for(int i=0;i<5;i++)
        {
            if(i<listnum)
            {
                cells[i].SetActive(true);
                if(i == 0)
                {
                    cells[i].GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                }
                cells[i].transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = GameManager.instance.isJapanese()?itemlist[i].name:itemlist[i].nameEn;
                //シリーズ画像
                var item = GameManager.instance.dollDataList.prizeitems.Find(x => x.id == itemlist[i].prizeIds[0]);
                // Each shown set needs at least three ids, since indexes 1 and 2 are read
                // directly.
                var item1 = GameManager.instance.dollDataList.prizeitems.Find(x => x.id == itemlist[i].prizeIds[1]);
                var item2 = GameManager.instance.dollDataList.prizeitems.Find(x => x.id == itemlist[i].prizeIds[2]);
                showimg(i, item, "Image0");
                showimg(i, item1, "Image1");
                showimg(i, item2, "Image2");

                // For example, three sets give a height of 5 + 3 × 50 = 155.
                h += 50f;
            }
            else
            {
                cells[i].SetActive(false);
            }
        }
        RectTransform rt = scroolContent.GetComponent(typeof(RectTransform)) as RectTransform;// RectTransform型を取得 
        // Sets the width to 0 and the height to the total just computed.
        rt.sizeDelta = new Vector2(0,h);
    }
}
