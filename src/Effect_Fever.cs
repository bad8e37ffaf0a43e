/*
 * Shows a notice sprite at the world origin that fades in and shrinks from three times ScreenRate
 * down to ScreenRate. It then holds briefly, and finally grows and fades out until the object
 * destroys itself. State drives Update: 1 shrinks, 0 waits for the Hide invoke, and 2 grows. The
 * fade coroutines run alongside and only change the sprite's alpha.
 */
using UnityEngine;
using System.Collections;

public class Effect_Fever : MonoBehaviour
{
	public PackedSprite PS_Notice;

	int State;

	float AnimSpeed ;

	float SizeRate;

	void Start ()
	{
		transform.position = Vector3.zero;

		SizeRate = 3.0f * AManager.instance.ScreenRate ;

		transform.localScale *= SizeRate ;

		AnimSpeed = 4.0f * AManager.instance.ScreenRate ;

		Color TmpColor = PS_Notice.Color;
		TmpColor.a = 0f;
		PS_Notice.Color = TmpColor;
				
		StartCoroutine (FadeInCoroutine (PS_Notice, 0.5f));

		State = 1;
	}

	void Update ()
	{
		if (State == 1) {

			SizeRate -= Time.deltaTime * AnimSpeed ;
			// Clamping at ScreenRate ends the shrink; with ScreenRate 1 and AnimSpeed 4, scale
			// goes from 3 to 1 in half a second, matching the fade-in.
			if( SizeRate <= AManager.instance.ScreenRate ) {
				SizeRate = AManager.instance.ScreenRate ;
				State = 0;
				Invoke ("Hide", 0.75f);
			}

			PS_Notice.transform.localScale = Vector3.one * SizeRate ;

		} else if (State == 2) {

			SizeRate += Time.deltaTime * AnimSpeed ;
			// From ScreenRate 1 at speed 4 this takes one second, longer than the 0.75 s fade-out,
			// so the sprite is already transparent when destroyed.
			if( SizeRate > 5.0f ) {
				Destroy(this.gameObject) ;
			}

			PS_Notice.transform.localScale = Vector3.one * SizeRate ;
			
		}
	}

	void Hide ()
	{
		StartCoroutine (FadeOutCoroutine (PS_Notice, 0.75f));
		State = 2;
	}

	IEnumerator FadeInCoroutine (PackedSprite TmpPS, float FadeInOutTime)
	{

		float alphaInitial = TmpPS.Color.a;
		float time = 0f;
		Color TmpColor ;
		while (time <= FadeInOutTime) {
			time += Time.deltaTime;
			float timePercent = time / FadeInOutTime;
			TmpColor = TmpPS.Color;
			TmpColor.a = alphaInitial + (1f - alphaInitial) * timePercent;
			TmpPS.Color = TmpColor;
			yield return new WaitForSeconds (0.01f);
		}
				
		TmpColor = TmpPS.Color;
		TmpColor.a = 1f;
		TmpPS.Color = TmpColor;

	}

	IEnumerator FadeOutCoroutine (PackedSprite TmpPS, float FadeInOutTime)
	{
		float alphaInitial = TmpPS.Color.a;
		float time = 0f;
		Color TmpColor ;
		while (time <= FadeInOutTime) {
			time += Time.deltaTime;
			float timePercent = time / FadeInOutTime;
			TmpColor = TmpPS.Color;
			TmpColor.a = alphaInitial - alphaInitial * timePercent ;
			TmpPS.Color = TmpColor;
			yield return new WaitForSeconds (0.01f);
		}

		TmpColor = TmpPS.Color;
		TmpColor.a = 0f;
		TmpPS.Color = TmpColor;
	}
}
