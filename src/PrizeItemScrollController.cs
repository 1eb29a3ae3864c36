/*
 * Lists the items of one prize set and tallies its stats. UpdateContent hides every existing row
 * and grows the row array when the set needs more. It then reuses or creates one row per id and
 * counts the kinds, the kinds held and the total held. Finally it sizes the content to fit and
 * shows the models through the scene controller. Title and SubTitle read this state, so they need
 * UpdateContent first.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrizeItemScrollController : ViewController
{
    [SerializeField] NavigationController navigationView;
    [SerializeField] PrizeItemSceneController prizeScene;
    [SerializeField] GameObject cellParent;
    [SerializeField] GameObject cellPrefab;

    private PrizeSetData myPrizeSet;
    /// <summary>
    /// Three rows to start; grown for a set with more ids.
    /// </summary>
    private GameObject[] cells = new GameObject[3];

    private int prizeSyurui = 0;
    private int prizeComp = 0;
    private int prizeRuikei = 0;

    public override string Title
    {
        get { return GameManager.instance.isJapanese()?myPrizeSet.name:myPrizeSet.nameEn; }
    }

    public override string SubTitle
    {
        get
        {
            // A set with no ids leaves prizeSyurui at 0, which shows as 0 %.
            float comp = prizeSyurui > 0 ? ((float)prizeComp / (float)prizeSyurui) * 100 : 0f;
            string message = GameManager.instance.LocalizedString("PrizeComp") + " " + comp.ToString("F2") + " % (" + prizeComp + "/ " + prizeSyurui + ") " + GameManager.instance.LocalizedString("PrizeRuikei") + " " + prizeRuikei.ToString() + " " + GameManager.instance.LocalizedString("PrizeCount");
            return message;
        }
    }

    public void UpdateContent(PrizeSetData prizeset)
    {
        myPrizeSet = prizeset;

        // Hides every old row, so a smaller set shown after a larger one leaves the extra rows
        // hidden.
        if(cells != null)
        {
            for(int i=0; i< cells.Length; i++)
            {
                if(cells[i] != null)
                {
                    cells[i].SetActive(false);
                }
            }
        }
        float totalH = 0;
        float cellH = this.cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
        int n = 0;
        prizeSyurui = 0;
        prizeComp = 0;
        prizeRuikei = 0;
        // Array.Resize keeps the existing rows, and the new slots start as null so the loop
        // creates them.
        if (cells.Length < prizeset.prizeIds.Count)
        {
            System.Array.Resize(ref cells, prizeset.prizeIds.Count);
        }
        foreach (int id in prizeset.prizeIds)
        {
            PrizeItem item = GameManager.instance.dollDataList.prizeitems.Find(x => x.id == id);
            if(cells[n] == null)
            {
                cells[n] = Instantiate(cellPrefab, cellParent.transform);
            }
            cells[n].SetActive(true);
            cells[n].GetComponent<PrizeItemCell>().ContentSetting(item);

            totalH += cellH;
            prizeSyurui++;
            int cur = GameManager.instance.PrizeCurrentCountFromID(id);
            // A kind counts as complete when at least one is held. For held counts 0, 2 and 1, the
            // totals are prizeSyurui 3, prizeComp 2 and prizeRuikei 3, and SubTitle shows 66.67 %.
            if(cur > 0)
            {
                prizeComp++;
            }
            prizeRuikei += cur;
            n++;
        }
        // The height becomes the number of ids times the prefab height, while the width is kept.
        Vector2 sizeDelta = this.cellParent.GetComponent<RectTransform>().sizeDelta;
        sizeDelta.y = totalH;
        this.cellParent.GetComponent<RectTransform>().sizeDelta = sizeDelta;

        prizeScene.PrizeUpdate(prizeset);
    }
}
