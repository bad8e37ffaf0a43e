/*
 * Fades every sprite in PS_Alert from its current alpha to zero over FadeInOutTime seconds, with
 * one coroutine per sprite, then destroys the object.
 */
using UnityEngine;
using System.Collections;

public class Pt_RedAlert : MonoBehaviour {

	public float FadeInOutTime;

	public PackedSprite[] PS_Alert = new PackedSprite[4];

	void Start () {

		for(var i=0; i < PS_Alert.Length; i++){
			StartCoroutine("BtnFadeOutCoroutine",PS_Alert[i]);
		}

		// Die is also scheduled at 110% of the fade time. Whichever runs first, Die or the first
		// finished coroutine, destroys the object, and that stops the remaining coroutines.
		Invoke("Die",FadeInOutTime * 1.1f );
	}



	IEnumerator BtnFadeOutCoroutine(PackedSprite PS){
		
		float alphaInitial = PS.Color.a;
		float time = 0.0f;
		Color TmpColor;
		while (time <= FadeInOutTime)
		{
			
			time += Time.deltaTime;
			
			float timePercent = time / FadeInOutTime;
			TmpColor = PS.Color;
			TmpColor.a = alphaInitial - alphaInitial * timePercent;
			
			PS.Color = TmpColor;
			
			
			yield return new WaitForSeconds(0.01f);
		}
		TmpColor = PS.Color;
		TmpColor.a = 0.0f;
		PS.Color = TmpColor;


		Destroy(gameObject);
	}

	void Die(){
		Destroy(gameObject);
	}
}
