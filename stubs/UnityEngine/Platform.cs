// Stand-in for the Unity engine (not Unity's code): time, input and GUI buttons set by a host,
// saved values, resources, logging, the application and device calls, and the Android bridge as
// the ad plug-in's plain stand-in that prints each call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1f;

		internal static void Reset() { time = deltaTime = 0; timeScale = 1f; }
		internal static void Advance(float seconds)
		{
			deltaTime = seconds * timeScale;
			time += deltaTime;
		}
	}

	public enum KeyCode { None = 0, Escape = 27, Home = 278 }

	public static class Input
	{
		internal static Vector3 s_MousePosition, s_Acceleration;
		internal static bool s_MouseDown, s_MouseUp;
		internal static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return s_MousePosition; } }
		public static Vector3 acceleration { get { return s_Acceleration; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_MouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_MouseUp; }
		public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key); }

		internal static void EndFrame() { s_MouseDown = s_MouseUp = false; s_Keys.Clear(); }
		internal static void Reset() { EndFrame(); s_MousePosition = s_Acceleration = Vector3.zero; }
	}

	public sealed class GUILayoutOption { }

	public static class GUILayout
	{
		internal static string s_Click;
		internal static readonly HashSet<string> s_Printed = new HashSet<string>();

		/// <summary>True once for the label the host clicks.</summary>
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			if (s_Click != text) return false;
			s_Click = null;
			return true;
		}
		/// <summary>Prints a label the first time it is drawn.</summary>
		public static void Label(string text, params GUILayoutOption[] options)
		{
			if (s_Printed.Add(text)) Engine.Print("[gui] " + text);
		}
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}

	/// <summary>Saved values in memory, written to a file only when the host names one.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> s_Values = new Dictionary<string, string>();
		static string s_File;

		internal static void Reset() { s_Values.Clear(); s_File = null; }

		/// <summary>Reads the saved values from a file of "key TAB value" lines, then keeps it written.</summary>
		internal static void Open(string path)
		{
			s_File = path;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length == 2) s_Values[Uri.UnescapeDataString(p[0])] = Uri.UnescapeDataString(p[1]);
			}
		}

		public static void Save()
		{
			if (s_File == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in s_Values)
			{
				sb.Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(Uri.EscapeDataString(kv.Value)).Append('\n');
			}
			File.WriteAllText(s_File, sb.ToString());
		}

		public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
		public static void SetString(string key, string value) { s_Values[key] = value; Save(); }
		public static string GetString(string key) { string v; return s_Values.TryGetValue(key, out v) ? v : ""; }
	}

	public class TextAsset : Object
	{
		string m_Text = "";
		public TextAsset() { }
		public TextAsset(string text) { m_Text = text; }
		public string text { get { return m_Text; } }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		/// <summary>A registered asset by its path, else Resources/&lt;path&gt;.xml or .txt as a TextAsset, else null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o = Engine.Resource(path);
			if (o == null)
			{
				foreach (string ext in new[] { ".xml", ".txt" })
				{
					string file = Path.Combine(Engine.ResourcesRoot, "Resources", path + ext);
					if (File.Exists(file)) { o = new TextAsset(File.ReadAllText(file)); o.name = Path.GetFileName(path); break; }
				}
			}
			return o != null && systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Engine.Print("[warning] " + message); }
		public static void LogError(object message) { Engine.Print("[error] " + message); }
	}

	public static class Application
	{
		public static void Quit()
		{
			Engine.Print("[app] quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Print("[device] vibrate"); }
	}

	/// <summary>The ad plug-in's plain stand-in: each static call is printed; nothing else happens.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string m_Name;
		public AndroidJavaObject(string name) { m_Name = name; }
		public void Dispose() { }
		public override string ToString() { return m_Name; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public void CallStatic(string methodName, params object[] args)
		{
			Engine.Print("[ads] " + m_Name + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
		public T GetStatic<T>(string fieldName)
		{
			return (T)Activator.CreateInstance(typeof(T), fieldName);
		}
	}
}
