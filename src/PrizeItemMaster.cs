using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Master data asset, read from Resources/Masters/PrizeItemMaster.
/// </summary>
public class PrizeItemMaster : ScriptableObject
{
    public List<PrizeItem> prizeitems = new List<PrizeItem>();
}
