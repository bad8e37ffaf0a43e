/*
 * A weapon pickup that scales in over half a second and, after 15 seconds, shrinks away and
 * removes itself. When picked up, it first spawns its weapon prefab at local point (0, 0, 10).
 * Every removal lowers Spawner_Weapons.CountOfWeaponIcons by one.
 */
using UnityEngine;

public class WeaponIcon: MonoBehaviour
{
	public GameObject Pf_Weapon;

	void Start()
	{
		transform.localScale = Vector3.zero;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easeType", "easeOutBack", "oncomplete", "Init"));
		Invoke("BeSmall", 15f);
	}
	
	void Init()
	{
		
	}
	
	public void SpawnWeaponEffect()
	{
		if (Pf_Weapon != null) {
			Instantiate(Pf_Weapon, transform.TransformPoint(0, 0, 10), Quaternion.identity);
		}
		
		Die();
	}
	
	void BeSmall()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 1, "easeType", "easeinback", "oncomplete", "Die"));
	}
	
	void Die()
	{
		iTween.Stop(gameObject);
		Spawner_Weapons.CountOfWeaponIcons--;
		
		Destroy(gameObject);
	}
}
