/// <summary>
/// A count for one prize, identified by series, kind and id.
/// </summary>
[System.Serializable]
public class PrizeCountData
{
    public int seriesNo;
    public int kind;
    public int id;
    public int count;
}
