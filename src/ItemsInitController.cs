/*
 * Spawns five prize boxes from one prefab at fixed spots, each turned 160 degrees about Y. It sets
 * up each box's image from a prize entry and parents the boxes under this object, so currentCount
 * can count them. CreateItems reads entries 0 to 4, so the list needs at least five.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;  //ここを追加


public class ItemsInitController : MonoBehaviour {

	[SerializeField]
	private GameObject itemboxPrefab;

	GameObject[] itembox = new GameObject[5];

	/// <summary>
	/// Y rotation given to every spawned box.
	/// </summary>
	float rotY = 160f;

	float[] posZ = new float[] {0.881f, -0.5f};
	float[] posX = new float[] {-1f, 0f, 1f};
	void InstantiateItem(int num, float x, float y, float z, int series, int itemid, bool blRandom) {
		itembox [num] = Instantiate (itemboxPrefab, new Vector3 (x, y, z), 
			Quaternion.Euler (new Vector3 (0f, rotY, 0f)));
        Debug.Log("BodyImageSetup," + series + ":" + itemid);
        itembox [num].GetComponent<ItemBoxController> ().BodyImageSetup (series, itemid, blRandom);
		itembox [num].transform.parent = this.gameObject.transform;

	}

	private void createItemPatern1(List<PrizeItem> itemDatas) {

        // Three boxes sit in the row at z 0.881 (x -1, 0, 1) and two at z -0.5 (x 0, 1). Entries 3
        // and 4 take the x 0 spot in each row and are the only ones passed blRandom true.
        InstantiateItem (0, posX [0], 0.33f, posZ [0], itemDatas[0].seriesNo ,itemDatas[0].id,false);
        InstantiateItem (1, posX [1], 0.33f, posZ [0], itemDatas[3].seriesNo ,itemDatas[3].id, true);
        InstantiateItem (2, posX [2], 0.33f, posZ [0], itemDatas[1].seriesNo ,itemDatas[1].id, false);
        InstantiateItem (3, posX [1], 0.33f, posZ [1], itemDatas[4].seriesNo ,itemDatas[4].id, true);
        InstantiateItem (4, posX [2], 0.33f, posZ [1], itemDatas[2].seriesNo ,itemDatas[2].id, false);
    }

    public void CreateItems(List<PrizeItem> itemDatas) {
		createItemPatern1 (itemDatas);

	}

	public int currentCount() {
		int ret = 0;

		// Counts ItemBoxController components on this object and its children; inactive ones are
		// skipped by default.
		ItemBoxController[] tmpArray = this.gameObject.GetComponentsInChildren<ItemBoxController> ();
		if (tmpArray != null) {
			ret = tmpArray.Length;
		}

		return ret;
	}


}
