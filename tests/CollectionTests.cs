/*
 * Drives the prize collection screens: the MascotPrizeList list, a prize's own page, and the Prize
 * scene's series, sets and items. StartWith switches to English and records wins through
 * GameManager.UpdatePrizeCount before any scene loads, so each screen is built from those counts.
 * Checks compare exact lines of the "show" dump, the sprites and image alphas of live cells, the
 * models placed under prizeParent, and the URLs the host records as opened.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class CollectionTests : PlayerTest
{
	/// <summary>Starts in English with these prizes won, one id a win, saved before a scene loads.</summary>
	void StartWith(params int[] wins)
	{
		Start();
		PrefsManager.Instance.saveLocalize(false);
		// Every id counts one win, so repeats raise that prize's owned count; for example, (1, 1,
		// 1, 0, 0, 4) owns three of id 1, two of id 0 and one of id 4.
		foreach (int id in wins) GameManager.instance.UpdatePrizeCount(0, 0, id);
	}

	/// <summary>
	/// Leaves out components on objects that are inactive in the hierarchy, so hidden cells are not
	/// counted.
	/// </summary>
	static T[] Live<T>() where T : Component => PlayerHost.Objects.Select(o => o.GetComponent<T>()).Where(c => c != null && c.gameObject.activeInHierarchy).ToArray();

	/// <summary>
	/// Reads only the direct children of prizeParent, in sibling order.
	/// </summary>
	static string[] Models() => GameObject.Find("prizeParent").transform.Cast<Transform>().Select(t => t.name).ToArray();

	[Fact]
	public void ListShowsEachPrizeOnceMostOwnedFirstAndSharesCompletion()
	{
		StartWith(1, 1, 1, 0, 0, 4);
		string screen = Run("scene MascotPrizeList", "wait 0.1", "show");

		// Completion is the number of kinds owned over all kinds: ids 0, 1 and 4 make 3 of 6, or
		// 50.00 %, with 6 pieces in total.
		Assert.Contains("text txtTitle: Collection\ntext txtSubTitle: Complete 50.00 % (3/ 6) Total 6  pcs\n", screen);
		// Each cell's id is parsed from its sprite name after the first eight characters.
		int[] ids = Live<MascotPrizeItemCell>().Select(c => int.Parse(c.imgItem.sprite.name.Substring(8))).ToArray();
		// Most owned come first: id 1 (3), then id 0 (2), then id 4 (1). The sorted check then
		// requires each of ids 0 to 5 exactly once.
		Assert.Equal(new[] { 1, 0, 4 }, ids.Take(3));
		Assert.Equal(Enumerable.Range(0, 6), ids.OrderBy(id => id));
		string[] types = { "Plush", "Keychain" };
		int[] owned = { 2, 3, 0, 0, 1, 0 };
		// Even ids are Plush and odd ids Keychain, numbered id + 1; owned is indexed by id, and
		// the rows must follow the cell order read above.
		Assert.Equal(ids.Select(id => types[id % 2] + " Mascot 0" + (id + 1) + " | Owned : " + owned[id] + " pcs"),
			Regex.Matches(screen, "text txtTitle: (.*)\ntext txtSubTitle: (.*)\nbutton cellButton").Select(m => m.Groups[1] + " | " + m.Groups[2]));

		Run("tap buttonShare", "wait 0.1");
		// Sharing records exactly one URL, whose text carries the completion percentage.
		Assert.Equal("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("Complete 50.00 % !  #CatcherGame http://applinks.example/applinks/mascot2018.html"),
			Assert.Single(PlayerHost.OpenedUrls));
	}

	[Fact]
	public void CellOpensPrizePageWithGoodsSeriesLinkShareAndBacks()
	{
		StartWith(0, 1, 2, 3, 4, 5, 1, 2, 3, 4, 5); // id 0, owned once, is the last cell
		string page = Run("scene MascotPrizeList", "wait 0.1", "tap cellButton", "wait 0.1", "show");

		Assert.Contains("text txtTitle: Prize List\n", page);
		Assert.Contains("text txtTitle: Plush Mascot 01\ntext txtSubTitle: Owned : 1 pcs\nbutton goodsButton: Goods 01\n"
			+ "text txtTitle: Series 01\ntext txtCompany: Company 01\nbutton buttonWeb: Website\n", page);
		// The page places the model for the prize shown and no other.
		Assert.Equal(new[] { "SD_QUERY_00(Clone)" }, Models());

		// The goods button only asks first; nothing is opened until OK is tapped.
		Assert.Contains("text messageLabel: Open the page for Goods 01 in your browser?", Run("tap goodsButton", "show"));
		Assert.Empty(PlayerHost.OpenedUrls);
		Run("tap okButton", "tap buttonWeb", "tap buttonShare", "wait 0.1");
		// The URLs are recorded in tap order: goods, website, then the share with the prize's
		// owned count.
		Assert.Equal(new[] { "http://goods.example/series01", "http://series.example/series01",
			"http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("Plush Mascot 01 Owned : 1 pcs  #CatcherGame http://applinks.example/applinks/mascot2018.html") },
			PlayerHost.OpenedUrls);

		// Back returns to the list, whose header has no back button of its own.
		string list = Run("tap backButton", "show");
		Assert.Contains("text txtTitle: Collection\n", list);
		Assert.DoesNotContain("backButton", list);
		// buttonBack on a prize page goes to Title.
		Run("tap cellButton", "tap buttonBack", "wait 0.1");
		Assert.Equal("Title", PlayerHost.ActiveScene);
	}

	[Fact]
	public void UnownedPrizePageDropsTheGoodsButtonAndModelOfTheOneBefore()
	{
		StartWith(3);
		Run("scene MascotPrizeList", "wait 0.1");
		PlayerHost.Click(GameObject.Find("cellButton")); // the first cell: the owned prize
		Assert.Contains("button goodsButton", Run("wait 0.1", "show"));
		Assert.Single(Models());

		// The second tap reaches a prize that was never won; its page has no goods button and
		// shows no model, including none left from the page before.
		string page = Run("tap backButton", "tap cellButton", "wait 0.1", "show");
		Assert.Contains("text txtSubTitle: Owned : 0 pcs\n", page);
		Assert.DoesNotContain("goodsButton", page);
		Assert.Empty(Models());
	}

	[Fact]
	public void SeriesOpensSetsWithUnownedDimmedAndSetOpensItsItemsAndModels()
	{
		StartWith(1, 1, 3);
		// A series cell gives the number of kinds in the series, not how many are owned.
		Assert.Contains("text txtTitle: Series 01\ntext txtSubTitle: All 6 kinds\nbutton cellButton", Run("scene Prize", "wait 0.1", "show"));

		string sets = Run("tap cellButton", "show");
		// Wins 1, 1, 3 give 2 kinds of 6, or 33.33 %, and 3 pieces.
		Assert.Contains("text txtTitle: Series 01\ntext txtSubTitle: Complete 33.33 % (2/ 6) Total 3  pcs\nbutton backButton\n", sets);
		Assert.Equal(new[] { "Set 01", "Set 02", "Set 03", "Set 04" }, Regex.Matches(sets, "text txtTitle: (Set.*)").Select(m => m.Groups[1].Value));
		Assert.Contains("text txtTitle: Set 04\ntext Name: Mascot 02\ntext Name: Mascot 04\ntext Name: Mascot 06\n", sets);
		// Set 04 holds Mascot 02, 04 and 06, which are ids 1, 3 and 5; only id 5 is unowned, so
		// its image alone is dimmed to alpha 0.7.
		Assert.Equal(new[] { 1f, 1f, 0.7f }, Live<PrizeListCell>().Last().itemImages
			.Select(i => i.transform.Find("Image").GetComponent<UnityEngine.UI.Image>().color.a));

		string items = Run("tap cellButton", "show");
		// Two of the set's three kinds are owned: 66.67 %.
		Assert.Contains("text txtTitle: Set 04\ntext txtSubTitle: Complete 66.67 % (2/ 3) Total 3  pcs\n", items);
		Assert.Contains("text txtTitle: Keychain Mascot 06\ntext txtSubTitle: Owned : 0 pcs\n", items);
		// Models are placed only for the owned items of the set.
		Assert.Equal(new[] { "SD_QUERY_01(Clone)", "SD_QUERY_03(Clone)" }, Models());

		// Each back steps up one level: first to the sets, then to the series list, which has no
		// back button.
		Assert.Contains("text txtTitle: Series 01\n", Run("tap backButton", "show"));
		Assert.DoesNotContain("backButton", Run("tap backButton", "show"));
	}

	[Fact]
	public void SeriesOfThirtyOneSetsAndSetOfFourIdsListEveryRow()
	{
		StartWith(0, 1, 3);
		// The same set object is repeated 31 times in place of the loaded set list, so the sets
		// screen must draw a row for every entry.
		var four = new PrizeSetData { seriesNo = 0, prizeIds = new List<int> { 1, 3, 5, 0 }, nameEn = "Set 05" };
		GameManager.instance.prizeSetList = new PrizeSetMaster();
		GameManager.instance.prizeSetList.prize.AddRange(Enumerable.Repeat(four, 31));
		Assert.Equal(31, Regex.Matches(Run("scene Prize", "wait 0.1", "tap cellButton", "show"), "text txtTitle: Set 05").Count);

		string items = Run("tap cellButton", "show");
		// Ids 1, 3, 5 and 0, with 0, 1 and 3 owned, give 3 of 4, or 75.00 %; the check that
		// follows expects an Owned row for each of the four ids.
		Assert.Contains("text txtTitle: Set 05\ntext txtSubTitle: Complete 75.00 % (3/ 4) Total 3  pcs\n", items);
		Assert.Equal(4, Regex.Matches(items, "Owned :").Count);
		Assert.Equal(new[] { "SD_QUERY_01(Clone)", "SD_QUERY_03(Clone)" }, Models());
	}
}
