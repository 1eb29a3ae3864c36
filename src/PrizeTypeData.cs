/// <summary>
/// Serializable, so Unity stores each entry inside PrizeTypeMaster's prizetypes list.
/// </summary>
[System.Serializable]
public class PrizeTypeData
{
    public int type;
    public string desc;
    public string descEn;
}
