/*
 * Fills one prize row. ContentSetting loads the item image from Resources, shows the held count
 * and the item's name, and shows a goods button only when the player holds at least one of the
 * item and a goods URL is present. TappedGoods asks for confirmation in a dialog and opens the
 * stored URL only on OK, so it relies on ContentSetting having run.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Networking;
using UnityEngine.UI;

using Object = UnityEngine.Object;

public class PrizeItemCell : MonoBehaviour
{
    public Text txtTitle;
    public Text txtSubTitle;
    public Image imgItem;

    [SerializeField] GameObject goodsButton;
    [SerializeField] Image goodsImage;
    [SerializeField] Text goodsText;

    private string goodsUrl;

    private PrizeItem myItem;

    public void ContentSetting(PrizeItem item)
    {
        myItem = item;

        imgItem.sprite = Resources.Load<Sprite>(ResourcePath.ItemImagePath(item.seriesNo, item.id));
        int count = GameManager.instance.PrizeCurrentCountFromID(item.id);
        txtSubTitle.text = GameManager.instance.LocalizedString("PrizeSyoji") + " : " + count + GameManager.instance.LocalizedString("PrizeCount");
        txtTitle.text = GameManager.instance.PrizeName(item);

        // Hides the button first, so a cell reused for an item without goods does not keep the
        // button from its previous item.
        goodsButton.SetActive(false);
        goodsUrl = GameManager.instance.PrizeGoodsURL(item);
        // Both conditions must hold. With a count of 0 the button stays hidden even when a URL
        // exists, and an empty URL hides it even when the count is 3.
        if (count > 0 && goodsUrl.Length > 0)
        {
            goodsButton.SetActive(true);
            goodsImage.sprite = Resources.Load<Sprite>(ResourcePath.ItemImagePath(item.seriesNo, item.id));
            goodsText.text = GameManager.instance.PrizeGoodsName(item);
        }
}

    public void TappedGoods()
    {
        string title1 = GameManager.instance.LocalizedString("Goods_opn_head") + " " + goodsText.text + " " + GameManager.instance.LocalizedString("Goods_opn_tail");

        SimpleDialogCanvasOptions options = new SimpleDialogCanvasOptions();
        options.cancelButtonTitle = GameManager.instance.LocalizedString("PRY_cancel");
        options.okButtonTitle = GameManager.instance.LocalizedString("PRY_open");
        options.cancelButtonDelegate = delegate
        {
        };
        options.okButtonDelegate = delegate
        {
            // goodsUrl is read when OK is pressed, so it uses the value set by the latest
            // ContentSetting call.
            Application.OpenURL(goodsUrl);
        };
        SimpleDialogCanvasController.Show(null, title1, options);
    }
}
