using UnityEngine;

public static class PlayerPrefsExtend
{
    public static void SetIntArray(string key, int[] intArray)
    {
        // Saved as one comma-separated string under key.
        PlayerPrefs.SetString(key, string.Join(",", intArray));
    }
}
