// Stand-in for the Unity engine, written for headless runs: PlayerPrefs in PlayerPrefs.txt.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// Saved integers, one "key=value" a line in the working directory; read on first use.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> s_values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (s_values == null)
				{
					s_values = new Dictionary<string, int>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName))
						{
							int i = line.LastIndexOf('=');
							if (i > 0 && int.TryParse(line.Substring(i + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v))
								s_values[line.Substring(0, i)] = v;
						}
				}
				return s_values;
			}
		}

		public static int GetInt(string key) => GetInt(key, 0);

		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;

		public static bool HasKey(string key) => Values.ContainsKey(key);

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(FileName, s_values.Select(kv => kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture)));
		}

		// Forgets everything; the next use reads the (deleted) file again.
		internal static void Clear()
		{
			s_values = null;
			File.Delete(FileName);
		}
	}
}
