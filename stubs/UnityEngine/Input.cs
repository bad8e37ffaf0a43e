// Stand-in for the Unity engine's Input (old Input Manager): one finger, mouse button 0 and keys, as the host sets them.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
		Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106,
		K = 107, L = 108, M = 109, N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116,
		U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		Menu = 319,
		Mouse0 = 323,
		Mouse1 = 324
	}

	public struct Touch
	{
		internal int m_FingerId;
		internal Vector2 m_Position;
		internal Vector2 m_DeltaPosition;
		internal TouchPhase m_Phase;

		public int fingerId { get { return m_FingerId; } }
		public Vector2 position { get { return m_Position; } }
		public Vector2 deltaPosition { get { return m_DeltaPosition; } }
		public TouchPhase phase { get { return m_Phase; } }
		/// <summary>
		/// Unity counts repeated taps, but this stub always reports 1.
		/// </summary>
		public int tapCount { get { return 1; } }
	}

	public sealed class Input
	{
		// What the host set since the last frame.
		static bool s_FingerHeld;
		static bool s_FingerPressed;
		static Vector2 s_FingerPos;
		static HashSet<KeyCode> s_PendingKeys = new HashSet<KeyCode>();
		// What this frame sees.
		static bool s_WasDown;
		static Vector2 s_LastPos;
		static int s_TouchCount;
		static Touch s_Touch;
		static Vector3 s_MousePos;
		static bool s_MouseHeld, s_MouseDown, s_MouseUp;
		static HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();

		internal static void Clear()
		{
			s_FingerHeld = s_FingerPressed = s_WasDown = false;
			s_MouseHeld = s_MouseDown = s_MouseUp = false;
			s_TouchCount = 0;
			s_MousePos = Vector3.zero;
			s_PendingKeys.Clear();
			s_Keys.Clear();
		}

		internal static void SetTouch(Vector2 position)
		{
			s_FingerHeld = true;
			s_FingerPressed = true;
			s_FingerPos = position;
		}

		internal static void ReleaseTouch() { s_FingerHeld = false; }

		internal static void PressKey(KeyCode key) { s_PendingKeys.Add(key); }

		internal static void BeginFrame()
		{
			s_Keys = s_PendingKeys;
			s_PendingKeys = new HashSet<KeyCode>();
			bool down = s_FingerHeld || s_FingerPressed;
			s_FingerPressed = false;
			s_MouseDown = s_MouseUp = false;
			if (down)
			{
				s_Touch.m_FingerId = 0;
				s_Touch.m_Position = s_FingerPos;
				s_Touch.m_DeltaPosition = s_WasDown ? s_FingerPos - s_LastPos : Vector2.zero;
				s_Touch.m_Phase = !s_WasDown ? TouchPhase.Began : (s_FingerPos != s_LastPos ? TouchPhase.Moved : TouchPhase.Stationary);
				s_TouchCount = 1;
				s_MouseDown = !s_WasDown;
				s_MouseHeld = true;
				s_MousePos = s_FingerPos;
				s_LastPos = s_FingerPos;
			}
			else if (s_WasDown)
			{
				s_Touch.m_DeltaPosition = Vector2.zero;
				s_Touch.m_Phase = TouchPhase.Ended;
				s_TouchCount = 1;
				s_MouseHeld = false;
				s_MouseUp = true;
			}
			else
			{
				s_TouchCount = 0;
				s_MouseHeld = false;
			}
			s_WasDown = down;
		}

		public static int touchCount { get { return s_TouchCount; } }

		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= s_TouchCount) throw new System.ArgumentException("Index out of bounds.");
			return s_Touch;
		}

		public static Touch[] touches { get { return s_TouchCount > 0 ? new Touch[] { s_Touch } : new Touch[0]; } }

		public static Vector3 mousePosition { get { return s_MousePos; } }

		/// <summary>
		/// Unity also reports buttons 1 and 2, but in this stub every button other than 0 gives
		/// false.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && s_MouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_MouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_MouseUp; }

		public static bool GetKeyDown(KeyCode key) { return s_Keys.Contains(key) || (key == KeyCode.Mouse0 && s_MouseDown); }
		public static bool GetKey(KeyCode key) { return s_Keys.Contains(key) || (key == KeyCode.Mouse0 && s_MouseHeld); }
		/// <summary>
		/// Unity reports the release of any key, but in this stub only Mouse0 can give true; keys
		/// set through PressKey are seen by GetKey and GetKeyDown for one frame and never by
		/// GetKeyUp.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Mouse0 && s_MouseUp; }
	}
}
