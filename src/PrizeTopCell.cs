/*
 * Draws one series row on the top screen. ContentSetting shows the series name, loads the
 * "seriestop" sprite under the series path, and shows a kind count. OnPressButton fills the list
 * view with this series and then pushes it.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Networking;
using UnityEngine.UI;

using Object = UnityEngine.Object;

public class PrizeTopCell : MonoBehaviour
{
    [SerializeField] NavigationController navigationView;
    public Text txtTitle;
    public Image imageSeries;
    public Text txtSubTitle;

    private PrizeSeriesData mySeries;
    [SerializeField] PrizeListScrollController listScrollView;

    public void ContentSetting(PrizeSeriesData series)
    {
        mySeries = series;
        txtTitle.text = GameManager.instance.isJapanese()?series.name:series.nameEn;
        imageSeries.sprite = Resources.Load<Sprite>(ResourcePath.SeriesPath(series.seriesNo) + "seriestop");

        int itemNum = 0;
        // Only series 0 computes a count, so every other series shows 0.
        switch (series.seriesNo)
        {
            case 0:
                // Sums the items of types 0 to 4 across all prize items, so items of any other
                // type are left out. For example, four items of type 0 and three of type 2 give 7.
                itemNum = GameManager.instance.dollDataList.prizeitems.FindAll(x => x.type == 0).Count;
                itemNum += GameManager.instance.dollDataList.prizeitems.FindAll(x => x.type == 1).Count;
                itemNum += GameManager.instance.dollDataList.prizeitems.FindAll(x => x.type == 2).Count;
                itemNum += GameManager.instance.dollDataList.prizeitems.FindAll(x => x.type == 3).Count;
                itemNum += GameManager.instance.dollDataList.prizeitems.FindAll(x => x.type == 4).Count;

                break;
        }
        txtSubTitle.text = GameManager.instance.LocalizedString("PrizeAll") + " " + itemNum + " " + GameManager.instance.LocalizedString("PrizeKind");
    }

    public void OnPressButton()
    {
        // UpdateContent runs before the push, so the list view's Title reads the new series.
        listScrollView.UpdateContent(mySeries);
        navigationView.Push(listScrollView);
    }
}
