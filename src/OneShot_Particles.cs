/*
 * Declares a component whose fixed-step update does nothing.
 */
using UnityEngine;

public class OneShot_Particles : MonoBehaviour {
	

	void FixedUpdate () {



	}
}
