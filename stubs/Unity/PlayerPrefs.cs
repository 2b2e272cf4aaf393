// Stand-in for the Unity engine (UnityEngine): saved key/value settings.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Settings kept in PlayerPrefs.json in Application.persistentDataPath, read on first use (again after the
	/// path changes or Engine.Reset) and written on each change. Values are stored as "i:5", "f:2.5", "s:text".
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> data;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Data
		{
			get
			{
				if (data == null || loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					data = File.Exists(loadedFrom) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom)) : new Dictionary<string, string>();
				}
				return data;
			}
		}

		internal static void Unload()
		{
			data = null;
		}

		static string Get(string key, char kind)
		{
			return Data.TryGetValue(key, out string v) && v[0] == kind ? v.Substring(2) : null;
		}

		static void Set(string key, char kind, string value)
		{
			Data[key] = kind + ":" + value;
			Save();
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v = Get(key, 'i');
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }

		static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}
	}
}
