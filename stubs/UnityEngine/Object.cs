// Stand-in for the Unity engine's Object: names, fake null, Destroy, DontDestroyOnLoad, FindObject(s)OfType, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;

		int m_InstanceID = ++s_NextId;
		string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public int GetInstanceID() { return m_InstanceID; }

		internal static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.m_Destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			// Two destroyed objects count as equal here even when they are different objects,
			// whereas Unity's == treats a destroyed object as null only against a null reference
			// and otherwise compares instance IDs, so there two distinct destroyed objects are
			// unequal.
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other)
		{
			if (other == null) return IsNull(this);
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() { return m_InstanceID; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj) || IsAsset(obj)) return;
			Engine.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj) || IsAsset(obj)) return;
			Engine.DestroyNow(obj);
		}

		static bool IsAsset(Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).m_GameObject : obj as GameObject;
			if (go == null || !go.IsAsset) return false;
			Debug.LogError("Destroying assets is not permitted to avoid data loss: " + obj.name);
			return true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			if (go == null) return;
			go.transform.root.gameObject.m_DontDestroy = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Engine.FindLive(type, true)) return o;
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>(Engine.FindLive(type, false));
			Type elem = typeof(Object).IsAssignableFrom(type) ? type : typeof(Object);
			Object[] result = (Object[])Array.CreateInstance(elem, found.Count);
			for (int i = 0; i < found.Count; i++) result[i] = found[i];
			return result;
		}

		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			return Cloner.Clone(original, true, position, rotation);
		}
	}

	// Copies objects as Instantiate does: the hierarchy, its components, their serialized fields.
	static class Cloner
	{
		static Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		// The fields the engine serializes: public (not static, readonly or [NonSerialized]) and [SerializeField] ones.
		internal static FieldInfo[] SerializedFields(Type type)
		{
			FieldInfo[] result;
			if (s_Fields.TryGetValue(type, out result)) return result;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
#pragma warning disable SYSLIB0050
					if (f.IsInitOnly || f.IsNotSerialized) continue;
#pragma warning restore SYSLIB0050
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
				}
			}
			result = list.ToArray();
			s_Fields[type] = result;
			return result;
		}

		// A [Serializable] class of the game (not engine, not framework): stored inline by value.
		internal static bool IsPlainSerializable(Type t)
		{
			if (!t.IsClass || t.IsAbstract || t.IsArray || t == typeof(string)) return false;
			if (typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.Assembly == typeof(Object).Assembly) return false;
			if (t.Namespace != null && (t.Namespace == "System" || t.Namespace.StartsWith("System.") || t.Namespace.StartsWith("Microsoft"))) return false;
			if (!t.IsDefined(typeof(SerializableAttribute), false)) return false;
			return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}

		internal static bool IsList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		internal static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
		{
			GameObject srcGo = original as GameObject;
			if (srcGo == null && original is Component) srcGo = ((Component)original).gameObject;
			if (srcGo == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				Dictionary<Object, Object> none = new Dictionary<Object, Object>();
				CopyFields(original, copy, none);
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> pairs = new List<Component>();
			GameObject root = CopyTree(srcGo, null, map, pairs);
			root.name = srcGo.name + "(Clone)";
			Transform rt = root.transform;
			rt.m_LocalPosition = placed ? position : srcGo.transform.position;
			rt.m_LocalRotation = placed ? rotation : srcGo.transform.rotation;
			rt.m_LocalScale = srcGo.transform.localScale;
			foreach (Component src in pairs)
			{
				CopyFields(src, map[src], map);
			}
			Engine.ObjectCreated(root);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> pairs)
		{
			GameObject go = new GameObject(src.name, false, src.m_ActiveSelf);
			go.tag = src.tag;
			go.layer = src.layer;
			map[src] = go;
			Transform st = src.transform;
			Transform t = go.transform;
			map[st] = t;
			t.m_LocalPosition = st.m_LocalPosition;
			t.m_LocalRotation = st.m_LocalRotation;
			t.m_LocalScale = st.m_LocalScale;
			if (parent != null)
			{
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			foreach (Component c in src.m_Components.ToArray())
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component nc = go.AddComponentRaw(c.GetType(), false);
				map[c] = nc;
				pairs.Add(c);
			}
			foreach (Transform child in st.m_Children.ToArray())
			{
				if (!child.gameObject.m_Destroyed) CopyTree(child.gameObject, t, map, pairs);
			}
			return go;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType()))
			{
				f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			// A null field stays null in the clone here, whereas Unity's serializer gives the
			// clone an empty array or list, or a new instance of a [Serializable] class, where the
			// original held null.
			if (v == null) return null;
			Object o = v as Object;
			if (!ReferenceEquals(o, null))
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type t = v.GetType();
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				Array src = (Array)v;
				Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++) dst.SetValue(CopyValue(src.GetValue(i), map, depth), i);
				return dst;
			}
			if (IsList(t))
			{
				IList src = (IList)v;
				IList dst = (IList)Activator.CreateInstance(t);
				foreach (object e in src) dst.Add(CopyValue(e, map, depth));
				return dst;
			}
			if (depth < 8 && IsPlainSerializable(t))
			{
				object copy = Activator.CreateInstance(t, true);
				foreach (FieldInfo f in SerializedFields(t))
				{
					f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
				}
				return copy;
			}
			// Any other value, such as a Dictionary, a multi-dimensional array or an instance of a
			// class without [Serializable], is shared by reference with the clone here, while
			// Unity does not serialize such fields, so its clone keeps whatever its own
			// constructor and field initializers gave.
			return v;
		}
	}
}
