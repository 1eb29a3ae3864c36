/*
 * Draws one row for a prize set. ContentSetting shows the set's name in the current language,
 * hides every preview slot, then fills slots for the set's ids in order. Held items are shown at
 * full colour and items not held are dimmed. OnPressButton loads the set into the item list view
 * and then pushes that view.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Networking;
using UnityEngine.UI;

using Object = UnityEngine.Object;

public class PrizeListCell : MonoBehaviour
{
    [SerializeField] NavigationController navigationView;
    public Text txtTitle;
    public GameObject[] itemImages;

    private PrizeSetData myPrizeSet;
    [SerializeField] PrizeItemScrollController itemScrollView;

    public void ContentSetting(PrizeSetData prizeset)
    {
        myPrizeSet = prizeset;
        txtTitle.text = GameManager.instance.isJapanese()? prizeset.name : prizeset.nameEn;
        // Hiding every slot first means a set with fewer ids than the previous one shows no
        // leftover previews.
        foreach(GameObject item in itemImages)
        {
            item.SetActive(false);
        }
        int num = 0;
        foreach (int id in prizeset.prizeIds)
        {
            PrizeItem item = GameManager.instance.dollDataList.prizeitems.Find(x => x.id == id);
            showItem(num, item);
            num++;
        }
    }

    private void showItem(int target, PrizeItem item)
    {
        // Only positions 0 to 2 are filled, so at most three previews appear, and itemImages needs
        // at least three entries.
        if(target > 2)
        {
            return;
        }
        itemImages[target].SetActive(true);
        itemImages[target].transform.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>(ResourcePath.ItemImagePath(item.seriesNo, item.id));

        itemImages[target].transform.Find("Name").GetComponent<Text>().text = GameManager.instance.isJapanese() ? item.name : item.nameEn;

        // A held item shows opaque white, and an item not held is tinted grey at 0.7 alpha.
        if (GameManager.instance.PrizeCurrentCountFromID(item.id) >0 )
        {
            itemImages[target].transform.Find("Image").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            itemImages[target].transform.Find("Image").GetComponent<Image>().color = new Color(0.7f, 0.7f, 0.7f, 0.7f);
        }

    }

    public void OnPressButton()
    {
        // The content is set before the push, so the pushed view's Title reads the new set.
        itemScrollView.UpdateContent(myPrizeSet);
        navigationView.Push(itemScrollView);
    }
}
