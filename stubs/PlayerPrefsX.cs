// Stand-in for PlayerPrefsX, a community helper script that is not part of this project: the four
// calls that src/ makes, written from those calls. Bools are kept in PlayerPrefs, a bool as the
// int 1 or 0 and a bool array as a string of '1' and '0'.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX {

	public static bool GetBool(string name, bool defaultValue) {
		return PlayerPrefs.HasKey(name) ? PlayerPrefs.GetInt(name) == 1 : defaultValue;
	}

	public static void SetBool(string name, bool value) {
		PlayerPrefs.SetInt(name, value ? 1 : 0);
	}

	/// <summary>
	/// Always size long: what is saved first, then defaultValue.
	/// </summary>
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) {
		string saved = PlayerPrefs.GetString(key, "");
		bool[] values = new bool[defaultSize];
		for (int i = 0; i < defaultSize; i++)
			values[i] = i < saved.Length ? saved[i] == '1' : defaultValue;
		return values;
	}

	public static void SetBoolArray(string key, bool[] boolArray) {
		PlayerPrefs.SetString(key, new string(boolArray.Select(b => b ? '1' : '0').ToArray()));
	}
}
