// Stand-in for the PlayerPrefsX array helper: int and bool arrays are stored in PlayerPrefs as comma-separated
// text; a missing key gives defaultSize entries of defaultValue.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX {
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize) =>
		PlayerPrefs.HasKey(key)
			? PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray()
			: Enumerable.Repeat(defaultValue, defaultSize).ToArray();

	public static void SetIntArray(string key, int[] values) => PlayerPrefs.SetString(key, string.Join(",", values));

	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) =>
		GetIntArray(key, defaultValue ? 1 : 0, defaultSize).Select(i => i != 0).ToArray();

	public static void SetBoolArray(string key, bool[] values) => SetIntArray(key, values.Select(b => b ? 1 : 0).ToArray());
}
