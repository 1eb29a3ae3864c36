using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Master data asset, read from Resources/Masters/PrizeSetMaster.
/// </summary>
public class PrizeSetMaster : ScriptableObject
{
    public List<PrizeSetData> prize = new List<PrizeSetData>();
}
