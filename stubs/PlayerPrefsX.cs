// Replacement of the third-party array-prefs script (not its code): a bool array kept in PlayerPrefs
// as a string of 0s and 1s.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    /// <summary>The saved array, or an empty one when nothing is saved under the key.</summary>
    public static bool[] GetBoolArray(string key) => PlayerPrefs.GetString(key).Select(c => c == '1').ToArray();

    public static void SetBoolArray(string key, bool[] values) =>
        PlayerPrefs.SetString(key, new string(values.Select(v => v ? '1' : '0').ToArray()));
}
