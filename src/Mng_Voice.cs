/*
 * Plays character voice lines through a single 2D AudioSource, with clips chosen at random for
 * damage and attacks. Init must run before either play method, because the source is created
 * there. Each play replaces whatever clip was sounding.
 */
using UnityEngine;


public class Mng_Voice : MonoBehaviour
{
	public AudioClip[] Voice_Damaged;
	public AudioClip[] Voice_NormalAttack;
	public AudioClip Voice_Bomb;
	public AudioClip Voice_Ice;
	public AudioClip Voice_Tornado;
	public AudioClip Voice_Thunder;
	public AudioClip Voice_Whirlpool;
	public AudioClip Voice_Laser;
	public AudioClip Voice_Gun;
	public AudioClip Voice_Rocket;
	
	AudioSource EffectAudioSource;
	//======================================================
	void InitAudio()
	{
		EffectAudioSource = gameObject.AddComponent("AudioSource") as AudioSource;
		EffectAudioSource.panLevel = 0;
		EffectAudioSource.loop = false;
		EffectAudioSource.volume = 1;
		EffectAudioSource.playOnAwake = false;
	}
	public void Init()
	{
		InitAudio();
	}

	public void Play_Voice_Damaged()
	{
		
		float RandomRate = Random.Range(0.0f, 1.0f);
		// A voice line plays on about 75% of hits. Random.Range with ints excludes the upper
		// bound, so any array index can be picked.
		if(RandomRate > 0.25f)
		{
			EffectAudioSource.clip = Voice_Damaged[Random.Range(0, Voice_Damaged.Length)];
			EffectAudioSource.Play();
		}
	}
	public void Play_Voice_Attack(int TmpType)
	{
		float RandomRate = Random.Range(0.0f, 1.0f);
		if(RandomRate > 0.3f)
		{
			RandomRate = Random.Range(0.0f, 1.0f);
			// About 70% of calls produce a voice line: 21% use a generic attack clip and 49% use
			// the weapon's own clip. A type outside 0 to 7 replays the source's previous clip.
			if(RandomRate > 0.7f)
			{
				EffectAudioSource.clip = Voice_NormalAttack[Random.Range(0, Voice_NormalAttack.Length)];
			}
			else
			{
				switch(TmpType)
				{
					case 0:
						EffectAudioSource.clip = Voice_Bomb;
						break;
					case 1:
						EffectAudioSource.clip = Voice_Ice;
						break;
					case 2:
						EffectAudioSource.clip = Voice_Tornado;
						break;
					case 3:
						EffectAudioSource.clip = Voice_Thunder;					
						break;
					case 4:
						EffectAudioSource.clip = Voice_Whirlpool;
						break;
					case 5:
						EffectAudioSource.clip = Voice_Laser;
						break;
					case 6:
						EffectAudioSource.clip = Voice_Gun;
						break;
					case 7:
						EffectAudioSource.clip = Voice_Rocket;
						break;
				}
			}
			
			EffectAudioSource.Play();
		}
	}
}
