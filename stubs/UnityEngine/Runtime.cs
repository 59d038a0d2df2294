// Stand-in of the Unity 4 engine: time, input, resources, player preferences, application, log, the Android bridge.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float time;
		internal static float unscaledTime;
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>One pointer, seen as mouse button 0 and as touch 0, as on a phone; Escape is the phone's back key.</summary>
	public static class Input
	{
		internal static Vector3 pointer;
		internal static bool held, pressed, released, moved, backKey;

		public static Vector3 mousePosition { get { return pointer; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && released; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && backKey; }
		public static int touchCount { get { return held || released ? 1 : 0; } }

		public static Touch GetTouch(int index)
		{
			Touch t = new Touch();
			t.position = pointer;
			t.phase = pressed ? TouchPhase.Began : released ? TouchPhase.Ended : moved ? TouchPhase.Moved : TouchPhase.Stationary;
			return t;
		}
	}

	/// <summary>Loads from the Resources folder beside the program, without extension and without regard to case.</summary>
	public static class Resources
	{
		static Dictionary<string, List<string>> files;
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		static string Find(string path, params string[] extensions)
		{
			if (files == null)
			{
				files = new Dictionary<string, List<string>>();
				if (Directory.Exists(root))
				{
					foreach (string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
					{
						string rel = Path.GetRelativePath(root, f).Replace('\\', '/');
						string key = Path.ChangeExtension(rel, null).ToLowerInvariant();
						if (!files.ContainsKey(key)) files[key] = new List<string>();
						files[key].Add(f);
					}
				}
			}
			List<string> found;
			if (!files.TryGetValue(path.ToLowerInvariant(), out found)) return null;
			foreach (string f in found)
			{
				if (Array.IndexOf(extensions, Path.GetExtension(f).ToLowerInvariant()) >= 0) return f;
			}
			return null;
		}

		public static T Load<T>(string path) where T : Object
		{
			string key = typeof(T).Name + ":" + path.ToLowerInvariant();
			Object result;
			if (loaded.TryGetValue(key, out result)) return (T)result;
			result = LoadFile(typeof(T), path);
			if (result != null) loaded[key] = result;
			return (T)result;
		}

		static Object LoadFile(Type type, string path)
		{
			string name = Path.GetFileName(path);
			if (type == typeof(TextAsset))
			{
				string f = Find(path, ".txt", ".json", ".bytes");
				return f == null ? null : new TextAsset { name = name, content = File.ReadAllText(f) };
			}
			if (type == typeof(Sprite))
			{
				string f = Find(path, ".png");
				if (f == null) return null;
				byte[] png = File.ReadAllBytes(f);
				return new Sprite { name = name, size = new Vector2(BigEndian(png, 16) / 100f, BigEndian(png, 20) / 100f) };
			}
			if (type == typeof(AudioClip))
			{
				string f = Find(path, ".wav");
				if (f == null) return null;
				byte[] wav = File.ReadAllBytes(f);
				int byteRate = BitConverter.ToInt32(wav, 28);
				return new AudioClip { name = name, length = (wav.Length - 44) / (float)byteRate };
			}
			if (type == typeof(GameObject))
			{
				string f = Find(path, ".layout");
				return f == null ? null : Layout.Read(File.ReadAllText(f), false);
			}
			return null;
		}

		static int BigEndian(byte[] b, int at)
		{
			return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
		}
	}

	/// <summary>Kept in one file, whose path the environment variable BALLWORLDS_PREFS gives.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath()
		{
			string path = Environment.GetEnvironmentVariable("BALLWORLDS_PREFS");
			return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json") : path;
		}

		static Dictionary<string, string> Values()
		{
			if (values == null)
			{
				string path = FilePath();
				values = File.Exists(path)
					? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
					: new Dictionary<string, string>();
			}
			return values;
		}

		/// <summary>Forgets what is in memory, as a new start of the program does.</summary>
		internal static void Forget() { values = null; }

		public static bool HasKey(string key) { return Values().ContainsKey(key); }
		public static void SetInt(string key, int value) { Values()[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values()[key] = value; }

		public static int GetInt(string key)
		{
			string v;
			int result;
			return Values().TryGetValue(key, out v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
		}

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Values().TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void Save()
		{
			File.WriteAllText(FilePath(), JsonSerializer.Serialize(Values()));
		}
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}

	public static class Application
	{
		public static bool isPlaying = true;

		/// <summary>The process's culture (LANG), as the phone's language.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentUICulture;
				while (!c.IsNeutralCulture && !c.Equals(CultureInfo.InvariantCulture)) c = c.Parent;
				SystemLanguage result;
				return Enum.TryParse(c.EnglishName, out result) ? result : SystemLanguage.Unknown;
			}
		}

		public static void OpenURL(string url)
		{
			// Only prints the address to the console; Unity hands it to the system to open.
			Console.WriteLine("Open URL: " + url);
		}

		public static void Quit()
		{
			// Only sets a flag instead of ending the player as Unity does.
			Player.quitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		/// <summary>
		/// The context object is ignored; Unity uses it to point at that object in the editor.
		/// </summary>
		public static void LogError(object message, Object context) { LogError(message); }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
		public UnityException(string message, Exception innerException) : base(message, innerException) { }
	}

	/// <summary>The bridge to the old Android app: its activity and its shared preferences, an in-memory map.</summary>
	public class AndroidJavaObject
	{
		/// <summary>Shared preferences by file name, then key; empty until filled.</summary>
		public static readonly Dictionary<string, Dictionary<string, string>> sharedPreferences = new Dictionary<string, Dictionary<string, string>>();

		readonly string prefsName;

		internal AndroidJavaObject(string prefsName) { this.prefsName = prefsName; }

		/// <summary>
		/// Only getSharedPreferences and getString are answered, getString from the in-memory map
		/// with args[1] as its default; any other method throws a plain Exception, where Unity
		/// calls the named Java method.
		/// </summary>
		public T Call<T>(string methodName, params object[] args)
		{
			object result;
			if (methodName == "getSharedPreferences") result = new AndroidJavaObject((string)args[0]);
			else if (methodName == "getString" && prefsName != null)
			{
				Dictionary<string, string> prefs;
				string value;
				result = sharedPreferences.TryGetValue(prefsName, out prefs) && prefs.TryGetValue((string)args[0], out value) ? value : args[1];
			}
			else throw new Exception("java.lang.NoSuchMethodError: " + methodName);
			return (T)result;
		}

		public T GetStatic<T>(string fieldName)
		{
			// Only currentActivity is known and it gives the same kind of empty object each time;
			// Unity reads any static Java field.
			if (fieldName != "currentActivity") throw new Exception("java.lang.NoSuchFieldError: " + fieldName);
			return (T)(object)new AndroidJavaObject(null);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		/// <summary>
		/// The class name is ignored, so every class acts alike; Unity binds to the named Java
		/// class.
		/// </summary>
		public AndroidJavaClass(string className) : base(null) { }
	}
}
