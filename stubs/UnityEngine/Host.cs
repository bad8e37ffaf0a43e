// Stand-in for the Unity engine's host side: the frame loop (Host), Time, Application (scenes, quit, screenshot) and Screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	// What the real host does: builds scenes, runs frames at a fixed simulated step, feeds input.
	public static class Host
	{
		public static float FixedStep = 0.02f;
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static bool QuitRequested;
		public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// Each data folder is a device of its own: its ID is kept in the folder.
		public static string DeviceId;

		internal static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Action<GameObject>> s_Prefabs = new Dictionary<string, Action<GameObject>>();
		internal static Dictionary<string, Func<string, WWWForm, string>> s_WebHosts = new Dictionary<string, Func<string, WWWForm, string>>(StringComparer.OrdinalIgnoreCase);

		// A new launch: everything goes at once (no messages); registrations stay.
		public static void Reset(string persistentDataPath, int seed = 1)
		{
			Engine.Clear();
			Resources.Clear();
			WWW.Clear();
			Input.Clear();
			Time.timeScale = 1f;
			Engine.s_DeltaTime = FixedStep;
			QuitRequested = false;
			Application.s_LoadedLevelName = "";
			Application.s_LoadedLevel = -1;
			Application.persistentDataPath = persistentDataPath;
			Directory.CreateDirectory(persistentDataPath);
			PlayerPrefs.Unload();
			string idFile = Path.Combine(persistentDataPath, "device-id");
			if (!File.Exists(idFile)) File.WriteAllText(idFile, Guid.NewGuid().ToString("N"));
			DeviceId = File.ReadAllText(idFile);
			Random.InitState(seed);
		}

		public static void RegisterScene(string name, Action build) { s_Scenes[name] = build; }

		public static void RegisterPrefab(string path, Action<GameObject> setup) { s_Prefabs[path] = setup; }

		public static void RegisterWebHost(string host, Func<string, WWWForm, string> answer) { s_WebHosts[host] = answer; }

		public static void LoadScene(string name)
		{
			Application.DoLoadLevel(name);
		}

		// One frame, one fixed step.
		public static void Step()
		{
			Engine.s_Frame++;
			Engine.s_DeltaTime = FixedStep * Time.timeScale;
			Engine.s_Time += Engine.s_DeltaTime;
			Engine.s_Realtime += FixedStep;
			bool physics = Time.timeScale != 0f;
			Input.BeginFrame();
			WWW.AnswerPending();
			Engine.StartPhase();
			if (physics)
			{
				Engine.s_FixedCount++;
				Engine.UpdatePhase("FixedUpdate");
			}
			Engine.UpdatePhase("Update");
			Engine.InvokePhase();
			Engine.CoroutinePhase();
			Engine.UpdatePhase("LateUpdate");
			if (physics) Engine.TriggerPhase();
			Engine.DestroyPhase();
			Engine.Compact();
			if (Engine.s_PendingLevel != null)
			{
				string level = Engine.s_PendingLevel;
				Engine.s_PendingLevel = null;
				Application.DoLoadLevel(level);
			}
		}

		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds / FixedStep);
			for (int i = 0; i < n; i++) Step();
		}

		// Live scene objects in creation order.
		public static GameObject[] Objects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject g in Engine.s_Objects)
			{
				if (!g.m_Destroyed && !g.IsAsset) list.Add(g);
			}
			return list.ToArray();
		}

		// When the object came on screen: the latest time it or one of its parents was made or set active.
		public static long ShownAt(GameObject go)
		{
			long at = 0;
			for (Transform t = go.transform; t != null; t = t.m_Parent) at = Math.Max(at, t.m_GameObject.m_ShownAt);
			return at;
		}

		public static void SetScreen(int width, int height)
		{
			Screen.s_Width = width;
			Screen.s_Height = height;
		}

		public static void SetTouch(Vector2 position) { Input.SetTouch(position); }

		public static void ReleaseTouch() { Input.ReleaseTouch(); }

		public static void PressKey(KeyCode key) { Input.PressKey(key); }
	}

	public sealed class Time
	{
		public static float deltaTime { get { return Engine.s_DeltaTime; } }
		public static float time { get { return (float)Engine.s_Time; } }
		public static float timeScale = 1f;
		/// <summary>
		/// Unlike Unity, where fixedDeltaTime can also be set, it is read-only in this stub and
		/// always returns Host.FixedStep.
		/// </summary>
		public static float fixedDeltaTime { get { return Host.FixedStep; } }
		public static float realtimeSinceStartup { get { return (float)Engine.s_Realtime; } }
		public static int frameCount { get { return Engine.s_Frame; } }
	}

	public sealed class Screen
	{
		internal static int s_Width = 640;
		internal static int s_Height = 960;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }
		/// <summary>
		/// Unity reports the device's screen density, but this stub always returns 326.
		/// </summary>
		public static float dpi { get { return 326f; } }
	}

	public sealed class iPhoneSettings
	{
		public static bool screenCanDarken = true;
	}

	public sealed class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Host.DeviceId; } }
	}

	public sealed class Application
	{
		internal static string s_LoadedLevelName = "";
		internal static int s_LoadedLevel = -1;

		static string s_PersistentDataPath = Path.Combine(Path.GetTempPath(), "UnityStandIn");
		public static string persistentDataPath
		{
			get { return s_PersistentDataPath; }
			internal set { s_PersistentDataPath = value; }
		}
		public static int targetFrameRate = -1;

		public static NetworkReachability internetReachability { get { return Host.Reachability; } }
		public static string loadedLevelName { get { return s_LoadedLevelName; } }
		public static int loadedLevel { get { return s_LoadedLevel; } }

		// Loads at the end of the current frame.
		public static void LoadLevel(string name) { Engine.s_PendingLevel = name; }

		/// <summary>
		/// Unity takes the index from the order of scenes in the build settings, but this stub
		/// reads it from the number before the first underscore of a registered scene name
		/// (LevelIndex gives 3 for "3_Menu" and -1 for "Menu" or "_3"); with no match it logs an
		/// error and loads nothing.
		/// </summary>
		public static void LoadLevel(int index)
		{
			foreach (string name in Host.s_Scenes.Keys)
			{
				if (LevelIndex(name) == index) { LoadLevel(name); return; }
			}
			Debug.LogError("LoadLevel: no scene with index " + index);
		}

		internal static int LevelIndex(string name)
		{
			int us = name.IndexOf('_');
			int n;
			if (us > 0 && int.TryParse(name.Substring(0, us), out n)) return n;
			return -1;
		}

		internal static void DoLoadLevel(string name)
		{
			foreach (GameObject g in Engine.s_Objects.ToArray())
			{
				if (g.m_Destroyed || g.m_Transform.m_Parent != null || g.m_AssetRoot || g.m_DontDestroy) continue;
				Engine.DestroyNow(g);
			}
			Engine.Compact();
			s_LoadedLevelName = name;
			s_LoadedLevel = LevelIndex(name);
			Action build;
			if (Host.s_Scenes.TryGetValue(name, out build))
			{
				Engine.BeginDefer();
				try { build(); }
				finally { Engine.EndDefer(); }
			}
			else
			{
				// Unity logs an error and keeps the current scene when the name is not in the
				// build, but this stub has already destroyed the old root objects and goes on with
				// an empty scene.
				Debug.Log("LoadLevel: no scene builder registered for '" + name + "'; the scene is empty.");
			}
			Engine.Broadcast("OnLevelWasLoaded", s_LoadedLevel, true);
			Engine.Compact();
		}

		public static void Quit()
		{
			Engine.Broadcast("OnApplicationQuit", null, false);
			Host.QuitRequested = true;
		}

		// The renderer is missing: a small blank PNG.
		public static void CaptureScreenshot(string filename)
		{
			string path = Path.Combine(persistentDataPath, filename);
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllBytes(path, BlankPng(4, 4));
		}

		internal static byte[] BlankPng(int w, int h)
		{
			MemoryStream raw = new MemoryStream();
			for (int y = 0; y < h; y++)
			{
				raw.WriteByte(0);
				for (int x = 0; x < w * 3; x++) raw.WriteByte(0);
			}
			MemoryStream z = new MemoryStream();
			using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true))
			{
				raw.Position = 0;
				raw.CopyTo(zs);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			BigEndian(ihdr, 0, (uint)w);
			BigEndian(ihdr, 4, (uint)h);
			ihdr[8] = 8;
			ihdr[9] = 2;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, uint v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFFu;
			for (int i = 4; i < 8; i++) crc = Crc(crc, head[i]);
			foreach (byte b in data) crc = Crc(crc, b);
			byte[] tail = new byte[4];
			BigEndian(tail, 0, crc ^ 0xFFFFFFFFu);
			s.Write(tail, 0, 4);
		}

		static uint Crc(uint crc, byte b)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
			return crc;
		}
	}
}
