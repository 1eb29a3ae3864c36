/*
 * Shows one prize item in detail. UpdateContent stores the item, fills the item cell, writes the
 * company and series names into the series cell, and passes the item to the scene controller.
 * Sharing builds its message from the texts the item cell already shows, so it reflects the last
 * UpdateContent call. OnSeriesButton needs UpdateContent to have run first, because that is the
 * only place myItem is set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MascotPrizeItemScrollController : ViewController
{
    [SerializeField] MascotPrizeItemSceneController prizeScene;
    [SerializeField] GameObject cellParent;
    [SerializeField] PrizeItemCell itemCell;
    [SerializeField] SeriesInfoCell seriesCell;

    private PrizeItem myItem;

    private int prizeSyurui = 0;
    private int prizeComp = 0;
    private int prizeRuikei = 0;

    public override string Title
    {
        get { return GameManager.instance.LocalizedString("PrizeOneTitle"); }
    }

    public override string SubTitle
    {
        get {
            return string.Empty;
        }
    }

    public void UpdateContent(PrizeItem item)
    {
        myItem = item;
        itemCell.ContentSetting(item);
        seriesCell.txtCompany.text = GameManager.instance.PrizeCompanyName(item);
        seriesCell.txtTitle.text = GameManager.instance.PrizeSeriesName(item);
        prizeScene.PrizeUpdate(item);
    }


    public void shareItemCount()
    {
        // Reads the title and held-count text that ContentSetting wrote into the cell, rather than
        // recomputing them from the item.
        string message = itemCell.txtTitle.text + " " + itemCell.txtSubTitle.text + " " + GameManager.instance.LocalizedString("Share_Tag");
        GameManager.instance.OpenShareWithMessage(message);

    }

    public void OnSeriesButton()
    {
        // The URL comes from the stored item, so it matches whatever item UpdateContent last
        // received.
        string url = GameManager.instance.PrizeURL(myItem);
        Application.OpenURL(url);
    }
}
