/*
 * Scales a particle system's start size once, by the screen rate from AManager.
 */
using UnityEngine;

public class InitParticleSystem : MonoBehaviour {

	// Use this for initialization
	void Start () {


		ParticleSystem TmpParticle = this.GetComponent<ParticleSystem>();
		TmpParticle.startSize = TmpParticle.startSize * AManager.instance.ScreenRate;




	}
	

}
