/*
 * Spins the object around its local z axis at SpeedRot degrees per second.
 */
using UnityEngine;

public class Pt_Rotate : MonoBehaviour {


	public	float		SpeedRot;


	void FixedUpdate () {


		transform.Rotate( 0.0f, 0.0f, SpeedRot * Time.deltaTime );
	
	}
}
