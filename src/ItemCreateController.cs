/*
 * Manages a 3 by 5 grid of jewel slots. Start builds one slot record per cell, numbered 0 to 14.
 * CreateItem places a jewel in a random empty slot, and ItemGet frees a collected jewel's slot and
 * shows its points. allItemGet collects every occupied slot one at a time. Occupancy lives in
 * currentItemsList, while itemsArray keeps the GameObject made for each cell so it can be reused.
 * Start must run before the other methods, since it creates both collections.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ItemCreateController : MonoBehaviour {

    [SerializeField]
    GameObject[] itemPrefav;



    /// <summary>
    /// Slot records in row order, so a slot's number is also its index in this list.
    /// </summary>
    List<ItemCatcherJewel> currentItemsList;

    /// <summary>
    /// Indexed [itemZ, itemX].
    /// </summary>
    GameObject[,] itemsArray;
    int itemZCount = 3;
    int itemXCount = 5;

    [SerializeField]
    ArmTokutenCanvasController armTokutenCanvas;

    [SerializeField]
    GameObject particlePut;

    // Use this for initialization
    void Start() {
        this.itemsArray = new GameObject[itemZCount, itemXCount];

        List<int> itemZcandidate = new List<int> { 0, 1, 2 };

        List<int> itemXcandidate = new List<int> { 0, 1, 2, 3, 4 };

        currentItemsList = new List<ItemCatcherJewel>();
        int number = 0;
        foreach (int itemZ in itemZcandidate)
        {
            foreach (int itemX in itemXcandidate)
            {
                ItemCatcherJewel onlyOnejewel = new ItemCatcherJewel();
                onlyOnejewel.number = number;
                onlyOnejewel.itemZ = itemZ;
                onlyOnejewel.itemX = itemX;
                onlyOnejewel.blExist = false;
                currentItemsList.Add(onlyOnejewel);
                // Numbers run in row order: itemZ 1, itemX 2 gets 1 * 5 + 2 = 7.
                number += 1;
            }
        }
    }

    public void CreateItem()
    {
        // 候補がどれだけあるかを調べる
        IEnumerable<ItemCatcherJewel> canCreateJewel = currentItemsList.Where(slot => slot.blExist == false);
        List<ItemCatcherJewel> CreateJewel = canCreateJewel.ToList();
        // When all 15 slots are filled, nothing is placed and no sound or particle plays.
        if (CreateJewel.Count == 0)
        { // 作るところがない
            return;
        }

        //乱数で候補からアイテムを決める
        int check = UnityEngine.Random.Range(0, CreateJewel.Count);
        ItemCatcherJewel item = CreateJewel[check];
        int itemZ = item.itemZ;
        int itemX = item.itemX;

        //現在ここにアイテムを配置したことにする。
        ItemCatcherJewel forFind = currentItemsList.First(slot => slot.number == item.number);
        // Marking the slot occupied removes it from the candidates on the next call.
        forFind.blExist = true;

        GameObject jewel = null;
        // A jewel object made once for a slot is reused after it was hidden by ItemGet, so its
        // type stays the same; either way it is placed at its slot below.
        if (this.itemsArray[itemZ, itemX] != null)
        {
            jewel = this.itemsArray[itemZ, itemX].gameObject;
        }
        else
        {

            //jewelに、乱数を使って決めたアイテムをランダムで入れる。
            jewel = Instantiate(itemPrefav[UnityEngine.Random.Range(0, itemPrefav.Length)], transform);

			//ここにアイテムを設置した目印として、itemsArrayに入れておく。
            itemsArray[item.itemZ, item.itemX] = jewel;
        }
        // X spreads 2.6 units over the 5 columns: itemX 0 gives -1.3 and itemX 4 gives 1.3. Z
        // spreads 1.5 over the 3 rows: itemZ 0 gives -0.5 and itemZ 2 gives 1.0. Height is random
        // between 1.1 and 1.8.
        jewel.transform.localPosition = new Vector3(-1.3f + (2.6f * itemX / 4f), 
            UnityEngine.Random.Range(1.1f, 1.8f), -0.5f + (1.5f * itemZ / 2f));

        // The jewel carries its slot record, so ItemGet can free the slot from the object alone.
        jewel.GetComponent<ItemJewelController>().myStatus = item;
        jewel.SetActive (true); // ItemGet内ので非表示となっている場合があるので最後にアクティブ化
		
        // particlePut is one shared effect that is moved to each new jewel before it plays.
        particlePut.transform.localPosition = jewel.transform.localPosition;
        particlePut.GetComponent<ParticleSystem>().Play();
        AppSound.instance.PlayJewel2();

    }

    public void ItemGet(GameObject targetObj)
    {

        AppSound.instance.PlayJewel();


        //ジュエルオブジェクトから自分のステータスを読み込んで。
        ItemJewelController jewelController = targetObj.GetComponent<ItemJewelController>();
        ItemCatcherJewel item = jewelController.myStatus;

        ItemCatcherJewel forFind = currentItemsList.First(slot => slot.number == item.number);
        // Freeing the slot lets CreateItem pick it again; the GameObject stays in itemsArray to be
        // reused.
        forFind.blExist = false;

		armTokutenCanvas.ShowTokuten(jewelController.point);

		targetObj.SetActive(false);
    }


	/// <summary>
	/// Coroutine that collects each occupied jewel 0.3 seconds apart, then reports 0 through the
	/// callback.
	/// </summary>
	public IEnumerator allItemGet(System.Action<long> callback)
	{

		IEnumerable<ItemCatcherJewel> targets = currentItemsList.Where(slot => slot.blExist == true);

		// The targets are copied once up front, because ItemGet changes blExist while the loop
		// runs.
		List<ItemCatcherJewel> target = targets.ToList();
		foreach (ItemCatcherJewel item in target)
		{
			yield return new WaitForSeconds(0.3f);
			GameObject jewel = this.itemsArray[item.itemZ, item.itemX].gameObject;
			ItemGet(jewel);


		}

		callback.Invoke (0);
	}


}
