using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the text data in Resources, and keeps the won-prize counts in PlayerPrefs.
/// </summary>
public static class TextFileCommon
{
    /// <summary>
    /// One "key,value" a line; the value is everything after the first comma.
    /// </summary>
    public static Dictionary<string, string> CsvToDictionary(string path)
    {
        var dic = new Dictionary<string, string>();
        TextAsset text = Resources.Load<TextAsset>(path);
        foreach (string line in text.text.Split('\n'))
        {
            int comma = line.IndexOf(',');
            if (comma <= 0)
            {
                continue;
            }
            dic[line.Substring(0, comma)] = line.Substring(comma + 1).TrimEnd('\r');
        }
        return dic;
    }

    /// <summary>
    /// A key with no text gives the key itself, so a missing string shows where it is used.
    /// </summary>
    public static string GetDictionaryDesc(Dictionary<string, string> dic, string key)
    {
        string desc;
        if (dic.TryGetValue(key, out desc))
        {
            return desc;
        }
        return key;
    }

    /// <summary>
    /// The machine list: a header line, then one machine kind a line.
    /// </summary>
    public static List<MachineData> MachineDataList()
    {
        var list = new List<MachineData>();
        string[] lines = Resources.Load<TextAsset>("Texts/MachineList").text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            string line = lines[i].Trim();
            if (line.Length == 0)
            {
                continue;
            }
            list.Add(new MachineData { kind = int.Parse(line.Split(',')[0]) });
        }
        return list;
    }

    /// <summary>
    /// Saved as "seriesNo,kind,id,count" entries joined by ';'.
    /// </summary>
    public static List<PrizeCountData> PrizeCountList()
    {
        var list = new List<PrizeCountData>();
        foreach (string entry in PlayerPrefs.GetString("PrizeCountList", string.Empty).Split(';'))
        {
            string[] v = entry.Split(',');
            if (v.Length != 4)
            {
                continue;
            }
            list.Add(new PrizeCountData { seriesNo = int.Parse(v[0]), kind = int.Parse(v[1]), id = int.Parse(v[2]), count = int.Parse(v[3]) });
        }
        return list;
    }

    public static void PrizeListToString(List<PrizeCountData> list)
    {
        var entries = new List<string>();
        foreach (PrizeCountData d in list)
        {
            entries.Add(d.seriesNo + "," + d.kind + "," + d.id + "," + d.count);
        }
        PlayerPrefs.SetString("PrizeCountList", string.Join(";", entries));
    }
}
