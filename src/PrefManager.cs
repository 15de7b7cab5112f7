using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Saved progress and settings, one PlayerPrefs key per level or pack.
/// </summary>
public class PrefManager
{
    public static string getSlidePosDataByLevel(int level)
    {
        return PlayerPrefs.GetString("SlidePosData" + level, string.Empty);
    }
    public static void saveSlidePosData(int level, string data)
    {
        saveString("SlidePosData" + level, data);
    }
    public static string getRotatePolygonDataByLevel(int level)
    {
        return PlayerPrefs.GetString("RotatePolygonData" + level, string.Empty);
    }
    public static void saveRotatePolygonData(int level, string data)
    {
        saveString("RotatePolygonData" + level, data);
    }
    /// <summary>
    /// The active objects with the tag, ordered by name, so saving and restoring meet the same order.
    /// </summary>
    public static GameObject[] FindObjectsWithMyTag(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).OrderBy(o => o.name, StringComparer.Ordinal).ToArray();
    }
    public static void setBoughtNoAd()
    {
        saveInt("BoughtNoAd", 1);
    }
    public static void setIsAccept(bool isAccept)
    {
        saveInt("IsAccept", isAccept ? 1 : 0);
    }
    /// <summary>
    /// The first pack is unlocked until a state is saved for it.
    /// </summary>
    public static bool getUnlockPackState(int pack)
    {
        return PlayerPrefs.GetInt("UnlockPack" + pack, pack == 0 ? 1 : 0) == 1;
    }
    public static int getUnlockNeedStarByPack(int pack)
    {
        return pack * 30;
    }
    static void saveString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
    static void saveInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }
}
