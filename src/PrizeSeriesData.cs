/// <summary>
/// One series record; most of its text fields come as a pair with an En variant.
/// </summary>
[System.Serializable]
public class PrizeSeriesData
{
    public int seriesNo;
    public string name;
    public string nameEn;
    public string company;
    public string companyEn;
    public string url;
    public string goods;
    public string goodsEn;
    public string goodsUrl;
}
