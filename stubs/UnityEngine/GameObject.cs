// Stand-in for the Unity engine's GameObject, Component and Behaviour: components, activation, tags, SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_AssetRoot;
		internal bool m_DontDestroy;
		// When it was made or last set active: the host's order of what came on screen.
		internal long m_ShownAt = ++s_Shown;
		static long s_Shown;
		string m_Tag = "Untagged";
		/// <summary>
		/// This is a plain field that accepts any value. Unity's layer property logs an error for
		/// values outside 0 to 31.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false, true) { }

		public GameObject(string name, params Type[] components) : this(name, false, true)
		{
			foreach (Type t in components) AddComponent(t);
		}

		internal GameObject(string name, bool asset, bool active)
		{
			this.name = name;
			m_AssetRoot = asset;
			m_ActiveSelf = active;
			Engine.RegisterObject(this);
			m_Transform = (Transform)AddComponentRaw(typeof(Transform), false);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_Transform; } }

		public string tag
		{
			get { return m_Tag; }
			// Any string is accepted, and null becomes Untagged. Unity throws when the tag is not
			// defined in the tag manager.
			set { m_Tag = value ?? "Untagged"; }
		}

		public bool CompareTag(string tag) { return m_Tag == tag; }

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_Transform; t != null; t = t.m_Parent)
				{
					GameObject g = t.m_GameObject;
					if (!g.m_ActiveSelf || g.m_Destroyed) return false;
					if (t.m_Parent == null && g.m_AssetRoot) return false;
				}
				return true;
			}
		}

		// Part of an asset (a prefab placeholder from Resources), never of the scene.
		internal bool IsAsset
		{
			get { return m_Transform.root.m_GameObject.m_AssetRoot; }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			if (value) m_ShownAt = ++s_Shown;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			bool now = activeInHierarchy;
			if (was != now) Engine.OnActiveChanged(this, now);
		}

		internal Component AddComponentRaw(Type type, bool activate)
		{
			if (activate) AddRequired(type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			Engine.RegisterComponent(c);
			if (activate && !c.m_Deferred && activeInHierarchy) Engine.ActivateComponent(c);
			return c;
		}

		void AddRequired(Type type)
		{
			foreach (object a in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				RequireComponent r = (RequireComponent)a;
				foreach (Type req in new Type[] { r.m_Type0, r.m_Type1, r.m_Type2 })
				{
					if (req != null && req != type && GetComponent(req) == null && !req.IsAbstract) AddComponentRaw(req, true);
				}
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
			{
				Debug.LogError("AddComponent: not a component type: " + componentType);
				return null;
			}
			if (componentType == typeof(Transform)) return m_Transform;
			return AddComponentRaw(componentType, true);
		}

		public Component AddComponent(string className)
		{
			Type t = Engine.FindType(className, typeof(Component));
			if (t == null)
			{
				Debug.LogError("AddComponent: no component class named " + className);
				return null;
			}
			return AddComponent(t);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c.GetType().Name == type) return c;
			}
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
			}
			return list.ToArray();
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in GetComponents(typeof(T))) list.Add((T)(object)c);
			return list.ToArray();
		}

		// Self first, then children that are active (depth first).
		public Component GetComponentInChildren(Type type)
		{
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform child in m_Transform.m_Children)
			{
				if (!child.m_GameObject.m_ActiveSelf || child.m_Destroyed) continue;
				c = child.m_GameObject.GetComponentInChildren(type);
				if (c != null) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T));
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			CollectInChildren(type, includeInactive, list);
			return list.ToArray();
		}

		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			foreach (Component c in GetComponentsInChildren(typeof(T), includeInactive)) list.Add((T)(object)c);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		void CollectInChildren(Type type, bool includeInactive, List<Component> list)
		{
			list.AddRange(GetComponents(type));
			foreach (Transform child in m_Transform.m_Children)
			{
				if (child.m_Destroyed || (!includeInactive && !child.m_GameObject.m_ActiveSelf)) continue;
				child.m_GameObject.CollectInChildren(type, includeInactive, list);
			}
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver, true); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options, false); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { SendMessage(methodName, value, options, true); }

		void SendMessage(string methodName, object value, SendMessageOptions options, bool hasValue)
		{
			if (m_Destroyed || !activeInHierarchy) return;
			bool received = false;
			foreach (Component c in m_Components.ToArray())
			{
				if (c.m_Destroyed) continue;
				if (Engine.CallMethod(c, methodName, value, hasValue)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken;
		internal bool m_EnableCalled;
		internal bool m_Started;
		internal bool m_Deferred;
		internal int m_FillDepth;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.m_Transform; } }

		public override string name
		{
			get { return m_GameObject.name; }
			set { m_GameObject.name = value; }
		}

		public string tag
		{
			get { return m_GameObject.tag; }
			set { m_GameObject.tag = value; }
		}

		public bool CompareTag(string tag) { return m_GameObject.tag == tag; }

		// Behaviours receive messages only while enabled.
		internal virtual bool IsEnabledInternal { get { return true; } }
		// Called by the engine when the component wakes and when it is enabled (engine components' own work).
		internal virtual void EngineEnabled() { }

		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return m_GameObject.GetComponent(type); }
		public Component[] GetComponents(Type type) { return m_GameObject.GetComponents(type); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public Component GetComponentInChildren(Type type) { return m_GameObject.GetComponentInChildren(type); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type type) { return m_GameObject.GetComponentsInChildren(type); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return m_GameObject.GetComponentsInChildren(type, includeInactive); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_GameObject.SendMessage(methodName, value, options); }

		// Legacy shortcuts.
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
	}

	public class Behaviour : Component
	{
		[SerializeField]
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				Engine.OnEnabledChanged(this);
			}
		}

		public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject.activeInHierarchy; } }

		internal override bool IsEnabledInternal { get { return m_Enabled; } }
	}
}
