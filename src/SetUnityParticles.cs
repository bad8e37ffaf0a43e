/*
 * Scales a legacy particle emitter's sizes and velocities by the screen rate once at start. When
 * that rate is exactly 1, the work is skipped.
 */
using UnityEngine;

public class SetUnityParticles : MonoBehaviour {

	public ParticleEmitter PE;

	

	void Start () {

		float TmpScreenRate = AManager.instance.ScreenRate;

		if( TmpScreenRate == 1.0f ){
			return;
		}
		PE.minSize *= TmpScreenRate;
		PE.maxSize *= TmpScreenRate;

		PE.worldVelocity *= TmpScreenRate;
		PE.localVelocity *= TmpScreenRate;
		PE.rndVelocity *= TmpScreenRate;



	}
}
