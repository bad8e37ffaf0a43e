/*
 * Fades a button's alpha from zero up to full over FadeInOutTime seconds, then back down to zero,
 * and destroys its own game object at the end. Init must be called to set the duration and start
 * the chain. The fade-in coroutine starts the fade-out by name when it finishes.
 */
using UnityEngine;
using System.Collections;

public class FadeInOutWall : MonoBehaviour {

	public UIButton Btn_Bling;

	float FadeInOutTime;

	public void	Init ( float TmpFadeInOutTime ) {


		// Alpha is reset to zero first because the fade-in coroutine reads the starting alpha and
		// ramps from there to 1.
		Color ColorBtn = Btn_Bling.Color;
		ColorBtn.a = 0.0f;
		Btn_Bling.Color = ColorBtn;
	
		FadeInOutTime = TmpFadeInOutTime;
		StartCoroutine("BtnFadeInCoroutine",Btn_Bling);
	}
		
	IEnumerator BtnFadeInCoroutine(UIButton Btn){

		float alphaInitial = Btn.Color.a;
		float time = 0.0f;
		Color TmpColor;
		while (time <= FadeInOutTime)
		{

			time += Time.deltaTime;

			// On the last step time can pass FadeInOutTime, so the percent can exceed 1; alpha is
			// set to an exact value after each loop ends.
			float timePercent = time / FadeInOutTime;
			TmpColor = Btn.Color;
			TmpColor.a = alphaInitial + (1.0f - alphaInitial) * timePercent;

			Btn.Color = TmpColor;


			yield return new WaitForSeconds(0.01f);
		}
		TmpColor = Btn.Color;
		TmpColor.a = 1.0f;
		Btn.Color = TmpColor;


		StartCoroutine("BtnFadeOutCoroutine",Btn_Bling);
	}


	IEnumerator BtnFadeOutCoroutine(UIButton Btn){
	
		float alphaInitial = Btn.Color.a;
		float time = 0.0f;
		Color TmpColor;
		while (time <= FadeInOutTime)
		{

			time += Time.deltaTime;

			float timePercent = time / FadeInOutTime;
			TmpColor = Btn.Color;
			TmpColor.a = alphaInitial - alphaInitial * timePercent;

			Btn.Color = TmpColor;


			yield return new WaitForSeconds(0.01f);
		}
		TmpColor = Btn.Color;
		TmpColor.a = 0.0f;
		Btn.Color = TmpColor;

		Destroy(gameObject);
	}
}
