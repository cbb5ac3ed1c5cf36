// Stand-in for NGUI's Localization: key/language table read from Resources/Localization (CSV).
using System.Collections.Generic;
using UnityEngine;

public static class Localization {
	static string[] mLanguages;
	static Dictionary<string, string[]> mDictionary;

	static void Load() {
		if (mDictionary != null) return;
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		mDictionary = new Dictionary<string, string[]>();
		string[] lines = asset.text.Replace("\r", "").Split('\n');
		string[] header = lines[0].Split(',');
		mLanguages = new string[header.Length - 1];
		System.Array.Copy(header, 1, mLanguages, 0, mLanguages.Length);
		for (int i = 1; i < lines.Length; i++) {
			if (lines[i].Length == 0) continue;
			// This splits on every comma, whereas NGUI's CSV reader keeps a quoted cell that
			// contains commas whole.
			string[] cells = lines[i].Split(',');
			string[] values = new string[mLanguages.Length];
			for (int j = 0; j < values.Length; j++) values[j] = j + 1 < cells.Length ? cells[j + 1] : "";
			mDictionary[cells[0]] = values;
		}
	}

	public static string[] knownLanguages {
		get { Load(); return mLanguages; }
	}

	public static string language {
		get {
			Load();
			string lan = PlayerPrefs.GetString("Language", mLanguages[0]);
			return System.Array.IndexOf(mLanguages, lan) < 0 ? mLanguages[0] : lan;
		}
		set {
			Load();
			if (System.Array.IndexOf(mLanguages, value) >= 0) PlayerPrefs.SetString("Language", value);
		}
	}

	public static bool Exists(string key) {
		Load();
		return mDictionary.ContainsKey(key);
	}

	public static string Get(string key) {
		Load();
		string[] values;
		if (!mDictionary.TryGetValue(key, out values)) return key;
		string val = values[System.Array.IndexOf(mLanguages, language)];
		return string.IsNullOrEmpty(val) ? values[0] : val;
	}
}
