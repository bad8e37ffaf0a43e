/*
 * Blinks a button by toggling its hidden state each time more than IntervalTime seconds of frame
 * time pass.
 */
using UnityEngine;

public class Btn_Bling : MonoBehaviour {

	public	UIButton	Btn;
	public	float		IntervalTime;
	float				DeltaTime;
	
	void FixedUpdate () {

		DeltaTime += Time.deltaTime;

		if(DeltaTime > IntervalTime){

			if(Btn.IsHidden()){
				Btn.Hide(false);
			}
			else{
				Btn.Hide(true);
			}

			DeltaTime = 0.0f;
		}

	}
}
