// Stand-in for Unity's PlayerPrefs (the engine cannot run here): kept in PlayerPrefs.txt in the
// working folder, one "key=value" a line, read and written on each call so a restart keeps them.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			var prefs = Load();
			return prefs.ContainsKey(key) ? prefs[key] : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			var prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(FileName, prefs.Select(pref => pref.Key + "=" + pref.Value));
		}

		static Dictionary<string, int> Load()
		{
			var prefs = new Dictionary<string, int>();
			if(File.Exists(FileName))
			{
				foreach(string line in File.ReadAllLines(FileName))
				{
					string[] pair = line.Split('=');
					prefs[pair[0]] = int.Parse(pair[1]);
				}
			}
			return prefs;
		}
	}
}
