/*
 * Keeps one music manager alive across scene loads and drives a music source and an ambience
 * source from clips loaded by path. Awake destroys the game object of every other Mng_BGM it
 * finds. Each level load then restarts a self-rescheduling ambience loop and picks music by scene.
 * CurrentSceneIndex records the last music group, 1 for logo and menu and 2 for play, so going
 * from logo to menu keeps the same track. Playback follows the static Setting values: BGMState 1
 * allows music and OnEffectAudio allows ambience.
 */
using UnityEngine;

public class Mng_BGM : MonoBehaviour {

	private int CurrentSceneIndex = 0;

    public AudioSource BGMAudioSource;	
	public AudioSource AmbienceAudioSource;
	

	// Use this for initialization
	void Awake()
	{
		Mng_BGM[] AudioScript = FindObjectsOfType(typeof(Mng_BGM)) as Mng_BGM[];
		if(AudioScript != null && AudioScript.Length > 0)
		{
			for(int i = 0; i < AudioScript.Length; i++)
			{
				if(AudioScript[i] != this)
				{
					Destroy(AudioScript[i].gameObject);
				}
			}
		}
		
		// Music volume is set to 0.3 on every Awake, replacing the inspector value.
		BGMAudioSource.volume = 0.3f;
        DontDestroyOnLoad(this);
    }
	
	public void Ambience()
	{
		// OnLevelWasLoaded also calls this, so cancelling first leaves at most one pending call.
		CancelInvoke("Ambience");
		AmbienceAudioSource.Stop();
		// Integer Random.Range excludes its upper bound, so the clip name is 0 or 1.
		AudioClip SoundFile = (AudioClip)Resources.Load("Audios/Ambience/"+Random.Range(0,2).ToString(),typeof(AudioClip));
		if(SoundFile != null)
		{
			AmbienceAudioSource.clip = SoundFile;
			if(Setting.OnEffectAudio == true)
			{
				AmbienceAudioSource.Play();
			}
		}
		
		// Calls itself again once the clip has run, so ambience loops with a fresh random pick
		// each time.
		Invoke("Ambience",SoundFile.length);
	}
	
	void OnLevelWasLoaded(int level) 
    {
        Ambience();

		switch(level)
		{
			case (int)ESceneIndex.eLogo:
			case (int)ESceneIndex.eMenu:
				if(BGMAudioSource != null && CurrentSceneIndex != 1)
				{
					CurrentSceneIndex = 1;
					BGMAudioSource.Stop();
					AudioClip SoundFile = (AudioClip)Resources.Load("Audios/BGM/Menu/"+"0",typeof(AudioClip));
					if(SoundFile != null)
					{
						BGMAudioSource.clip = SoundFile;
						if(Setting.BGMState == 1)
						{
							BGMAudioSource.Play();
						}
					}
				}
				break;
			case (int)ESceneIndex.ePlay:
				if(BGMAudioSource != null && CurrentSceneIndex != 2)
				{
					CurrentSceneIndex = 2;
					BGMAudioSource.Stop();
				}
				break;
		}
	}
    

    public void SetVolume(float Volume)
    {
        if (BGMAudioSource != null)
        {
            BGMAudioSource.volume = Volume;
        }
    }

	public void TurnOnPlayBGM()
	{
		if(BGMAudioSource == null)
		{
			return;
		}
		
		// Picks play-scene track 0 or 1 at random. It does not stop the current clip first.
		AudioClip SoundFile = (AudioClip)Resources.Load("Audios/BGM/Play/"+Random.Range(0,2).ToString(),typeof(AudioClip));
		if(SoundFile != null)
		{
			BGMAudioSource.clip = SoundFile;
			if(Setting.BGMState == 1)
			{
				BGMAudioSource.Play();
			}
		}
	}
	public void PauseOnBGM()
	{		
		if(Setting.BGMState == 0)
		{
			return;
		}
		
		if(BGMAudioSource == null)
		{
			return;
		}
		BGMAudioSource.Pause();
	}
	public void PauseOffBGM()
	{
		if(BGMAudioSource == null)
		{
			return;
		}
		
		// Resumes only when music is enabled and the source is not already playing.
		if(Setting.BGMState == 1 && !BGMAudioSource.isPlaying) 
		{
			BGMAudioSource.Play();
		}
	}
}
