// Stand-in for the PlayerPrefsX helper the game scripts call (not its code): each array is kept as
// one PlayerPrefs string under the same key, so PlayerPrefs.HasKey sees it.
using System;
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX
{
	static bool Set<T>(string key, T[] values)
	{
		string[] parts = new string[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			parts[i] = Uri.EscapeDataString(Convert.ToString(values[i], CultureInfo.InvariantCulture));
		}
		PlayerPrefs.SetString(key, string.Join(",", parts));
		return true;
	}

	static T[] Get<T>(string key)
	{
		string stored = PlayerPrefs.GetString(key);
		if (string.IsNullOrEmpty(stored)) return new T[0];
		string[] parts = stored.Split(',');
		T[] values = new T[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			values[i] = (T)Convert.ChangeType(Uri.UnescapeDataString(parts[i]), typeof(T), CultureInfo.InvariantCulture);
		}
		return values;
	}

	public static bool SetIntArray(string key, int[] intArray) { return Set(key, intArray); }
	public static int[] GetIntArray(string key) { return Get<int>(key); }
	public static bool SetFloatArray(string key, float[] floatArray) { return Set(key, floatArray); }
	public static float[] GetFloatArray(string key) { return Get<float>(key); }
	public static bool SetBoolArray(string key, bool[] boolArray) { return Set(key, boolArray); }
	public static bool[] GetBoolArray(string key) { return Get<bool>(key); }
	public static bool SetStringArray(string key, string[] stringArray) { return Set(key, stringArray); }
}
