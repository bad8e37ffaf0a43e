/*
 * Plays one sound clip on its own object and then destroys that object. The object survives scene
 * loads until it destroys itself. Init reads DelayTime, so SetOption must be called before Init
 * for a delay to apply. With no SetOption call, DelayTime stays 0 and the clip plays at once.
 */
using UnityEngine;

public class OneShot_Audio : MonoBehaviour 
{
    public AudioSource EffectAudioSource;
    private float DelayTime;

    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public void SetOption(float TmppanLevel, float TmpDelayTime)
    {
        EffectAudioSource.panLevel = TmppanLevel;
        DelayTime = TmpDelayTime;
    }

	public void SetVolume(float TmpVolume)
	{
		EffectAudioSource.volume = TmpVolume;
	}
    public void Init(string TmpStr)
    {
		EffectAudioSource.clip = (AudioClip)Resources.Load(TmpStr, typeof(AudioClip));
        if (DelayTime > 0)
        {
            // A positive delay defers both playback and the later self-destruction.
            Invoke("PlayAudio", DelayTime);
        }
        else
        {
            PlayAudio();
        }
    }

    public void Init(string TmpStr, float Volume)
    {
		EffectAudioSource.clip = (AudioClip)Resources.Load(TmpStr, typeof(AudioClip));
        EffectAudioSource.volume = Volume;
        if (DelayTime > 0)
        {
            Invoke("PlayAudio", DelayTime);
        }
        else
        {
            PlayAudio();
        }
    }

    void PlayAudio()
    {
        if (EffectAudioSource.clip != null)
        {
            EffectAudioSource.Play();
			// Destroys the object once the clip has finished.
			Invoke( "Die", EffectAudioSource.clip.length );
        }
        else
        {
			// A clip that failed to load still removes the object at once.
			Die();
        }
    }

    void Die()
    {
        Destroy(this.gameObject);
    }
}
