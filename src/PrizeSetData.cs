/*
 * A named set within a series, listing its prize ids.
 */
using System.Collections.Generic;

[System.Serializable]
public class PrizeSetData
{
    public int no;
    public int seriesNo;
    public List<int> prizeIds;
    public string name;
    public string nameEn;
}
