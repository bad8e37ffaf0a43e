/*
 * Pulses an object's scale between StartingSize and MaxSize times its screen-adjusted base scale.
 * The growth direction reverses at either bound.
 */
using UnityEngine;

public class Pt_Buff : MonoBehaviour {
	public float StartingSize;	
	public float Speed;
	public float MaxSize;
	
	Vector3 DefaultSize;

	float TmpSize;
	// Use this for initialization
	void Start () {
		transform.localScale = transform.localScale * AManager.instance.ScreenRate;

		DefaultSize = transform.localScale;
		
		transform.localScale = transform.localScale * StartingSize;



		// The pulse rate is multiplied by the screen rate, just as the base scale is.
		Speed *= AManager.instance.ScreenRate;

		TmpSize = StartingSize;
	}
	
	void FixedUpdate () {

		TmpSize += Speed * Time.deltaTime;

		// Scale is applied before the clamping below, so one step can go slightly past a bound.
		transform.localScale = DefaultSize * TmpSize;


		if(TmpSize > MaxSize){
			TmpSize = MaxSize;
			Speed *= -1.0f;

		}

		if(TmpSize < StartingSize){
			TmpSize = StartingSize;
			Speed *= -1.0f;
		}


	}
}
