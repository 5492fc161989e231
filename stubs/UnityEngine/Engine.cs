// Stand-in for the Unity engine (not Unity's code): the player loop that a host drives — scene
// loading, life cycle calls, frames, coroutines, messages, Instantiate's cloning and destruction.
// It draws nothing; everything it would show goes to Output as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Object> s_Resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, MethodInfo[]> s_Methods = new Dictionary<string, MethodInfo[]>();
		static int s_Suspended;

		/// <summary>Where the engine writes what a player would see or hear.</summary>
		public static TextWriter Output = Console.Out;
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;
		/// <summary>Folder holding Resources/ text files: the assemblies' folder.</summary>
		internal static readonly string ResourcesRoot = AppContext.BaseDirectory;

		public static void Print(string line) { Output.WriteLine(line); }

		/// <summary>Forgets every object, time, input, saved value and setting, as a fresh start.</summary>
		public static void Reset()
		{
			s_Objects.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_Destroys.Clear();
			s_Resources.Clear();
			s_Suspended = 0;
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			PlayerPrefs.Reset();
			GUILayout.s_Click = null;
			GUILayout.s_Printed.Clear();
		}

		/// <summary>While a scene is being built no life cycle call runs; EndScene runs all Awake/OnEnable.</summary>
		public static void BeginScene() { s_Suspended++; }
		public static void EndScene()
		{
			s_Suspended--;
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.transform.parent == null) Refresh(go);
			}
		}

		/// <summary>Marks a template object: it never runs and only serves Instantiate and Resources.Load.</summary>
		public static void MarkAsset(GameObject go) { go.m_IsAsset = true; }
		public static void RegisterResource(string path, Object asset) { s_Resources[path] = asset; }
		public static void UsePrefsFile(string path) { PlayerPrefs.Open(path); }
		public static void ClickGui(string label) { GUILayout.s_Click = label; }
		public static void SetAcceleration(Vector3 acceleration) { Input.s_Acceleration = acceleration; }
		public static void PressKey(KeyCode key) { Input.s_Keys.Add(key); }
		public static void SetMouse(Vector3 position, bool down, bool up)
		{
			Input.s_MousePosition = position;
			Input.s_MouseDown = down;
			Input.s_MouseUp = up;
		}

		/// <summary>Calls a method by name, 0 or 1 parameter, on every behaviour of every running object.</summary>
		public static void SendToAll(string methodName, object value)
		{
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b.m_Live) Call(b, methodName, value);
			}
		}

		internal static bool IsRunning(GameObject go)
		{
			return !go.m_Destroyed && !go.transform.root.gameObject.m_IsAsset && go.activeInHierarchy;
		}

		internal static void Register(GameObject go) { s_Objects.Add(go); }
		internal static List<GameObject> Objects() { return s_Objects; }

		internal static Object Resource(string path) { Object o; return s_Resources.TryGetValue(path, out o) ? o : null; }

		/// <summary>Brings the life cycle of go and everything under it up to date with its active state.</summary>
		internal static void Refresh(GameObject go)
		{
			if (s_Suspended > 0 || go == null) return;
			foreach (Transform t in go.transform.SelfAndDescendants())
			{
				foreach (Component c in t.gameObject.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.m_Destroyed) continue;
					if (!b.m_Registered) { b.m_Registered = true; s_Behaviours.Add(b); }
					if (!b.m_Awoken && IsRunning(t.gameObject))
					{
						b.m_Awoken = true;
						Call(b, "Awake", null);
					}
					bool live = b.m_Awoken && !b.m_Destroyed && b.m_Enabled && IsRunning(t.gameObject);
					if (live != b.m_Live)
					{
						b.m_Live = live;
						Call(b, live ? "OnEnable" : "OnDisable", null);
					}
					if (!IsRunning(t.gameObject)) StopCoroutines(b);
				}
			}
		}

		/// <summary>Runs one frame of the given length.</summary>
		public static void Frame(float seconds)
		{
			DestroyDue();
			Time.Advance(seconds);
			MonoBehaviour[] all = s_Behaviours.ToArray();
			foreach (MonoBehaviour b in all)
			{
				if (b.m_Live && !b.m_Started)
				{
					b.m_Started = true;
					IEnumerator routine = Call(b, "Start", null) as IEnumerator;
					if (routine != null) StartCoroutine(b, routine);
				}
			}
			foreach (MonoBehaviour b in all)
			{
				if (b.m_Live && b.m_Started) Call(b, "Update", null);
			}
			ResumeCoroutines(false);
			// Physics is stepped here, after Update and the frame's coroutines. Unity runs its
			// physics, in zero or more fixed steps, before Update in each frame.
			Physics.Step();
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b.m_Live && b.m_Started) Call(b, "LateUpdate", null);
			}
			// Animations advance here, after LateUpdate. Unity evaluates them before LateUpdate,
			// so in Unity a LateUpdate sees and can override the frame's animated pose.
			foreach (GameObject go in s_Objects.ToArray())
			{
				Animation a = go.GetComponent<Animation>();
				if (a != null && a.m_Enabled && IsRunning(go)) a.Advance(Time.deltaTime);
			}
			// OnGUI runs once per frame here. Unity calls it at least twice per frame, for layout
			// and repaint, and again for each input event.
			foreach (MonoBehaviour b in s_Behaviours.ToArray())
			{
				if (b.m_Live && b.m_Started) Call(b, "OnGUI", null);
			}
			GUILayout.s_Click = null;
			ResumeCoroutines(true);
			DestroyDue();
			Input.EndFrame();
		}

		/// <summary>Carries out the destroys whose time has come; a host's input between frames
		/// belongs to the frame before, so its destroys are carried out before the next one starts.</summary>
		static void DestroyDue()
		{
			for (int i = 0; i < s_Destroys.Count; i++)
			{
				if (s_Destroys[i].Value <= Time.time)
				{
					Object o = s_Destroys[i].Key;
					s_Destroys.RemoveAt(i--);
					DestroyNow(o);
				}
			}
		}

		// ---------- coroutines ----------

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!IsRunning(owner.gameObject))
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_Routine = routine;
			s_Coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in s_Coroutines)
			{
				if (c.m_Owner == (object)owner) c.m_Done = true;
			}
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done) continue;
				object w = c.m_Wait;
				bool ready;
				// Any yielded value other than WaitForSeconds, a Coroutine or WaitForEndOfFrame
				// falls to the last branch and just resumes the routine next frame. That includes
				// a nested IEnumerator, which is never run here. Unity runs a yielded IEnumerator
				// as a nested coroutine and waits for it to finish.
				if (endOfFrame) ready = w is WaitForEndOfFrame;
				else if (w is WaitForSeconds) ready = Time.time >= c.m_ResumeTime;
				else if (w is Coroutine) ready = ((Coroutine)w).m_Done;
				else ready = !(w is WaitForEndOfFrame);
				if (ready) Step(c);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		static void Step(Coroutine c)
		{
			if (c.m_Owner.m_Destroyed || !IsRunning(c.m_Owner.gameObject)) { c.m_Done = true; return; }
			try
			{
				if (!c.m_Routine.MoveNext()) { c.m_Done = true; return; }
			}
			catch (Exception e)
			{
				LogException(e);
				c.m_Done = true;
				return;
			}
			c.m_Wait = c.m_Routine.Current;
			WaitForSeconds wait = c.m_Wait as WaitForSeconds;
			if (wait != null) c.m_ResumeTime = Time.time + wait.m_Seconds;
		}

		// ---------- messages ----------

		internal static bool SendMessage(GameObject go, string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (IsRunning(go))
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && !b.m_Destroyed && FindMethod(b.GetType(), methodName, value) != null)
					{
						received = true;
						Call(b, methodName, value);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
			return received;
		}

		static MethodInfo FindMethod(Type type, string name, object value)
		{
			string key = type.FullName + "::" + name;
			MethodInfo[] found;
			if (!s_Methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length <= 1) list.Add(m);
					}
				}
				found = list.ToArray();
				s_Methods[key] = found;
			}
			MethodInfo best = null;
			foreach (MethodInfo m in found)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (value != null && ps.Length == 1 && Convertible(value, ps[0].ParameterType)) return m;
				if (ps.Length == 0 && best == null) best = m;
			}
			return best;
		}

		static bool Convertible(object value, Type type)
		{
			if (type.IsInstanceOfType(value)) return true;
			return value is IConvertible && (type.IsPrimitive || type.IsEnum);
		}

		/// <summary>Calls a method found by name at any visibility, as Unity does; exceptions are logged.</summary>
		internal static object Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = FindMethod(b.GetType(), name, value);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				if (value == null) args[0] = pt.IsValueType ? Activator.CreateInstance(pt) : null;
				else if (pt.IsInstanceOfType(value)) args[0] = value;
				else if (pt.IsEnum) args[0] = Enum.ToObject(pt, value);
				else args[0] = Convert.ChangeType(value, pt, System.Globalization.CultureInfo.InvariantCulture);
			}
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
				return null;
			}
		}

		internal static void LogException(Exception e)
		{
			string trace = e.StackTrace ?? "";
			string[] lines = trace.Split('\n');
			// Only the exception's type, message and first stack frame are printed. Unity logs the
			// whole stack trace.
			Print("[exception] " + e.GetType().Name + ": " + e.Message + (lines.Length > 0 ? " " + lines[0].Trim() : ""));
		}

		// ---------- finding ----------

		internal static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in s_Objects)
			{
				if (go.name != parts[0] || !IsRunning(go)) continue;
				if (parts.Length == 1) return go;
				if (go.transform.parent != null) continue;
				Transform t = go.transform.Find(parts[1]);
				if (t != null && IsRunning(t.gameObject)) return t.gameObject;
			}
			return null;
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in s_Objects)
			{
				if (!IsRunning(go)) continue;
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		// ---------- destruction ----------

		internal static void Destroy(Object obj, float delay)
		{
			if (obj == null) return;
			s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				DestroyComponent(c);
				c.gameObject.m_Components.Remove(c);
				return;
			}
			List<Transform> tree = new List<Transform>(go.transform.SelfAndDescendants());
			foreach (Transform t in tree)
			{
				foreach (Component c in t.gameObject.m_Components.ToArray()) DestroyComponent(c);
				t.gameObject.m_Destroyed = true;
				s_Objects.Remove(t.gameObject);
			}
			go.transform.SetParentKeepLocal(null);
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				if (b.m_Live) { b.m_Live = false; Call(b, "OnDisable", null); }
				if (b.m_Awoken) Call(b, "OnDestroy", null);
				StopCoroutines(b);
				s_Behaviours.Remove(b);
			}
			c.m_Destroyed = true;
		}

		// ---------- Instantiate ----------

		internal static Object Instantiate(Object original)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			s_Suspended++;
			GameObject clone = CloneTree(src, map);
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				CopyFields(pair.Key, pair.Value, map);
				if (pair.Key is MonoBehaviour) ((Behaviour)pair.Value).m_Enabled = ((Behaviour)pair.Key).m_Enabled;
			}
			clone.transform.localPosition = src.transform.position;
			clone.transform.localRotation = src.transform.rotation;
			clone.name = src.name + "(Clone)";
			s_Suspended--;
			Refresh(clone);
			return original is GameObject ? (Object)clone : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.AttachComponent(copy);
				map[c] = copy;
			}
			foreach (Transform child in src.transform)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.SetParentKeepLocal(go.transform);
			}
			return go;
		}

		static readonly object Skip = new object();

		/// <summary>Copies what Unity's serializer keeps: public or [SerializeField] fields, never
		/// [NonSerialized], static or readonly ones; the engine's own components keep all their
		/// non-[NonSerialized] state.</summary>
		static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Component) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					object v = CopyValue(f.GetValue(src), map);
					if (v != Skip) f.SetValue(dst, v);
				}
			}
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			Object uo = v as Object;
			if (!ReferenceEquals(uo, null))
			{
				object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : uo;
			}
			Type type = v.GetType();
			if (type.IsValueType || v is string) return v;
			if (type.IsArray)
			{
				Array a = (Array)v;
				Array copy = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e = CopyValue(a.GetValue(i), map);
					copy.SetValue(e == Skip ? null : e, i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object e in (IList)v)
				{
					object c = CopyValue(e, map);
					list.Add(c == Skip ? null : c);
				}
				return list;
			}
			if (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type))
			{
				object copy = Activator.CreateInstance(type, true);
				CopyFields(v, copy, map);
				return copy;
			}
			return Skip;
		}
	}
}
