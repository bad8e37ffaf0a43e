/*
 * Moves a bullet along its up direction while the game timer runs, and destroys it once it leaves
 * the background bounds.
 */
using UnityEngine;

public class Weapon_Bullet : MonoBehaviour {

	public float	Speed;


	void Start () {

		// Fever level 1 speeds the bullet up 1.75 times; level 2 doubles its speed.
		if(Mng_Score.instance.OnFever == 1){
			Speed = Speed * 1.75f;
		}
		else if(Mng_Score.instance.OnFever == 2){
			Speed = Speed * 2.0f;
		}
	}

	void FixedUpdate () {

		if(!Mng_Timer.OnTimer){
			return;
		}

		transform.position += transform.up * Speed * Time.deltaTime;

		if( !Mng_BG.IsInBackGround( transform.position , 1.05f) ){
			Destroy(gameObject);
		}
	}
}
