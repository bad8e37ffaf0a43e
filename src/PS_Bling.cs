/*
 * Blinks a packed sprite by toggling its hidden state whenever more than IntervalTime seconds of
 * frame time pass, then restarting the count.
 */
using UnityEngine;

public class PS_Bling : MonoBehaviour {

	public	PackedSprite	PS;
	public	float		IntervalTime;
	float				DeltaTime;

	void FixedUpdate () {
		
		DeltaTime += Time.deltaTime;
		
		if(DeltaTime > IntervalTime){
			
			if(PS.IsHidden()){
				PS.Hide(false);
			}
			else{
				PS.Hide(true);
			}
			
			DeltaTime = 0.0f;
		}
		
	}
}
