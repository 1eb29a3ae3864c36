// The Prize scene: the series at the root of the navigation, a series' sets, and a set's items with
// their 3D models.
using UnityEngine;
using UnityEngine.UI;

static class PrizeScene
{
	public static void Build()
	{
		// Every view below is wired to the navigation controller, and the items view also to the
		// stage; Collection.Build hands both out along with the canvas.
		GameObject canvas = Collection.Build(out NavigationController nav, out PrizeItemSceneController stage);

		// Views are built from the deepest level up, because each level's cells refer to the view
		// beneath: items first, then sets, then series.
		GameObject items = Kit.UI("itemScrollView", canvas).Hidden();
		GameObject content = Kit.UI("cellParent", items);
		var itemView = items.Add<PrizeItemScrollController>("navigationView", nav, "prizeScene", stage, "cellParent", content,
			"cellPrefab", Collection.ItemCell("cellPrefab", content).gameObject.Hidden());

		GameObject sets = Kit.UI("listScrollView", canvas).Hidden();
		var setView = sets.Add<PrizeListScrollController>("imgCompany", Kit.UI("imgCompany", sets).Add<Image>(),
			"txtSeriesName", Kit.Text("txtSeriesName", sets), "txtCompanyName", Kit.Text("txtCompanyName", sets));
		content = Kit.UI("cellParent", sets);
		GameObject cell = Kit.UI("cellPrefab", content).Hidden();
		Text title = Kit.Text("txtTitle", cell);
		// Each set cell holds three item slots, itemImage0 to itemImage2, and each slot has an
		// Image and a Name text.
		var images = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			images[i] = Kit.UI("itemImage" + i, cell);
			Kit.UI("Image", images[i]).Add<Image>();
			Kit.Text("Name", images[i]);
		}
		Collection.Cell<PrizeListCell>(cell, "navigationView", nav, "txtTitle", title, "itemImages", images, "itemScrollView", itemView);
		sets.Add<PrizeListScrollController>("navigationView", nav, "cellParent", content, "cellPrefab", cell);

		// Unlike the items and sets views, the series view is not built hidden.
		GameObject top = Kit.UI("PrizeTopScrollView", canvas);
		content = Kit.UI("cellParent", top);
		cell = Kit.UI("cellPrefab", content).Hidden();
		// Series cells get setView, the view they lead to.
		Collection.Cell<PrizeTopCell>(cell, "navigationView", nav, "imageSeries", Kit.UI("imageSeries", cell).Add<Image>(),
			"txtTitle", Kit.Text("txtTitle", cell), "txtSubTitle", Kit.Text("txtSubTitle", cell), "listScrollView", setView);
		top.Add<PrizeTopScrollView>("navigationView", nav, "cellParent", content, "cellPrefab", cell);
	}
}
