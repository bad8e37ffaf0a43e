// Stand-in for the Unity engine's AudioClip and AudioSource: they keep their state; nothing is heard.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		[SerializeField]
		float m_Length = 1f;

		internal AudioClip() { }

		internal AudioClip(string name, float length)
		{
			this.name = name;
			m_Length = length;
		}

		public float length { get { return m_Length; } }
	}

	public sealed class AudioSource : Behaviour
	{
		[SerializeField] AudioClip m_Clip;
		[SerializeField] float m_Volume = 1f;
		[SerializeField] float m_Pitch = 1f;
		[SerializeField] float m_PanLevel = 1f;
		[SerializeField] bool m_Loop;
		[SerializeField] bool m_PlayOnAwake = true;
		[SerializeField] bool m_Mute;
		bool m_IsPlaying;

		public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
		public float panLevel { get { return m_PanLevel; } set { m_PanLevel = value; } }
		public bool loop { get { return m_Loop; } set { m_Loop = value; } }
		public bool playOnAwake { get { return m_PlayOnAwake; } set { m_PlayOnAwake = value; } }
		public bool mute { get { return m_Mute; } set { m_Mute = value; } }
		public bool isPlaying { get { return m_IsPlaying; } }

		/// <summary>
		/// isPlaying stays true until Pause or Stop, unlike Unity, where it turns false once a
		/// non-looping clip ends.
		/// </summary>
		public void Play() { m_IsPlaying = true; }

		public void Pause() { m_IsPlaying = false; }

		public void Stop() { m_IsPlaying = false; }

		/// <summary>
		/// Plays nothing here, unlike Unity, which plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }

		internal override void EngineEnabled()
		{
			if (m_PlayOnAwake && m_Clip != null) Play();
		}
	}
}
