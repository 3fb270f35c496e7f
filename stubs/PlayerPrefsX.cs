// Stand-in for PlayerPrefsX: bools and arrays saved over PlayerPrefs. A bool is an int 1 or 0 (a
// missing one is false); an array is its values joined by commas (a missing one is empty).
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool(string name) { return PlayerPrefs.GetInt(name) == 1; }

	public static void SetBool(string name, bool value) { PlayerPrefs.SetInt(name, value ? 1 : 0); }

	public static int[] GetIntArray(string key)
	{
		string saved = PlayerPrefs.GetString(key);
		return saved.Length == 0 ? new int[0] : Array.ConvertAll(saved.Split(','), int.Parse);
	}

	public static void SetIntArray(string key, int[] intArray) { PlayerPrefs.SetString(key, string.Join(",", intArray)); }

	public static bool[] GetBoolArray(string key) { return Array.ConvertAll(GetIntArray(key), i => i == 1); }

	public static void SetBoolArray(string key, bool[] boolArray) { SetIntArray(key, Array.ConvertAll(boolArray, b => b ? 1 : 0)); }
}
