/*
 * Fills three item slots on the title screen from the prize list that GameManager returns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TitleTodaysItemView : MonoBehaviour {

    [SerializeField]TitleTodaysItem[] todaysItems;

	public void setupTodayItem()
    {
        List<PrizeItem> items = GameManager.instance.MascotGamePrize();

        // Indexes 0 to 2 are used directly, so both the list and todaysItems need at least three
        // entries.
        todaysItems[0].setupTodaysItem(items[0]);
        todaysItems[1].setupTodaysItem(items[1]);
        todaysItems[2].setupTodaysItem(items[2]);
    }
}
