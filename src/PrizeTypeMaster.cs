using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Master data asset, read from Resources/Masters/PrizeTypeMaster.
/// </summary>
public class PrizeTypeMaster : ScriptableObject
{
    public List<PrizeTypeData> prizetypes = new List<PrizeTypeData>();
}
