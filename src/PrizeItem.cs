/// <summary>
/// One prize record: id, type, series and two names.
/// </summary>
[System.Serializable]
public class PrizeItem
{
    public int id;
    public int type;
    public int seriesNo;
    public string name;
    public string nameEn;
}
