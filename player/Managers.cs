// The first scene's objects: the managers that live across scenes, each kept with DontDestroyMe.
using UnityEngine;

static class Managers
{
	public static void Build()
	{
		// Resources.Load gives null for a missing asset, so a wrong path leaves that master field
		// null rather than failing here.
		Kit.Obj("GameManager").Add<GameManager>(
			"dollDataList", Resources.Load<PrizeItemMaster>("Masters/PrizeItemMaster"),
			"typeDataList", Resources.Load<PrizeTypeMaster>("Masters/PrizeTypeMaster"),
			"prizeSetList", Resources.Load<PrizeSetMaster>("Masters/PrizeSetMaster"),
			"seriesList", Resources.Load<PrizeSeriesMaster>("Masters/PrizeSeriesMaster"))
			.gameObject.Add<DontDestroyMe>();
		GameObject sound = Kit.Obj("AppSound");
		sound.Add<AppSound>();
		sound.Add<DontDestroyMe>();
		Kit.Obj("SoundManager", sound).Add<SoundManager>();
		Kit.Obj("GameDefines").Add<GameDefines>().gameObject.Add<DontDestroyMe>();
		Kit.Obj("GameCenterAccess").Add<GameCenterAccess>().gameObject.Add<DontDestroyMe>();
	}
}
