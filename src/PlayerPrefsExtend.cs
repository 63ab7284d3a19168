using UnityEngine;
using System;

/// <summary>
/// An int array kept in PlayerPrefs under one key, its entries joined by '|'.
/// </summary>
public class PlayerPrefsExtend
{
    /// <summary>
    /// The stored array; a key never set gives size entries of defaultValue.
    /// </summary>
    public static int[] GetIntArray(string key, int defaultValue, int size)
    {
        string[] stored = PlayerPrefs.GetString(key).Split('|');
        int[] values = new int[size];
        for (int i = 0; i < size; i++)
        {
            values[i] = PlayerPrefs.HasKey(key) && i < stored.Length ? int.Parse(stored[i]) : defaultValue;
        }
        return values;
    }

    public static void SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join("|", values));
    }
}
