// Stand-in for the rest of the Unity engine the game touches: Camera, colliders, renderers, materials, textures, particles, Debug, GUI, attributes.
using System;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		[SerializeField] bool m_Orthographic;
		[SerializeField] float m_OrthographicSize = 5f;
		[SerializeField] float m_FieldOfView = 60f;

		// The enabled camera on the active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Component c in Engine.s_Components)
				{
					Camera cam = c as Camera;
					if (cam != null && !cam.m_Destroyed && cam.enabled && cam.m_GameObject.tag == "MainCamera" && cam.m_GameObject.activeInHierarchy) return cam;
				}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		public bool orthographic { get { return m_Orthographic; } set { m_Orthographic = value; } }
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }

		// Orthographic projection on x/y, whatever the camera's rotation.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float w = Screen.width, h = Screen.height;
			// The orthographic size is used even when orthographic is false, so fieldOfView has no
			// effect here, unlike Unity. Example: with the camera at the origin, size 5 and a
			// 640x960 screen, the visible half-width is 5*640/960 = 3.33, so a point at x 3.33
			// maps to sx = 1*320+320 = 640.
			float sx = (p.x - c.x) / (m_OrthographicSize * w / h) * w / 2f + w / 2f;
			float sy = (p.y - c.y) / m_OrthographicSize * h / 2f + h / 2f;
			return new Vector3(sx, sy, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			float w = Screen.width, h = Screen.height;
			float x = (s.x - w / 2f) / (w / 2f) * (m_OrthographicSize * w / h) + c.x;
			float y = (s.y - h / 2f) / (h / 2f) * m_OrthographicSize + c.y;
			return new Vector3(x, y, s.z + c.z);
		}
	}

	public abstract class Collider : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] bool m_IsTrigger;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
	}

	public sealed class SphereCollider : Collider
	{
		[SerializeField] float m_Radius = 0.5f;
		[SerializeField] Vector3 m_Center;

		public float radius { get { return m_Radius; } set { m_Radius = value; } }
		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
	}

	public sealed class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
	}

	public class Renderer : Component
	{
		[SerializeField] bool m_Enabled = true;
		[SerializeField] Material[] m_Materials = new Material[0];

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		/// <summary>
		/// Unity gives each renderer its own copy of the shared material the first time material is
		/// read, but this stub returns the stored object itself, and sharedMaterial is the same
		/// object, so a color change reaches every holder of that material.
		/// </summary>
		public Material material
		{
			get
			{
				if (m_Materials.Length == 0) m_Materials = new Material[] { new Material() };
				if (m_Materials[0] == null) m_Materials[0] = new Material();
				return m_Materials[0];
			}
			set
			{
				if (m_Materials.Length == 0) m_Materials = new Material[1];
				m_Materials[0] = value;
			}
		}

		public Material sharedMaterial { get { return material; } set { material = value; } }

		public Material[] materials
		{
			get
			{
				if (m_Materials.Length == 0) return new Material[] { material };
				return (Material[])m_Materials.Clone();
			}
			set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
		}
	}

	public sealed class TrailRenderer : Renderer
	{
		[SerializeField] float m_StartWidth = 1f;
		[SerializeField] float m_EndWidth = 1f;
		[SerializeField] float m_Time = 5f;

		public float startWidth { get { return m_StartWidth; } set { m_StartWidth = value; } }
		public float endWidth { get { return m_EndWidth; } set { m_EndWidth = value; } }
		public float time { get { return m_Time; } set { m_Time = value; } }
	}

	public class Material : Object
	{
		[SerializeField] Texture m_MainTexture;
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] Vector2 m_MainTextureOffset;

		public Material() { }

		public Material(Material source)
		{
			if (source == null) return;
			m_MainTexture = source.m_MainTexture;
			m_Color = source.m_Color;
			m_MainTextureOffset = source.m_MainTextureOffset;
			name = source.name;
		}

		public Texture mainTexture { get { return m_MainTexture; } set { m_MainTexture = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
		public Vector2 mainTextureOffset { get { return m_MainTextureOffset; } set { m_MainTextureOffset = value; } }

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			if (propertyName == "_MainTex") m_MainTextureOffset = offset;
		}

		public Vector2 GetTextureOffset(string propertyName)
		{
			return propertyName == "_MainTex" ? m_MainTextureOffset : Vector2.zero;
		}
	}

	public class Texture : Object
	{
		[SerializeField] internal int m_Width;
		[SerializeField] internal int m_Height;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public sealed class Texture2D : Texture
	{
		internal Texture2D() { }

		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}

		// True for PNG data (the size is read from its header); nothing is decoded.
		public bool LoadImage(byte[] data)
		{
			byte[] sig = { 137, 80, 78, 71, 13, 10, 26, 10 };
			// Unity also loads JPEG data, but this stub returns false for anything without the PNG
			// signature and never changes a texture's size for such data.
			if (data == null || data.Length < 8) return false;
			for (int i = 0; i < 8; i++)
			{
				if (data[i] != sig[i]) return false;
			}
			if (data.Length >= 24)
			{
				m_Width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				m_Height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			}
			return true;
		}

		/// <summary>
		/// Unity uploads the pixel changes to the GPU here, but this stub does nothing.
		/// </summary>
		public void Apply() { }
	}

	public sealed class TextAsset : Object
	{
		byte[] m_Bytes = new byte[0];

		internal TextAsset() { }

		internal TextAsset(string name, byte[] bytes)
		{
			this.name = name;
			m_Bytes = bytes;
		}

		public string text
		{
			get
			{
				int start = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return System.Text.Encoding.UTF8.GetString(m_Bytes, start, m_Bytes.Length - start);
			}
		}

		public byte[] bytes { get { return m_Bytes; } }
	}

	public sealed class ParticleSystem : Component
	{
		[SerializeField] bool m_EnableEmission = true;
		[SerializeField] float m_StartSize = 1f;
		[SerializeField] bool m_PlayOnAwake = true;
		bool m_IsPlaying;

		public bool enableEmission { get { return m_EnableEmission; } set { m_EnableEmission = value; } }
		public float startSize { get { return m_StartSize; } set { m_StartSize = value; } }
		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
		public bool isPlaying { get { return m_IsPlaying; } }

		public void Play() { m_IsPlaying = true; }
		public void Stop() { m_IsPlaying = false; }

		internal override void EngineEnabled()
		{
			if (m_PlayOnAwake) m_IsPlaying = true;
		}
	}

	// Legacy particle emitter (Unity 3).
	public class ParticleEmitter : Component
	{
		[SerializeField] bool m_Emit = true;
		[SerializeField] float m_MinSize = 0.1f;
		[SerializeField] float m_MaxSize = 0.1f;
		[SerializeField] Vector3 m_WorldVelocity;
		[SerializeField] Vector3 m_LocalVelocity;
		[SerializeField] Vector3 m_RndVelocity;

		public bool emit { get { return m_Emit; } set { m_Emit = value; } }
		public float minSize { get { return m_MinSize; } set { m_MinSize = value; } }
		public float maxSize { get { return m_MaxSize; } set { m_MaxSize = value; } }
		public Vector3 worldVelocity { get { return m_WorldVelocity; } set { m_WorldVelocity = value; } }
		public Vector3 localVelocity { get { return m_LocalVelocity; } set { m_LocalVelocity = value; } }
		public Vector3 rndVelocity { get { return m_RndVelocity; } set { m_RndVelocity = value; } }
	}

	public sealed class Debug
	{
		/// <summary>
		/// Unity sends these messages to its console and player log, but this stub writes them to
		/// standard error, with a "Warning: " or "Error: " prefix for the other two levels.
		/// </summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { LogError(exception); }
	}

	public sealed class GUI
	{
		// Immediate-mode GUI: nothing is drawn.
		public static void Label(Rect position, string text) { }
	}

	public enum TouchScreenKeyboardType
	{
		Default = 0,
		ASCIICapable = 1,
		NumbersAndPunctuation = 2,
		URL = 3,
		NumberPad = 4,
		PhonePad = 5,
		NamePhonePad = 6,
		EmailAddress = 7
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type0, m_Type1, m_Type2;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
	}
}
