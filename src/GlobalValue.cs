using UnityEngine;

/// <summary>
/// Values shared by every scene. Owned items are kept in PlayerPrefs so purchases last; the SDK
/// flags are set by Service's callbacks.
/// </summary>
public static class GlobalValue
{
    public static int[] TheRecordNumber = new int[2];

    public static int VideoAppear;
    public static int CommentAppear;
    public static bool GetNoTest;
    public static int GetNoTest_BL;
    public static int GetShowAdsLevel;

    public static int Item1
    {
        get { return PlayerPrefs.GetInt("Item1", 0); }
        set { PlayerPrefs.SetInt("Item1", value); }
    }

    public static int Item2
    {
        get { return PlayerPrefs.GetInt("Item2", 0); }
        set { PlayerPrefs.SetInt("Item2", value); }
    }

    public static int Item3
    {
        get { return PlayerPrefs.GetInt("Item3", 0); }
        set { PlayerPrefs.SetInt("Item3", value); }
    }

    public static int Item4
    {
        get { return PlayerPrefs.GetInt("Item4", 0); }
        set { PlayerPrefs.SetInt("Item4", value); }
    }

    public static string ReadLastChoujiangTime()
    {
        // Time of the last lucky draw, empty before the first one.
        return PlayerPrefs.GetString("LastChoujiangTime", string.Empty);
    }
}
