/*
 * Builds the full prize list on Start. It creates one row for each prize counted by PrizeCount, in
 * an order that is first shuffled and then sorted by how many of each prize the player holds, most
 * first. The content height is set to the number of rows times the prefab height, and the view
 * pushes itself when a navigation controller is set. SubTitle recomputes the completion percentage
 * each time it is read and keeps it in comp, which shareComp reuses.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class MascotPrizeTopScrollView : ViewController
{
    [SerializeField] NavigationController navigationView;
    [SerializeField] GameObject cellParent;
    [SerializeField] GameObject cellPrefab;

    private GameObject[] cells;

    private int prizeSyurui = 0;
    private int prizeComp = 0;
    private int prizeRuikei = 0;

    private int prize;
    private int complete;
    private int prizeAll;
    private float comp;

    public override string Title
    {
        get { return GameManager.instance.LocalizedString("PrizeTitle"); }
    }

    public override string SubTitle
    {
        get {
            prize = GameManager.instance.PrizeCount();
            complete = GameManager.instance.PrizeCompletedCount();
            prizeAll = GameManager.instance.PrizeAllCount();
            // If PrizeCount is zero this shows 0 % rather than dividing by zero.
            comp = prize > 0 ? ((float)complete / (float)prize) * 100f : 0f;
            string message = GameManager.instance.LocalizedString("PrizeComp") + " " + comp.ToString("F2") + " % (" + complete + "/ " + prize + ") " + GameManager.instance.LocalizedString("PrizeRuikei") + " " + prizeAll + " " + GameManager.instance.LocalizedString("PrizeCount");
            return message;
        }
    }

    public void shareComp()
    {
        // comp is only assigned inside the SubTitle getter, so the shared percentage is the one
        // from the last SubTitle read, or 0 if it was never read.
        string message = GameManager.instance.LocalizedString("PrizeComp") + " " + comp.ToString("F2") + " % ! " + GameManager.instance.LocalizedString("Share_Tag");
        GameManager.instance.OpenShareWithMessage(message);
    }

    // Use this for initialization
    void Start()
    {
        int prizeAllCount = GameManager.instance.PrizeCount();
        cells = new GameObject[prizeAllCount];

        float totalH = 0;
        float cellH = this.cellPrefab.GetComponent<RectTransform>().sizeDelta.y;

        // Copies the list so that removing picked items leaves dollDataList.prizeitems unchanged.
        List<PrizeItem> allPrize = new List<PrizeItem>(GameManager.instance.dollDataList.prizeitems);
        List<PrizeItem> randomList = new List<PrizeItem>();
        int itemCount = prizeAllCount;
        // Each pass picks a random index among the items still left and removes that item, so no
        // item is picked twice. With 3 items the picks come from 0..2, then 0..1, then 0, because
        // Random.Range excludes its int maximum. The list must hold at least PrizeCount items.
        for (int i = 0; i < prizeAllCount; i++)
        {
            int rmdItemNum = Random.Range(0, itemCount);
            randomList.Add(allPrize[rmdItemNum]);
            itemCount--;
            allPrize.RemoveAt(rmdItemNum);
        }

        // Sorts in descending order of held count. With a held 2 and b held 5, the lambda returns
        // 3, so b goes first. Items with equal counts keep no fixed order from the sort, so the
        // shuffle decides their order.
        randomList.Sort((a, b) =>
        {
            int ac = GameManager.instance.PrizeCurrentCountFromID(a.id);
            int bc = GameManager.instance.PrizeCurrentCountFromID(b.id);
            return bc - ac;
        });

        int n = 0;
        foreach (PrizeItem item in randomList)
        {
            if (cells[n] == null)
            {
                cells[n] = Instantiate(cellPrefab, cellParent.transform);
            }
            cells[n].SetActive(true);
            cells[n].GetComponent<MascotPrizeItemCell>().ContentSetting(item);

            totalH += cellH;
            prizeSyurui++;
            int cur = GameManager.instance.PrizeCurrentCountFromID(item.id);
            n++;
        }
        // Sets only the height, to rows times the prefab height, so the scroll area matches the
        // rows just made. For example, 10 rows of 80 give 800.
        Vector2 sizeDelta = this.cellParent.GetComponent<RectTransform>().sizeDelta;
        sizeDelta.y = totalH;
        this.cellParent.GetComponent<RectTransform>().sizeDelta = sizeDelta;

        if (this.navigationView != null)
        {
            this.navigationView.Push(this);
        }
    }
}
