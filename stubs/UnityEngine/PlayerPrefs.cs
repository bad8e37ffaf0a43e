// Stand-in for the Unity engine's PlayerPrefs: kept in PlayerPrefs.json under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store s_Store;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		internal static void Unload() { s_Store = null; }

		static Store Data
		{
			get
			{
				if (s_Store != null) return s_Store;
				s_Store = new Store();
				try
				{
					if (File.Exists(FilePath)) s_Store = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) ?? new Store();
				}
				catch (JsonException e)
				{
					Debug.LogError("PlayerPrefs: unreadable file " + FilePath + ": " + e.Message);
					s_Store = new Store();
				}
				return s_Store;
			}
		}

		static void Write()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}

		static void Remove(string key)
		{
			Data.Ints.Remove(key);
			Data.Floats.Remove(key);
			Data.Strings.Remove(key);
		}

		/// <summary>
		/// Each Set, DeleteKey and DeleteAll writes the file at once here, whereas Unity keeps
		/// changes in memory and writes them to disk on Save or when the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Remove(key); Data.Ints[key] = value; Write(); }
		public static void SetFloat(string key, float value) { Remove(key); Data.Floats[key] = value; Write(); }
		public static void SetString(string key, string value) { Remove(key); Data.Strings[key] = value ?? ""; Write(); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return Data.Ints.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			float v;
			return Data.Floats.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Data.Strings.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Data.Ints.ContainsKey(key) || Data.Floats.ContainsKey(key) || Data.Strings.ContainsKey(key);
		}

		public static void DeleteKey(string key) { Remove(key); Write(); }

		public static void DeleteAll()
		{
			s_Store = new Store();
			Write();
		}

		public static void Save() { Write(); }
	}
}
