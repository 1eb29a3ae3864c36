/*
 * Acts as the prize drop trigger. Each collider tagged Item that enters for the first time is
 * moved under getItemsFolder and queued in CatcherManager.catchedItemsList. It is counted as a
 * prize when its ItemKind is 0, and it switches the catcher to CheckAndEvent.
 */
using System.Collections.Generic;
using UnityEngine;

public class GettingItemController : MonoBehaviour
{
    [SerializeField]
    GameObject getItemsFolder;
	
    /// <summary>
    /// Colliders already taken, so an item that re-enters the trigger is queued only once until
    /// ResetItems clears the list.
    /// </summary>
    private List<Collider> getItemList;
	// Use this for initialization
	void Start () {
        getItemList = new List<Collider>();
	}
	
    public void ResetItems()
    {
        getItemList.Clear();
    }

    public void CheckGettedItem()
    {
        if(getItemList.Count > 0)
        {

        }
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("GettingItemController::OnTriggerEnter" + other.gameObject.tag );

        if (string.Compare(other.gameObject.tag, "Item") == 0
            && !getItemList.Contains(other))
        {
            getItemList.Add(other);
            other.transform.parent = getItemsFolder.transform;

            //とったやつをアレする
            CatcherManager.instance.catchedItemsList.Add(other.gameObject);

            
            //箱だったら数えます
            if(other.gameObject.GetComponent<ItemKind>().itemKind == 0)
            {
                var targetcapusule = other.gameObject.GetComponent<ItemBoxController>();
                GameManager.instance.UpdatePrizeCount( targetcapusule.mySeriesNumber, 0, targetcapusule.myDollNumber);
            }

            CatcherManager.instance._stateCatcherManager = CatcherManager.CATCHER_SCENE.CheckAndEvent;
        }
    }
}
