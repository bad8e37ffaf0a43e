/*
 * At Start, creates a 2D AudioSource at half volume loaded with the get_coin clip. The three star
 * particle prefabs are only held here as references.
 */
using UnityEngine;



public class Mng_Wing : MonoBehaviour
{
	public GameObject Pt_GetStarBronze;	
	public GameObject Pt_GetStarSilver;	
	public GameObject Pt_GetStarGold;


	AudioSource EffectAudioSource;
	//======================================================
	void InitAudio()
	{
		EffectAudioSource = gameObject.AddComponent("AudioSource") as AudioSource;
		EffectAudioSource.clip = Resources.Load("Audios/5_GoldTime/get_coin", typeof(AudioClip)) as AudioClip;
		EffectAudioSource.panLevel = 0;
		EffectAudioSource.loop = false;
		EffectAudioSource.volume = 0.5f;
		EffectAudioSource.playOnAwake = false;
	}
	void Start()
	{
		InitAudio();
	}
}
