// Replacement for NGUI's Localization: reads the table Resources/Localization.csv (a header
// "KEY,<language>,…" then one row a key) and returns a key's text in the chosen language, or the
// key itself for an entry it lacks.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
	static string[] languages;
	static Dictionary<string, string[]> entries;
	static string current;

	static void Load ()
	{
		if (entries != null) return;
		entries = new Dictionary<string, string[]> ();
		languages = new string[0];
		TextAsset table = Resources.Load ("Localization", typeof (TextAsset)) as TextAsset;
		if (table == null) return;
		string[] lines = table.text.Replace ("\r", "").Split ('\n');
		for (int i = 0; i < lines.Length; i++) {
			if (lines[i].Length == 0) continue;
			List<string> cells = Split (lines[i]);
			if (i == 0) { cells.RemoveAt (0); languages = cells.ToArray (); }
			else entries[cells[0]] = cells.GetRange (1, cells.Count - 1).ToArray ();
		}
	}

	/// <summary>One CSV row; cells may be quoted, with "" for a quote inside.</summary>
	static List<string> Split (string line)
	{
		List<string> cells = new List<string> ();
		System.Text.StringBuilder cell = new System.Text.StringBuilder ();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++) {
			char c = line[i];
			if (quoted) {
				if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { cell.Append ('"'); i++; }
				else if (c == '"') quoted = false;
				else cell.Append (c);
			} else if (c == '"') quoted = true;
			else if (c == ',') { cells.Add (cell.ToString ()); cell.Length = 0; }
			else cell.Append (c);
		}
		cells.Add (cell.ToString ());
		return cells;
	}

	public static string[] knownLanguages { get { Load (); return languages; } }

	/// <summary>The chosen language, kept in PlayerPrefs as NGUI does; the table's first language until one is chosen.</summary>
	public static string language {
		get {
			Load ();
			if (current == null) current = PlayerPrefs.GetString ("Language", languages.Length > 0 ? languages[0] : "English");
			return current;
		}
		set {
			Load ();
			current = value;
			PlayerPrefs.SetString ("Language", value);
		}
	}

	public static string Get (string key)
	{
		Load ();
		string[] values;
		int column = System.Array.IndexOf (languages, language);
		if (entries.TryGetValue (key, out values) && column >= 0 && column < values.Length && values[column].Length > 0) return values[column];
		return key;
	}

	/// <summary>Forgets the loaded table and the chosen language, as a restart does.</summary>
	public static void Reset () { entries = null; current = null; }
}
