/*
 * Shows the prize sets of one series. UpdateContent sets the series and company labels and hides
 * every existing row. It picks the sets from prizeSetList whose seriesNo matches and grows the row
 * array when needed. It then reuses or creates one PrizeListCell per set and fits the content
 * height. Title and SubTitle read mySeries, so they need UpdateContent first. SubTitle fetches the
 * series counts from GameManager on each read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PrizeListScrollController : ViewController
{
    [SerializeField] NavigationController navigationView;
    [SerializeField] GameObject cellParent;
    [SerializeField] GameObject cellPrefab;
    [SerializeField] Image imgCompany;
    [SerializeField] Text txtSeriesName;
    [SerializeField] Text txtCompanyName;

    private PrizeSeriesData mySeries;
    /// <summary>
    /// Capacity of 30 rows to start; grown for a series with more sets.
    /// </summary>
    private GameObject[] cells = new GameObject[30];

    public override string Title
    {
        get { return GameManager.instance.isJapanese()?mySeries.name:mySeries.nameEn; }
    }

    public override string SubTitle
    {
        get {
            int prize = GameManager.instance.PrizeSeriesCount(mySeries.seriesNo);
            int complete = GameManager.instance.PrizeSeriesCompletedCount(mySeries.seriesNo);
            int prizeAll = GameManager.instance.PrizeSeriesAllCount(mySeries.seriesNo);
            // Gives 0 % when the series has no prizes.
            float comp = prize > 0 ? ((float)complete / (float)prize) * 100f : 0f;
            // With 4 of 10 complete the text reads "40.00 % (4/ 10)", followed by the total held
            // and the count word.
            string message = GameManager.instance.LocalizedString("PrizeComp") + " " + comp.ToString("F2") + " % (" + complete + "/ " + prize + ") " + GameManager.instance.LocalizedString("PrizeRuikei") + " " + prizeAll + " " + GameManager.instance.LocalizedString("PrizeCount");
            return message;
        }
    }

    public void UpdateContent(PrizeSeriesData series)
    {
        mySeries = series;
        txtSeriesName.text = GameManager.instance.isJapanese()?mySeries.name:mySeries.nameEn;
        txtCompanyName.text = GameManager.instance.isJapanese()?mySeries.company:mySeries.companyEn;

        // Hides every row from a previous series, so rows beyond the new count stay hidden.
        if (cells != null)
        {
            for (int i = 0; i < cells.Length; i++)
            {
                if (cells[i] != null)
                {
                    cells[i].SetActive(false);
                }
            }
        }

        float totalH = 0;
        float cellH = this.cellPrefab.GetComponent<RectTransform>().sizeDelta.y;

        // FindAll keeps the order of prizeSetList. When no set matches, no rows are shown and the
        // height becomes 0.
        List<PrizeSetData> list = GameManager.instance.prizeSetList.prize.FindAll(x => x.seriesNo == series.seriesNo);
        if (cells.Length < list.Count)
        {
            // For a series with 35 sets, the array grows from 30 to 35. The 30 rows already made
            // are kept and the 5 new slots are created below.
            System.Array.Resize(ref cells, list.Count);
        }
        int n = 0;
        foreach (PrizeSetData prizeset in list)
        {
            if(cells[n] == null)
            {
                cells[n] = Instantiate(cellPrefab, cellParent.transform);
            }
            cells[n].SetActive(true);
            cells[n].GetComponent<PrizeListCell>().ContentSetting(prizeset);

            totalH += cellH;
            n++;
        }
        // The height becomes the number of sets times the prefab height.
        Vector2 sizeDelta = this.cellParent.GetComponent<RectTransform>().sizeDelta;
        sizeDelta.y = totalH;
        this.cellParent.GetComponent<RectTransform>().sizeDelta = sizeDelta;

    }
}
