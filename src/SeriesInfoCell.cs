/*
 * Shows series information for an item. Start sets the localized web-link label once.
 * ContentSetting stores the item, loads its image, and sets the company and series names from
 * GameManager.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Networking;
using UnityEngine.UI;

using Object = UnityEngine.Object;

public class SeriesInfoCell : MonoBehaviour
{
    public Text txtTitle;
    public Text txtCompany;
    public Image imgSeries;

    [SerializeField] Text gotoWeb;

    private PrizeItem myItem;

    private void Start()
    {
        // Start runs once before the first frame the object is active, so the label is set only on
        // that first showing.
        gotoWeb.text = GameManager.instance.LocalizedString("GotoWeb");
    }

    public void ContentSetting(PrizeItem item)
    {
        myItem = item;

        imgSeries.sprite = Resources.Load<Sprite>(ResourcePath.ItemImagePath(item.seriesNo, item.id));
        int count = GameManager.instance.PrizeCurrentCountFromID(item.id);
        txtCompany.text = GameManager.instance.PrizeCompanyName(item);
        txtTitle.text = GameManager.instance.PrizeSeriesName(item);
}
}
