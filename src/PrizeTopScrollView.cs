/*
 * Builds the top prize screen. Start creates one PrizeTopCell row for each entry in
 * seriesList.prizeseries and sets the content height to the row count times the prefab height. It
 * then pushes itself when a navigation controller is set. SubTitle recomputes overall completion
 * from GameManager counts on each read, with two decimals.
 */
using UnityEngine;
using UnityEngine.UI;


public class PrizeTopScrollView : ViewController
{
    [SerializeField] NavigationController navigationView;
    [SerializeField] GameObject cellParent;
    [SerializeField] GameObject cellPrefab;

    private GameObject[] cells;

    public override string Title
    {
        get { return GameManager.instance.LocalizedString("PrizeTitle"); }
    }

    public override string SubTitle
    {
        get {
            int prize = GameManager.instance.PrizeCount();
            int complete = GameManager.instance.PrizeCompletedCount();
            int prizeAll = GameManager.instance.PrizeAllCount();
            // 0 % when PrizeCount is zero.
            float comp = prize > 0 ? ((float)complete / (float)prize) * 100f : 0f;
            // With 3 of 8 complete, comp is 37.5 and the text shows "37.50 % (3/ 8)", then the
            // total held and the count word.
            string message = GameManager.instance.LocalizedString("PrizeComp") + " " + comp.ToString("F2") + " % (" + complete + "/ " + prize + ") " + GameManager.instance.LocalizedString("PrizeRuikei") + " " + prizeAll + " " + GameManager.instance.LocalizedString("PrizeCount");
            return message;
        }
    }

    // Use this for initialization
    void Start()
    {
        // The array is sized exactly to the series count, and Start fills every slot with a new
        // row.
        cells = new GameObject[GameManager.instance.seriesList.prizeseries.Count];

        float totalH = 0;
        float cellH = this.cellPrefab.GetComponent<RectTransform>().sizeDelta.y;

        int n = 0;
        foreach(PrizeSeriesData series in GameManager.instance.seriesList.prizeseries)
        {
            cells[n] = Instantiate(cellPrefab, cellParent.transform);
            cells[n].SetActive(true);
            cells[n].GetComponent<PrizeTopCell>().ContentSetting(series);

            totalH += cellH;
            n++;
        }
        Vector2 sizeDelta = this.cellParent.GetComponent<RectTransform>().sizeDelta;
        sizeDelta.y = totalH;
        this.cellParent.GetComponent<RectTransform>().sizeDelta = sizeDelta;

        // Pushing itself makes this view the first screen on the navigation stack.
        if (this.navigationView != null)
        {
            this.navigationView.Push(this);
        }
    }
}
