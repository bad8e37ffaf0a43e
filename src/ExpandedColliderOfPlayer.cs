/*
 * Collects pickups that touch the player's wider trigger. Bronze, silver and gold stars add 5, 10
 * or 15 star score and spawn the matching star UI prefab at the pickup's screen position. The star
 * is then destroyed, and the clip loaded in Start plays when effect audio is on. Weapon icons
 * spawn their weapon effect instead.
 */
using UnityEngine;

public class ExpandedColliderOfPlayer: MonoBehaviour
{
	public GameObject[] Pf_StarUI;
	
	void Start()
	{
		AudioClip TmpClip = (AudioClip)Resources.Load("Audios/Play/Effects/GetStar", typeof(AudioClip));
		
		if (TmpClip != null) {
			audio.clip = TmpClip;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "StarBronze") {
			Mng_Score.instance.AddStarScore(5);
			CreateStarUI(0, other.transform.position);
			Destroy(other.gameObject);
			
			if (Setting.OnEffectAudio) {
				audio.Play();
			}
		} else if (other.tag == "StarSilver") {
			Mng_Score.instance.AddStarScore(10);
			CreateStarUI(1, other.transform.position);
			Destroy(other.gameObject);
			
			if (Setting.OnEffectAudio) {
				audio.Play();
			}
		} else if (other.tag == "StarGold") {
			Mng_Score.instance.AddStarScore(15);
			CreateStarUI(2, other.transform.position);
			Destroy(other.gameObject);
			
			if (Setting.OnEffectAudio) {
				audio.Play();
			}
		} else if (other.tag == "WeaponIcon") {
			WeaponIcon TmpWeaponIcon = other.GetComponent<WeaponIcon>();
			
			if (TmpWeaponIcon != null) {
				TmpWeaponIcon.SpawnWeaponEffect();
			}
		}
	}
	
	void CreateStarUI(int Index, Vector3 SpawnPos)
	{
		// Screen pixels are shifted so that the screen centre becomes the origin, the same centred
		// layout the other UI code here uses.
		SpawnPos = Camera.mainCamera.WorldToScreenPoint(SpawnPos);
		SpawnPos.x -= Screen.width * 0.5f;
		SpawnPos.y -= Screen.height * 0.5f;
		Instantiate(Pf_StarUI[Index], SpawnPos, Quaternion.identity);
	}
}
