// Stand-in for the Unity engine's player loop internals: object lists, messages, activation, coroutines, invokes, destroys, scene fill.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Engine
	{
		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<Component> s_Components = new List<Component>();
		internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static List<InvokeTimer> s_Invokes = new List<InvokeTimer>();
		internal static List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
		internal static List<List<Component>> s_DeferStack = new List<List<Component>>();
		internal static HashSet<long> s_Overlaps = new HashSet<long>();
		internal static int s_Frame;
		internal static int s_FixedCount;
		internal static double s_Time;
		internal static double s_Realtime;
		internal static float s_DeltaTime = 0.02f;
		internal static string s_PendingLevel;

		static Dictionary<(Type, string, bool), MethodInfo> s_Methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

		// ---- registration

		internal static void RegisterObject(GameObject go)
		{
			s_Objects.Add(go);
		}

		internal static void RegisterComponent(Component c)
		{
			s_Components.Add(c);
			if (s_DeferStack.Count > 0)
			{
				c.m_Deferred = true;
				s_DeferStack[s_DeferStack.Count - 1].Add(c);
			}
		}

		internal static void Clear()
		{
			foreach (GameObject g in s_Objects)
			{
				g.m_Destroyed = true;
				foreach (Component c in g.m_Components) c.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_Components.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_Destroys.Clear();
			s_DeferStack.Clear();
			s_Overlaps.Clear();
			s_Frame = 0;
			s_FixedCount = 0;
			s_Time = 0;
			s_Realtime = 0;
			s_PendingLevel = null;
		}

		internal static Type FindType(string name, Type baseType)
		{
			Type t;
			string key = baseType.Name + ":" + name;
			if (s_Types.TryGetValue(key, out t)) return t;
			List<Assembly> asms = new List<Assembly>();
			asms.Add(typeof(Engine).Assembly);
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (!asms.Contains(a)) asms.Add(a);
			}
			foreach (Assembly a in asms)
			{
				string an = a.GetName().Name;
				if (a.IsDynamic || an.StartsWith("System") || an.StartsWith("Microsoft") || an.StartsWith("xunit") || an == "mscorlib" || an == "netstandard") continue;
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type x in types)
				{
					if (x != null && x.Name == name && baseType.IsAssignableFrom(x) && !x.IsAbstract) { t = x; break; }
				}
				if (t != null) break;
			}
			s_Types[key] = t;
			return t;
		}

		// ---- live objects

		internal static IEnumerable<Object> FindLive(Type type, bool first)
		{
			if (type == typeof(GameObject))
			{
				foreach (GameObject g in s_Objects.ToArray())
				{
					if (!g.m_Destroyed && g.activeInHierarchy) yield return g;
				}
			}
			else if (typeof(Component).IsAssignableFrom(type) || type.IsInterface)
			{
				foreach (Component c in s_Components.ToArray())
				{
					if (!c.m_Destroyed && type.IsInstanceOfType(c) && c.m_GameObject.activeInHierarchy) yield return c;
				}
			}
		}

		// ---- messages

		// The method of that name declared on the class or its bases (any visibility); with a value, one
		// taking one parameter is preferred, else one taking none.
		internal static MethodInfo FindMethod(Type type, string name, bool hasValue)
		{
			(Type, string, bool) key = (type, name, hasValue);
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found)) return found;
			MethodInfo fallback = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == (hasValue ? 1 : 0)) { found = m; break; }
					if (n <= 1 && fallback == null) fallback = m;
				}
				if (found != null) break;
			}
			if (found == null) found = fallback;
			s_Methods[key] = found;
			return found;
		}

		internal static object[] Args(MethodInfo m, object value)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) return null;
			Type pt = ps[0].ParameterType;
			if (value == null) return new object[] { pt.IsValueType ? Activator.CreateInstance(pt) : null };
			if (!pt.IsInstanceOfType(value) && value is IConvertible && typeof(IConvertible).IsAssignableFrom(pt))
			{
				try { value = Convert.ChangeType(value, pt); }
				catch (Exception) { }
			}
			return new object[] { value };
		}

		internal static void Call(Component c, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(c, args);
				IEnumerator routine = r as IEnumerator;
				MonoBehaviour mb = c as MonoBehaviour;
				if (routine != null && mb != null) StartCoroutine(mb, routine, m.Name);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException, c, m.Name);
			}
		}

		internal static void LogException(Exception e, Object context, string where)
		{
			string who = IsAlive(context) ? context.GetType().Name + "." : "";
			Debug.LogError("Exception in " + who + where + ": " + e);
		}

		static bool IsAlive(Object o) { return !ReferenceEquals(o, null) && !o.m_Destroyed; }

		// Calls a method by name on a script; false when it has none.
		internal static bool CallMethod(Component c, string name, object value, bool hasValue)
		{
			if (!(c is MonoBehaviour)) return false;
			MethodInfo m = FindMethod(c.GetType(), name, hasValue);
			if (m == null) return false;
			Call(c, m, Args(m, value));
			return true;
		}

		static void Message(Component c, string name)
		{
			if (!(c is MonoBehaviour)) return;
			MethodInfo m = FindMethod(c.GetType(), name, false);
			if (m != null && m.GetParameters().Length == 0) Call(c, m, null);
		}

		// Sends a message to every enabled script of every active object.
		internal static void Broadcast(string name, object value, bool hasValue)
		{
			foreach (Component c in s_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed || c.m_Deferred || !c.m_Awoken) continue;
				if (!c.IsEnabledInternal || !c.m_GameObject.activeInHierarchy) continue;
				CallMethod(c, name, value, hasValue);
			}
		}

		// ---- activation

		internal static void ActivateComponent(Component c)
		{
			if (c.m_Destroyed) return;
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				Message(c, "Awake");
			}
			if (c.IsEnabledInternal && !c.m_EnableCalled && !c.m_Destroyed && c.m_GameObject.activeInHierarchy)
			{
				c.m_EnableCalled = true;
				Message(c, "OnEnable");
				c.EngineEnabled();
			}
		}

		static void DeactivateComponent(Component c)
		{
			if (c.m_EnableCalled)
			{
				c.m_EnableCalled = false;
				Message(c, "OnDisable");
			}
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) StopCoroutines(mb, null, null);
		}

		// The object and those of its descendants that are active themselves.
		static void CollectActive(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform t in go.m_Transform.m_Children.ToArray())
			{
				if (t.m_GameObject.m_ActiveSelf && !t.m_Destroyed) CollectActive(t.m_GameObject, list);
			}
		}

		static void CollectAll(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform t in go.m_Transform.m_Children.ToArray()) CollectAll(t.m_GameObject, list);
		}

		internal static void OnActiveChanged(GameObject go, bool now)
		{
			if (go.IsAsset) return;
			List<GameObject> list = new List<GameObject>();
			CollectActive(go, list);
			foreach (GameObject g in list)
			{
				foreach (Component c in g.m_Components.ToArray())
				{
					if (c.m_Destroyed || c.m_Deferred) continue;
					if (now)
					{
						if (g.activeInHierarchy) ActivateComponent(c);
					}
					else
					{
						DeactivateComponent(c);
					}
				}
			}
		}

		internal static void OnEnabledChanged(Behaviour b)
		{
			if (b.m_Destroyed || b.m_Deferred || !b.m_GameObject.activeInHierarchy) return;
			if (b.enabled) ActivateComponent(b);
			else if (b.m_EnableCalled)
			{
				b.m_EnableCalled = false;
				Message(b, "OnDisable");
			}
		}

		// A new hierarchy (Instantiate) wakes at once, unless a scene or prefab is being built.
		internal static void ObjectCreated(GameObject root)
		{
			if (s_DeferStack.Count > 0 || !root.activeInHierarchy) return;
			OnActiveChanged(root, true);
		}

		// ---- scene building: deferred wake and fill

		internal static void BeginDefer()
		{
			s_DeferStack.Add(new List<Component>());
		}

		internal static void EndDefer()
		{
			List<Component> list = s_DeferStack[s_DeferStack.Count - 1];
			for (int i = 0; i < list.Count; i++)
			{
				if (!list[i].m_Destroyed) Filler.Fill(list[i]);
			}
			s_DeferStack.RemoveAt(s_DeferStack.Count - 1);
			if (s_DeferStack.Count > 0)
			{
				s_DeferStack[s_DeferStack.Count - 1].AddRange(list);
				return;
			}
			foreach (Component c in list) c.m_Deferred = false;
			foreach (Component c in list)
			{
				if (!c.m_Destroyed && !c.m_GameObject.IsAsset && c.m_GameObject.activeInHierarchy) ActivateComponent(c);
			}
		}

		// ---- destroy

		internal static void ScheduleDestroy(Object o, float t)
		{
			s_Destroys.Add(new KeyValuePair<Object, double>(o, t > 0f ? s_Time + t : double.NegativeInfinity));
		}

		internal static void DestroyNow(Object o)
		{
			if (Object.IsNull(o)) return;
			GameObject go = o as GameObject;
			Component comp = o as Component;
			if (go != null)
			{
				bool asset = go.IsAsset;
				List<GameObject> all = new List<GameObject>();
				CollectAll(go, all);
				if (!asset)
				{
					foreach (GameObject g in all)
					{
						if (!g.activeInHierarchy) continue;
						foreach (Component c in g.m_Components.ToArray()) DeactivateComponent(c);
					}
					foreach (GameObject g in all)
					{
						foreach (Component c in g.m_Components.ToArray())
						{
							if (c.m_Awoken && !c.m_Destroyed) Message(c, "OnDestroy");
						}
					}
				}
				Transform p = go.m_Transform.m_Parent;
				if (p != null) p.m_Children.Remove(go.m_Transform);
				foreach (GameObject g in all)
				{
					g.m_Destroyed = true;
					foreach (Component c in g.m_Components)
					{
						c.m_Destroyed = true;
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null) StopCoroutines(mb, null, null);
					}
				}
			}
			else if (comp != null)
			{
				if (comp is Transform)
				{
					Debug.LogError("Destroying the Transform component is not permitted.");
					return;
				}
				if (!comp.m_GameObject.IsAsset)
				{
					DeactivateComponent(comp);
					if (comp.m_Awoken) Message(comp, "OnDestroy");
				}
				comp.m_GameObject.m_Components.Remove(comp);
				comp.m_Destroyed = true;
			}
			else
			{
				o.m_Destroyed = true;
			}
		}

		internal static void DestroyPhase()
		{
			for (int round = 0; round < 16 && s_Destroys.Count > 0; round++)
			{
				List<Object> due = new List<Object>();
				for (int i = 0; i < s_Destroys.Count; i++)
				{
					if (s_Destroys[i].Value <= s_Time + 1E-06)
					{
						due.Add(s_Destroys[i].Key);
						s_Destroys.RemoveAt(i);
						i--;
					}
				}
				if (due.Count == 0) break;
				foreach (Object o in due) DestroyNow(o);
			}
		}

		internal static void Compact()
		{
			s_Objects.RemoveAll(g => g.m_Destroyed);
			s_Components.RemoveAll(c => c.m_Destroyed);
			s_Invokes.RemoveAll(t => t.m_Cancelled || t.m_Target.m_Destroyed);
			s_Coroutines.RemoveAll(c => c.m_Done || c.m_Owner.m_Destroyed);
			s_Destroys.RemoveAll(p => Object.IsNull(p.Key));
		}

		// ---- frame phases

		internal static void StartPhase()
		{
			foreach (Component c in s_Components.ToArray())
			{
				if (c.m_Started || !c.m_Awoken || c.m_Destroyed || c.m_Deferred || !(c is MonoBehaviour)) continue;
				if (!c.IsEnabledInternal || !c.m_GameObject.activeInHierarchy) continue;
				c.m_Started = true;
				Message(c, "Start");
			}
		}

		internal static void UpdatePhase(string name)
		{
			foreach (Component c in s_Components.ToArray())
			{
				if (!c.m_Started || c.m_Destroyed) continue;
				MethodInfo m = FindMethod(c.GetType(), name, false);
				if (m == null || m.GetParameters().Length != 0) continue;
				if (!c.IsEnabledInternal || !c.m_GameObject.activeInHierarchy) continue;
				Call(c, m, null);
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			InvokeTimer t = new InvokeTimer();
			t.m_Target = target;
			t.m_Method = method;
			t.m_Due = s_Time + Math.Max(0f, time);
			t.m_Repeat = repeat;
			s_Invokes.Add(t);
		}

		internal static void CancelInvokes(MonoBehaviour target, string method)
		{
			foreach (InvokeTimer t in s_Invokes)
			{
				if (ReferenceEquals(t.m_Target, target) && (method == null || t.m_Method == method)) t.m_Cancelled = true;
			}
		}

		internal static bool IsInvoking(MonoBehaviour target, string method)
		{
			foreach (InvokeTimer t in s_Invokes)
			{
				if (!t.m_Cancelled && ReferenceEquals(t.m_Target, target) && (method == null || t.m_Method == method)) return true;
			}
			return false;
		}

		internal static void InvokePhase()
		{
			foreach (InvokeTimer t in s_Invokes.ToArray())
			{
				if (t.m_Cancelled) continue;
				if (t.m_Target.m_Destroyed) { t.m_Cancelled = true; continue; }
				if (s_Time + 1E-06 < t.m_Due) continue;
				if (t.m_Repeat < 0f) t.m_Cancelled = true;
				else t.m_Due = t.m_Repeat > 0f ? t.m_Due + t.m_Repeat : s_Time;
				MethodInfo m = FindMethod(t.m_Target.GetType(), t.m_Method, false);
				if (m == null || m.GetParameters().Length != 0)
				{
					Debug.LogError("Trying to Invoke method: " + t.m_Target.GetType().Name + "." + t.m_Method + " couldn't be called.");
					continue;
				}
				Call(t.m_Target, m, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (owner.m_Destroyed || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			return StartRaw(owner, routine, methodName);
		}

		static Coroutine StartRaw(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_Routine = routine;
			c.m_MethodName = methodName;
			s_Coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			if (c.m_Done) return;
			bool more;
			try { more = c.m_Routine.MoveNext(); }
			catch (Exception e)
			{
				LogException(e, c.m_Owner, "coroutine " + (c.m_MethodName ?? c.m_Routine.GetType().Name));
				more = false;
			}
			if (c.m_Done) return;
			if (!more)
			{
				c.m_Done = true;
				Coroutine w = c.m_Waiter;
				if (w != null && !w.m_Done && ReferenceEquals(w.m_Wait, c)) Advance(w);
				return;
			}
			object y = c.m_Routine.Current;
			c.m_Wait = y;
			c.m_YieldFrame = s_Frame;
			if (y is WaitForSeconds) c.m_WaitUntil = s_Time + ((WaitForSeconds)y).m_Seconds;
			else if (y is WaitForFixedUpdate) c.m_WaitFixed = s_FixedCount + 1;
			else if (y is IEnumerator)
			{
				Coroutine child = StartRaw(c.m_Owner, (IEnumerator)y, null);
				c.m_Wait = child;
				if (!child.m_Done) child.m_Waiter = c;
			}
			else if (y is Coroutine)
			{
				Coroutine other = (Coroutine)y;
				if (!other.m_Done) other.m_Waiter = c;
			}
		}

		static bool Ready(Coroutine c)
		{
			if (c.m_Owner.m_Destroyed) { c.m_Done = true; return false; }
			if (s_Frame <= c.m_YieldFrame) return false;
			object w = c.m_Wait;
			if (w is Coroutine) return ((Coroutine)w).m_Done;
			if (w is WaitForSeconds) return s_Time + 1E-06 >= c.m_WaitUntil;
			if (w is WaitForFixedUpdate) return s_FixedCount >= c.m_WaitFixed;
			if (w is WWW) return ((WWW)w).isDone;
			return true;
		}

		internal static void CoroutinePhase()
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (!c.m_Done && Ready(c)) Advance(c);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName, IEnumerator routine)
		{
			foreach (Coroutine c in s_Coroutines)
			{
				if (!ReferenceEquals(c.m_Owner, owner)) continue;
				if (methodName != null && c.m_MethodName != methodName) continue;
				if (routine != null && !ReferenceEquals(c.m_Routine, routine)) continue;
				c.m_Done = true;
			}
		}

		// Sphere triggers: OnTriggerEnter when two colliders start to overlap.
		internal static void TriggerPhase()
		{
			List<SphereCollider> cols = new List<SphereCollider>();
			foreach (Component c in s_Components)
			{
				SphereCollider s = c as SphereCollider;
				if (s != null && !s.m_Destroyed && !s.m_Deferred && s.enabled && s.m_GameObject.activeInHierarchy) cols.Add(s);
			}
			int n = cols.Count;
			Vector3[] centres = new Vector3[n];
			float[] radii = new float[n];
			for (int i = 0; i < n; i++)
			{
				Transform t = cols[i].transform;
				centres[i] = t.TransformPoint(cols[i].center);
				Vector3 ls = t.lossyScale;
				// The radius is scaled by the larger absolute lossy scale of x and y only. Unity's
				// sphere collider scales by the largest of all three axes, so a stretched z
				// changes nothing here.
				radii[i] = cols[i].radius * Math.Max(Math.Abs(ls.x), Math.Abs(ls.y));
			}
			HashSet<long> now = new HashSet<long>();
			List<SphereCollider> enters = new List<SphereCollider>();
			for (int i = 0; i < n; i++)
			{
				for (int j = i + 1; j < n; j++)
				{
					SphereCollider a = cols[i], b = cols[j];
					// Any pair in which one collider is a trigger counts here, with no Rigidbody
					// check. Unity sends trigger messages only when at least one of the two
					// objects has a Rigidbody.
					if (!a.isTrigger && !b.isTrigger) continue;
					if (ReferenceEquals(a.m_GameObject, b.m_GameObject)) continue;
					float r = radii[i] + radii[j];
					if ((centres[i] - centres[j]).sqrMagnitude > r * r) continue;
					int ia = a.GetInstanceID(), ib = b.GetInstanceID();
					long key = ((long)Math.Min(ia, ib) << 32) | (uint)Math.Max(ia, ib);
					now.Add(key);
					if (!s_Overlaps.Contains(key)) { enters.Add(a); enters.Add(b); }
				}
			}
			s_Overlaps = now;
			for (int i = 0; i < enters.Count; i += 2)
			{
				// Only OnTriggerEnter is sent, and only between sphere colliders. Unity also sends
				// OnTriggerStay and OnTriggerExit, and handles its other collider shapes.
				SendTrigger(enters[i], enters[i + 1]);
				SendTrigger(enters[i + 1], enters[i]);
			}
		}

		static void SendTrigger(Collider self, Collider other)
		{
			if (self.m_Destroyed || other.m_Destroyed || !self.m_GameObject.activeInHierarchy) return;
			foreach (Component c in self.m_GameObject.m_Components.ToArray())
			{
				if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
				MethodInfo m = FindMethod(c.GetType(), "OnTriggerEnter", true);
				if (m != null && m.GetParameters().Length == 1) Call(c, m, new object[] { other });
			}
		}
	}

	// Fills the null serialized fields of scene and prefab components as the scene file would hold them.
	static class Filler
	{
		const int MaxDepth = 3;

		internal static void Fill(Component c)
		{
			if (c is Transform) return;
			foreach (FieldInfo f in Cloner.SerializedFields(c.GetType()))
			{
				if (f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
				object v = f.GetValue(c);
				object nv = FillValue(v, f.FieldType, f.Name, c.m_GameObject, c.m_FillDepth, 0);
				if (!ReferenceEquals(v, nv)) f.SetValue(c, nv);
			}
		}

		static bool IsSceneRef(Type t)
		{
			if (t == typeof(GameObject) || t == typeof(Transform)) return true;
			return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters
				&& t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
		}

		static object FillValue(object v, Type t, string name, GameObject go, int depth, int sdepth)
		{
			if (t == typeof(string)) return v ?? "";
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				Type e = t.GetElementType();
				Array a = (Array)v ?? Array.CreateInstance(e, 0);
				for (int i = 0; i < a.Length; i++)
				{
					object ev = a.GetValue(i);
					object nev = FillValue(ev, e, name, go, depth, sdepth);
					if (!ReferenceEquals(ev, nev)) a.SetValue(nev, i);
				}
				return a;
			}
			if (Cloner.IsList(t)) return v ?? Activator.CreateInstance(t);
			if (IsSceneRef(t))
			{
				if (!ReferenceEquals(v, null) || depth >= MaxDepth) return v;
				// A null reference to a scene object gets a new child object named after the
				// field, nested up to MaxDepth levels. Unity leaves an unassigned reference null
				// and creates nothing.
				return MakeChild(go, name, t, depth + 1);
			}
			if (sdepth < 7 && Cloner.IsPlainSerializable(t))
			{
				if (v == null) v = Activator.CreateInstance(t, true);
				foreach (FieldInfo f in Cloner.SerializedFields(t))
				{
					object fv = f.GetValue(v);
					object nfv = FillValue(fv, f.FieldType, f.Name, go, depth, sdepth + 1);
					if (!ReferenceEquals(fv, nfv)) f.SetValue(v, nfv);
				}
				return v;
			}
			return v;
		}

		static Object MakeChild(GameObject go, string name, Type t, int depth)
		{
			GameObject child = new GameObject(name);
			child.transform.SetParent(go.transform, false);
			if (t == typeof(GameObject)) return child;
			if (t == typeof(Transform)) return child.transform;
			Component c = child.AddComponent(t);
			foreach (Component k in child.m_Components) k.m_FillDepth = depth;
			return c;
		}
	}
}
