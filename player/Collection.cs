// What both prize-collection scenes (MascotPrizeList, Prize) hold: the camera, the canvas with the
// navigation header, the 3D stage with its back-to-Title button, list cells and the prize item cell.
using UnityEngine;
using UnityEngine.UI;

static class Collection
{
	/// <summary>The camera, the canvas with the header, and the stage (prizeScene); returns the canvas.</summary>
	public static GameObject Build<T>(out NavigationController nav, out T stage) where T : MonoBehaviour
	{
		Kit.MainCamera();
		GameObject canvas = Kit.Canvas();
		GameObject header = Kit.UI("navigationView", canvas);
		nav = header.Add<NavigationController>();
		header.Add<NavigationController>("txtTitle", Kit.Text("txtTitle", header), "txtSubTitle", Kit.Text("txtSubTitle", header),
			"backButton", Kit.Button("backButton", header, nav, "OnPressBackButton"));
		stage = Kit.Obj("prizeScene").Add<T>("prizeParent", Kit.Obj("prizeParent"));
		Kit.Button("buttonBack", canvas, stage, "TappedBack");
		return canvas;
	}

	/// <summary>A list cell's script, its fields set, opened by its cellButton.</summary>
	public static T Cell<T>(GameObject cell, params object[] fields) where T : MonoBehaviour
	{
		T c = cell.Add<T>(fields);
		Kit.Button("cellButton", cell, c, "OnPressButton");
		return c;
	}

	/// <summary>A prize's row: image, name, owned count and the goods button.</summary>
	public static PrizeItemCell ItemCell(string name, GameObject parent)
	{
		GameObject cell = Kit.UI(name, parent), goods;
		var c = cell.Add<PrizeItemCell>();
		return cell.Add<PrizeItemCell>("imgItem", Kit.UI("imgItem", cell).Add<Image>(), "txtTitle", Kit.Text("txtTitle", cell),
			"txtSubTitle", Kit.Text("txtSubTitle", cell), "goodsButton", goods = Kit.Button("goodsButton", cell, c, "TappedGoods"),
			"goodsImage", Kit.UI("goodsImage", goods).Add<Image>(), "goodsText", Kit.Label(goods, "goodsText"));
	}
}
