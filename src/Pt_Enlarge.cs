/*
 * Grows an object uniformly from StartingSize at Speed units per second and destroys it once its
 * size reaches MaxSize.
 */
using UnityEngine;

public class Pt_Enlarge : MonoBehaviour {
	
	public float	StartingSize;	
	public float	Speed;
	public float	MaxSize;
	
	float TmpSize;
	// Use this for initialization
	void Start () {
		
		// This replaces any scale the object already had instead of multiplying it.
		transform.localScale = Vector3.one * StartingSize;
		
		TmpSize = StartingSize;
	}
	
	void FixedUpdate () {
		
		TmpSize += Speed * Time.deltaTime;
		transform.localScale = Vector3.one * TmpSize;

		if(TmpSize >= MaxSize){
			Die();
		}
		
	}

	void Die(){
		Destroy(gameObject);
	}
}
