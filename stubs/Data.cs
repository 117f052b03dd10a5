/*
 * Stand-in for the Unity engine (UnityEngine): resources, PlayerPrefs, the application's data
 * folder and language, and the log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class Sprite : Object { }

	/* Reads src/Resources, copied beside the build: <name>.txt as a TextAsset, <name>.png as a Sprite. */
	public static class Resources
	{
		static string PathOf(string name, string extension) => Path.Combine(AppContext.BaseDirectory, "Resources", name + extension);

		/// <summary>
		/// The untyped Load gives only a TextAsset here, while Unity's Resources.Load(string)
		/// returns an asset of any type found at that path.
		/// </summary>
		public static Object Load(string name) => Load<TextAsset>(name);

		public static T Load<T>(string name) where T : Object
		{
			if (typeof(T) == typeof(Sprite))
				return File.Exists(PathOf(name, ".png")) ? (T)(Object)new Sprite { name = name } : null;
			string file = PathOf(name, ".txt");
			return File.Exists(file) ? (T)(Object)new TextAsset { name = name, text = File.ReadAllText(file) } : null;
		}
	}

	public enum SystemLanguage { English, Japanese, Korean }

	public static class Application
	{
		/* UNITY_PERSISTENT_DATA_PATH points it elsewhere. */
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				// Read from the LANG variable and limited to three languages, where Unity reports
				// the device's language from a much larger set.
				return lang.StartsWith("ko") ? SystemLanguage.Korean : lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}
	}

	/* Kept in PlayerPrefs.txt in persistentDataPath: a line per key, "key<TAB>i|s<TAB>value". */
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;
		static bool dirty;

		static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != File)
				{
					loadedFrom = File;
					values = System.IO.File.Exists(File)
						? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static int GetInt(string key) => Values.TryGetValue(key, out string v) && v.StartsWith("i\t") ? int.Parse(v.Substring(2)) : 0;
		public static string GetString(string key) => Values.TryGetValue(key, out string v) && v.StartsWith("s\t") ? v.Substring(2) : "";

		public static void SetInt(string key, int value)
		{
			Values[key] = "i\t" + value;
			dirty = true;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = "s\t" + value;
			dirty = true;
		}

		public static void Save()
		{
			if (dirty)
				System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "\t" + p.Value));
			dirty = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Out.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}
}
