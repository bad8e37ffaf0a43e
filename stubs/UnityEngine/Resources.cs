// Stand-in for the Unity engine's Resources: files under Host.ResourcesPath are TextAssets; missing art gets placeholders.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public sealed class Resources
	{
		static Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		internal static void Clear()
		{
			foreach (Object o in s_Cache.Values) o.m_Destroyed = true;
			s_Cache.Clear();
		}

		public static Object Load(string path) { return Load(path, null); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance;
			string last = path.Substring(path.LastIndexOf('/') + 1);
			Object o;
			if (type == null || type == typeof(TextAsset) || type == typeof(Object))
			{
				if (s_Cache.TryGetValue("text:" + path, out o)) return o;
				string file = FindFile(path);
				if (file != null)
				{
					o = new TextAsset(last, File.ReadAllBytes(file));
					s_Cache["text:" + path] = o;
					return o;
				}
				if (type == typeof(TextAsset)) return null;
			}
			// An AudioClip or texture request always succeeds here with a cached placeholder, and
			// a prefab request always gets a placeholder GameObject, whereas Unity returns null
			// when no asset exists at the path.
			if (type == typeof(AudioClip))
			{
				if (!s_Cache.TryGetValue("audio:" + path, out o))
				{
					o = new AudioClip(last, 1f);
					s_Cache["audio:" + path] = o;
				}
				return o;
			}
			if (type == typeof(Texture2D) || type == typeof(Texture))
			{
				if (!s_Cache.TryGetValue("texture:" + path, out o))
				{
					o = new Texture2D(2, 2);
					o.name = last;
					s_Cache["texture:" + path] = o;
				}
				return o;
			}
			if (type != null && type != typeof(Object) && type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
			{
				return null;
			}
			return LoadPrefab(path, last, type == typeof(Object) ? null : type);
		}

		// A prefab placeholder: an asset object carrying the component asked for (or the game's script of that name).
		static Object LoadPrefab(string path, string last, Type type)
		{
			Object cached;
			GameObject go;
			bool isNew = !s_Cache.TryGetValue("prefab:" + path, out cached);
			Type want = type;
			if (want == null)
			{
				Type script = Engine.FindType(last, typeof(MonoBehaviour));
				if (script != null && script.Assembly != typeof(Object).Assembly) want = script;
			}
			if (want == typeof(GameObject) || want == typeof(Transform)) want = null;
			if (!isNew)
			{
				go = (GameObject)cached;
				if (want == null || want.IsAbstract || go.GetComponent(want) != null) return Result(go, type);
				Engine.BeginDefer();
				try { go.AddComponent(want); }
				finally { Engine.EndDefer(); }
				return Result(go, type);
			}
			Engine.BeginDefer();
			try
			{
				go = new GameObject(last, true, true);
				s_Cache["prefab:" + path] = go;
				if (want != null && !want.IsAbstract) go.AddComponent(want);
				Action<GameObject> setup;
				if (Host.s_Prefabs.TryGetValue(path, out setup)) setup(go);
			}
			finally { Engine.EndDefer(); }
			return Result(go, type);
		}

		static Object Result(GameObject go, Type type)
		{
			if (type == null || type == typeof(GameObject)) return go;
			if (type == typeof(Transform)) return go.transform;
			return go.GetComponent(type);
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(Host.ResourcesPath, path.Replace('/', Path.DirectorySeparatorChar));
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string name = Path.GetFileName(full);
			foreach (string f in Directory.GetFiles(dir, name + ".*"))
			{
				if (Path.GetFileNameWithoutExtension(f) == name && !f.EndsWith(".meta")) return f;
			}
			return null;
		}

		/// <summary>
		/// The body is empty here, so nothing is released, whereas Unity unloads assets that
		/// nothing references and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}
