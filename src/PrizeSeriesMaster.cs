using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Master data asset, read from Resources/Masters/PrizeSeriesMaster.
/// </summary>
public class PrizeSeriesMaster : ScriptableObject
{
    public List<PrizeSeriesData> prizeseries = new List<PrizeSeriesData>();
}
