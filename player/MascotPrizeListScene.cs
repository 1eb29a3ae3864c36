// The MascotPrizeList scene (Title's List button): every prize in one list at the root of the
// navigation, and a prize's page with its item cell, series cell and 3D model.
using UnityEngine;
using UnityEngine.UI;

static class MascotPrizeListScene
{
	public static void Build()
	{
		GameObject canvas = Collection.Build(out NavigationController nav, out MascotPrizeItemSceneController stage);

		// The prize page starts hidden, so the top list, left visible, is the first thing shown.
		GameObject page = Kit.UI("itemScrollView", canvas).Hidden();
		var pageView = page.Add<MascotPrizeItemScrollController>();
		GameObject content = Kit.UI("cellParent", page);
		PrizeItemCell itemCell = Collection.ItemCell("itemCell", content);
		GameObject series = Kit.UI("seriesCell", content), web;
		page.Add<MascotPrizeItemScrollController>("prizeScene", stage, "cellParent", content, "itemCell", itemCell,
			"seriesCell", series.Add<SeriesInfoCell>("imgSeries", Kit.UI("imgSeries", series).Add<Image>(),
				"txtTitle", Kit.Text("txtTitle", series), "txtCompany", Kit.Text("txtCompany", series),
				"gotoWeb", Kit.Label(web = Kit.Button("buttonWeb", series, pageView, "OnSeriesButton"), "gotoWeb")));
		Kit.Button("buttonShare", page, pageView, "shareItemCount");

		GameObject top = Kit.UI("MascotPrizeTopScrollView", canvas);
		var topView = top.Add<MascotPrizeTopScrollView>();
		content = Kit.UI("cellParent", top);
		// A hidden template cell under the top list's content.
		GameObject cell = Kit.UI("cellPrefab", content).Hidden();
		Collection.Cell<MascotPrizeItemCell>(cell, "navigationView", nav, "imgItem", Kit.UI("imgItem", cell).Add<Image>(),
			"txtTitle", Kit.Text("txtTitle", cell), "txtSubTitle", Kit.Text("txtSubTitle", cell), "itemScrollView", pageView);
		top.Add<MascotPrizeTopScrollView>("navigationView", nav, "cellParent", content, "cellPrefab", cell);
		Kit.Button("buttonShare", top, topView, "shareComp");
	}
}
