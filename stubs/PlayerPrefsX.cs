// Replaces the PlayerPrefsX helper: an array is kept in PlayerPrefs as one JSON string.
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetStringArray(string key, string[] stringArray) => PlayerPrefs.SetString(key, MiniJSON.Json.Serialize(stringArray));
}
