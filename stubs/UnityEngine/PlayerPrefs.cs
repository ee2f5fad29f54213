/*
 * Stand-in for Unity's PlayerPrefs (not Unity's code): key/value pairs kept in the file
 * PlayerPrefs.txt under Application.persistentDataPath, written at each change, so they last from
 * one run of the program to the next.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string loadedFrom;
		static Dictionary<string, string> values = new Dictionary<string, string>();

		static Dictionary<string, string> Values()
		{
			string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (file != loadedFrom)
			{
				loadedFrom = file;
				values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
			}
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			File.WriteAllLines(loadedFrom, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static string GetString(string key) { string v; return Values().TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { int v; return int.TryParse(GetString(key), out v) ? v : 0; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
	}
}
