using UnityEngine;
using UnityEngine.UI;

public class TitleTodaysItem : MonoBehaviour {

    Image myImage;

    PrizeItem myItem;

	// Use this for initialization
	void Awake () {
        myImage = GetComponent<Image>();
		
	}
	
    public void setupTodaysItem(PrizeItem item)
    {
        myItem = item;
        // Requires Awake to have run first, or myImage is still null.
        myImage.sprite = Resources.Load<Sprite>(ResourcePath.ItemImagePath(item.seriesNo,item.id));
    }

    public void TappedButton()
    {

    }
}
