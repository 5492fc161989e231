// Stand-in for the Unity engine (not Unity's code): the object model the game scripts use —
// Object, GameObject, Component, Behaviour, MonoBehaviour — written from their callers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;

		public string name { get { return m_Name; } set { m_Name = value; } }

		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Engine.Instantiate(original); }
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { return Engine.FindObjectOfType(type); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_IsAsset;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			AttachComponent(transform);
			Engine.Register(this);
		}

		internal void AttachComponent(Component c)
		{
			c.gameObject = this;
			m_Components.Add(c);
		}

		/// <summary>Unity 3: sets this object's own active state only.</summary>
		public bool active
		{
			get { return m_ActiveSelf; }
			set { m_ActiveSelf = value; Engine.Refresh(this); }
		}
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in transform.SelfAndDescendants())
			{
				t.gameObject.m_ActiveSelf = state;
			}
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			AttachComponent(c);
			Engine.Refresh(this);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			}
			return null;
		}
		/// <summary>
		/// Collects from inactive descendants too, unlike Unity's
		/// GetComponentsInChildren&lt;T&gt;(), which skips components on inactive objects by
		/// default.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Transform t in transform.SelfAndDescendants())
			{
				foreach (Component c in t.gameObject.m_Components)
				{
					if (c is T && !c.m_Destroyed) list.Add((T)c);
				}
			}
			return list.ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SendMessage(string methodName) { Engine.SendMessage(this, methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Engine.SendMessage(this, methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { Engine.SendMessage(this, methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.SendMessage(this, methodName, value, options); }
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Transform t in transform.SelfAndDescendants())
			{
				received |= Engine.SendMessage(t.gameObject, methodName, value, SendMessageOptions.DontRequireReceiver);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>Finds an active object by name, or by a path such as "a/b" from a root.</summary>
		public static GameObject Find(string name) { return Engine.Find(name); }
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } internal set { m_GameObject = value; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public new string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_GameObject.GetComponentsInChildren<T>(); }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; if (m_GameObject != null) Engine.Refresh(m_GameObject); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken, m_Started, m_Live, m_Registered;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal object m_Wait;
		internal float m_ResumeTime;
		internal bool m_Done;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	/// <summary>
	/// The type argument is dropped, so adding a component here never also adds the components it
	/// requires, as Unity does.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
