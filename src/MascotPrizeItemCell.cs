using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Row for one prize in the collection list: image, name and owned count. Tapping it opens the
/// prize's page.
/// </summary>
public class MascotPrizeItemCell : MonoBehaviour
{
    [SerializeField] NavigationController navigationView;
    public Text txtTitle;
    public Text txtSubTitle;
    public Image imgItem;

    private PrizeItem myItem;
    [SerializeField] MascotPrizeItemScrollController itemScrollView;

    public void ContentSetting(PrizeItem item)
    {
        myItem = item;
        imgItem.sprite = Resources.Load<Sprite>(ResourcePath.ItemImagePath(item.seriesNo, item.id));
        txtTitle.text = GameManager.instance.PrizeName(item);
        int count = GameManager.instance.PrizeCurrentCountFromID(item.id);
        txtSubTitle.text = GameManager.instance.LocalizedString("PrizeSyoji") + " : " + count + GameManager.instance.LocalizedString("PrizeCount");
    }

    /// <summary>
    /// Fills the prize's page before pushing it, so its header reads the item.
    /// </summary>
    public void OnPressButton()
    {
        itemScrollView.UpdateContent(myItem);
        navigationView.Push(itemScrollView);
    }
}
