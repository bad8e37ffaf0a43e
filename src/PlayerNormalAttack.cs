/*
 * Fires normal weapons at missiles by growing a trigger area. Every IntervalTimeOfFire seconds,
 * FixedUpdate starts a search and the object's scale grows from zero. Each "MissileNormal" the
 * trigger meets gets a weapon aimed at it, until CountOfFire shots have been fired and the area
 * shrinks back to zero. SetWeapon must run first to load the prefab and set the shot count.
 */
using UnityEngine;

public class PlayerNormalAttack : MonoBehaviour {
	GameObject Pf_NormalWeapon;
	Transform TfMy;
	bool FindingTarget = false;
	float TmpSize;
	
	int CurrentCount;
	int CountOfFire;
	
	float DeltaTimeOfFire;
	public float IntervalTimeOfFire;
	
	int CharacterType;
	void Start () {
		TfMy = transform;
	}
	public void SetWeapon (int Type)
	{
		Pf_NormalWeapon = (GameObject)Resources.Load("Prefabs/Play/NormalWeapon/NormalWeapon"+Type.ToString());
		CharacterType = Type;
		if(Type == 1 || Type == 2)
			CountOfFire = 2;
		else
			CountOfFire = 1;
	}
	
	void FindTarget ()
	{
		FindingTarget = true;
		CurrentCount = 0;
		ResetSize();
	}
	void ResetSize ()
	{
		TfMy.localScale = Vector3.zero;
		TmpSize = 0;
	}
	
	void FixedUpdate () {
		if(Mng_Timer.OnTimer == false)
			return;
		
		DeltaTimeOfFire += Time.deltaTime;
		// The timer keeps counting during a search, so a new interval restarts the shot count even
		// if fewer shots were fired.
		if(DeltaTimeOfFire >= IntervalTimeOfFire){
			DeltaTimeOfFire = 0;
			FindTarget();
		}
		
		if(FindingTarget == false)
			return;
		
		// Grows 1000 units per second, for example 20 per 0.02 second physics step.
		TmpSize += Time.deltaTime*1000;
		TfMy.localScale = Vector3.one*TmpSize;
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(FindingTarget == false)
			return;
		
		if(other.tag == "MissileNormal"){
			if(Setting.OnEffectAudio == true)
				audio.Play();
			FireArrow(other.transform.position);
			CurrentCount++;
			if(CurrentCount >= CountOfFire){
				ResetSize();
				FindingTarget = false;
				// Type 1 picks 2, 3 or 4 shots for its next search, because the integer
				// Random.Range excludes its maximum.
				if(CharacterType == 1)
					CountOfFire = Random.Range(2, 5);
			}
		}
	}
	void FireArrow (Vector3 TargetPos)
	{
		if(Pf_NormalWeapon == null)
			return;
		
		GameObject TmpEffect = (GameObject)Instantiate(Pf_NormalWeapon, transform.position, Quaternion.identity);
		FrequentFunction.LookAtTarget(TmpEffect.transform, TargetPos);
	}
}
