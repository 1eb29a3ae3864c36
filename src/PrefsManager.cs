using System;
using UnityEngine;

/// <summary>
/// Saved settings and counters, kept in PlayerPrefs. Defaults apply until a value is saved.
/// </summary>
public class PrefsManager
{
    private static PrefsManager instance = null;

    public static PrefsManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PrefsManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Days are saved as a local-date string of year, month and day, e.g. "20261214".
    /// </summary>
    private string TodayString()
    {
        return DateTime.Now.ToString("yyyyMMdd");
    }

    //--------------------------- 今日のマスコット ---------------------------------

    public void saveMascotTodaysItems(int[] ids)
    {
        PlayerPrefs.SetString("MascotTodaysItems", string.Join(",", ids));
    }

    /// <summary>
    /// An empty array until ids are saved.
    /// </summary>
    public string[] MascotTodaysItems()
    {
        string saved = PlayerPrefs.GetString("MascotTodaysItems", string.Empty);
        return saved.Length == 0 ? new string[0] : saved.Split(',');
    }

    //--------------------------- 起動日 ---------------------------------

    public void SaveFirstRunDay()
    {
        PlayerPrefs.SetString("FirstRunDay", TodayString());
    }

    /// <summary>
    /// True on the first run of a new day: the day is saved and the run-day count goes up by one.
    /// </summary>
    public bool updateRunDay()
    {
        string today = TodayString();
        if (PlayerPrefs.GetString("RunDay", string.Empty) == today)
        {
            return false;
        }
        PlayerPrefs.SetString("RunDay", today);
        PlayerPrefs.SetInt("RunDayCount", RunDayCount() + 1);
        return true;
    }

    public int RunDayCount()
    {
        return PlayerPrefs.GetInt("RunDayCount", 0);
    }

    //--------------------------- 言語 ---------------------------------

    /// <summary>
    /// True means Japanese, which holds until another language is saved.
    /// </summary>
    public bool Localize()
    {
        return PlayerPrefs.GetInt("Localize", 1) == 1;
    }

    public void saveLocalize(bool blJapanese)
    {
        PlayerPrefs.SetInt("Localize", blJapanese ? 1 : 0);
    }

    public bool LocalizeChecked()
    {
        return PlayerPrefs.GetInt("LocalizeChecked", 0) == 1;
    }

    public void saveLocalizeChecked()
    {
        PlayerPrefs.SetInt("LocalizeChecked", 1);
    }

    //--------------------------- エネルギー ---------------------------------

    /// <summary>
    /// The defaults are the energy meter's own starting values, 30 and 15.
    /// </summary>
    public int EnergyMaxPoint()
    {
        return PlayerPrefs.GetInt("EnergyMaxPoint", 30);
    }

    public int EnergyPoint()
    {
        return PlayerPrefs.GetInt("EnergyPoint", 15);
    }

    public void saveEnergyPoint(int point)
    {
        PlayerPrefs.SetInt("EnergyPoint", point);
    }

    /// <summary>
    /// DateTime ticks of the last recovery; 0 when none is saved.
    /// </summary>
    public long LastRecoveryTime()
    {
        return long.Parse(PlayerPrefs.GetString("LastRecoveryTime", "0"));
    }

    public void saveLastRecoveryTime(long ticks)
    {
        PlayerPrefs.SetString("LastRecoveryTime", ticks.ToString());
    }

    //--------------------------- カウンタ ---------------------------------

    public long CoinCount()
    {
        return long.Parse(PlayerPrefs.GetString("CoinCount", "0"));
    }

    public void saveCoinCount(long coin)
    {
        PlayerPrefs.SetString("CoinCount", coin.ToString());
    }

    public int DoubleCount()
    {
        return PlayerPrefs.GetInt("DoubleCount", 0);
    }

    public void saveDoubleCount(int count)
    {
        PlayerPrefs.SetInt("DoubleCount", count);
    }

    public int PlayCount()
    {
        return PlayerPrefs.GetInt("PlayCount", 0);
    }

    public void savePlayCount(int count)
    {
        PlayerPrefs.SetInt("PlayCount", count);
    }

    public int MachinePrizeCount(int kind)
    {
        return PlayerPrefs.GetInt("MachinePrizeCount" + kind, 0);
    }

    public void saveMachinePrizeCount(int kind, int count)
    {
        PlayerPrefs.SetInt("MachinePrizeCount" + kind, count);
    }

    //--------------------------- 設定 ---------------------------------

    /// <summary>
    /// 1 means on; any other value means off.
    /// </summary>
    public int GameCenterOnOff()
    {
        return PlayerPrefs.GetInt("GameCenterOnOff", 0);
    }

    public void saveGameCenterOnOff(int onoff)
    {
        PlayerPrefs.SetInt("GameCenterOnOff", onoff);
    }

    public bool GameCenterChecked()
    {
        return PlayerPrefs.GetInt("GameCenterChecked", 0) == 1;
    }

    public void saveGameCenterChecked()
    {
        PlayerPrefs.SetInt("GameCenterChecked", 1);
    }

    /// <summary>
    /// BGM level from 0 to 1.
    /// </summary>
    public float SoundBgm()
    {
        return PlayerPrefs.GetFloat("SoundBgm", 0.5f);
    }

    public void saveSoundBgm(float value)
    {
        PlayerPrefs.SetFloat("SoundBgm", Mathf.Clamp01(value));
    }

    public string GameVersion()
    {
        return PlayerPrefs.GetString("GameVersion", string.Empty);
    }

    public void saveGameVersion(string version)
    {
        PlayerPrefs.SetString("GameVersion", version);
    }
}
