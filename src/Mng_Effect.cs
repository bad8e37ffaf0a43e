/*
 * Spawns one-shot visual effects at given points and plays a matching sound through three 2D
 * AudioSources that it builds for itself at Start. Callers reach it through the static instance,
 * which is found in the scene once and cached until the application quits. Sounds play only while
 * Setting.OnEffectAudio is true. The ice-cube effect is created through EtcSpriteManager rather
 * than Instantiate and plays no sound.
 */
using UnityEngine;



public class Mng_Effect : MonoBehaviour
{
	private static Mng_Effect s_Instance = null;
	/// <summary>
	/// The first read searches the scene and later reads return the cached object. If no Mng_Effect
	/// exists, the search repeats on every read and returns null.
	/// </summary>
	public static Mng_Effect instance{ get{ if(s_Instance == null) s_Instance = FindObjectOfType(typeof(Mng_Effect)) as Mng_Effect;	return s_Instance;}}
	void OnApplicationQuit()	{	s_Instance = null;	}
	
	
	//======================================================
	public GameObject Pf_BlackAsh;
	public GameObject Pf_Electricity;
	public GameObject Pf_HitWhite;
	public GameObject Pf_IceCube;
	public GameObject Pf_IcePowder;

	public AudioSource AS_Explosion;
    public AudioSource AS_IceBreak;
    public AudioSource AS_Suction;
	void Start()
	{
		// 음향 셋팅
		InitAudio();

	}	
	/// <summary>
	/// These sources replace any that were assigned in the inspector, so effect calls that play a
	/// sound need Start to have run first. A panLevel of 0 makes each source play in 2D.
	/// </summary>
	void InitAudio()
	{
		// 효과음
		//------------------------------------------------
		AS_Explosion = gameObject.AddComponent("AudioSource") as AudioSource;
		AS_Explosion.clip = Resources.Load("Audios/Play/Effects/Explosion", typeof(AudioClip)) as AudioClip;
        AS_Explosion.panLevel = 0;
        AS_Explosion.loop = false;
		AS_Explosion.volume = 1.0f;
        AS_Explosion.playOnAwake = false;
		//------------------------------------------------
        AS_IceBreak = gameObject.AddComponent("AudioSource") as AudioSource;
        AS_IceBreak.clip = Resources.Load("Audios/Play/Effects/IcePowder", typeof(AudioClip)) as AudioClip;
        AS_IceBreak.panLevel = 0;
        AS_IceBreak.loop = false;
        AS_IceBreak.volume = 1.0f;
        AS_IceBreak.playOnAwake = false;
		//------------------------------------------------
        AS_Suction = gameObject.AddComponent("AudioSource") as AudioSource;
        AS_Suction.clip = Resources.Load("Audios/Play/Effects/Suction", typeof(AudioClip)) as AudioClip;
        AS_Suction.panLevel = 0;
        AS_Suction.loop = false;
        AS_Suction.volume = 1.0f;
        AS_Suction.playOnAwake = false;
	}
	//======================================================
	public void CreateParticle_BlackAsh(Vector3 SpawnPos, Vector3 TargetPos)
	{
		// The prefab faces from the spawn point toward the target. For example, spawn (0,0,0) and
		// target (0,0,10) give the identity rotation.
		Instantiate(Pf_BlackAsh, SpawnPos, Quaternion.LookRotation(TargetPos - SpawnPos, Vector3.up));
		if(Setting.OnEffectAudio == true)
			AS_Explosion.Play();
	}
	public void CreateParticle_Electricity(Vector3 SpawnPos, Vector3 TargetPos)
	{
		Instantiate(Pf_Electricity, SpawnPos, Quaternion.LookRotation(TargetPos - SpawnPos, Vector3.up));
		if(Setting.OnEffectAudio == true)
			AS_Explosion.Play();
	}
	public void CreateParticle_HitWhite(Vector3 SpawnPos)
	{
		Instantiate(Pf_HitWhite, SpawnPos, Quaternion.identity);
		if(Setting.OnEffectAudio == true)
			AS_Explosion.Play();
	}
	public void CreateParticle_IceCube(Transform TmpTf)
	{
		
		// If the created sprite has no IceCube component, GetComponent returns null and Init is
		// skipped. Otherwise Init receives the source transform.
		IceCube TmpIceCube = EtcSpriteManager.SM.CreateSprite(Pf_IceCube, TmpTf.position, TmpTf.rotation).GetComponent<IceCube>();
		if(TmpIceCube != null)
			TmpIceCube.Init(TmpTf);
	}
	public void CreateParticle_IcePowder(Vector3 SpawnPos)
	{
		Instantiate(Pf_IcePowder, SpawnPos, Quaternion.identity);
		if(Setting.OnEffectAudio == true)
		    AS_IceBreak.Play();
	}
}
