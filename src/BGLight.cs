/*
 * Pulses PS_Light's alpha without end. Start begins a fade down to MinAlpha, and each fade
 * coroutine, once finished, schedules the opposite fade after WaitingTime through Invoke. Wiggle
 * drifts the transform back and forth on both axes around randomly chosen targets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BGLight : MonoBehaviour {

	public PackedSprite PS_Light;
	public float MinAlpha;
	public float FadeTime;
	public float WaitingTime;

	private Transform TfMy;
	public float WiggleSpeed;
	public float WiggleRadius;
	private Vector2 TmpTargetPos;
	private Vector2 TmpSpeed;

	void Start () {
		TfMy = transform;
		TmpSpeed = Vector2.one * WiggleSpeed;
		FadeOut();
	}

	void FadeIn(){
		StartCoroutine(FadeInCoroutine(PS_Light, FadeTime));
	}
	
	IEnumerator FadeInCoroutine(PackedSprite PS, float FadeTime){
		float alphaInitial = PS.Color.a;
		float time = 0f;
		// Alpha rises linearly from its value at the start toward 1, and the loop stops early if
		// the sprite has been destroyed.
		while(time <= FadeTime && PS != null){
			time += Time.deltaTime;
			float timePercent = time / FadeTime;
			Color TmpColor = PS.Color;
			TmpColor.a = alphaInitial + ((1f- alphaInitial) * timePercent);
			PS.Color = TmpColor;
			yield return new WaitForSeconds(0.01f);
		}
		// Invoking by name re-enters FadeOut, which closes the endless fade-out and fade-in cycle.
		Invoke("FadeOut", WaitingTime);
	}
	
	void FadeOut(){
		StartCoroutine(FadeOutCoroutine(PS_Light, FadeTime));
	}
	
	IEnumerator FadeOutCoroutine(PackedSprite PS, float timeFade){
		float alphaInitial = PS.Color.a;
		float time = 0f;
		while(time <= timeFade && PS != null){
			time += Time.deltaTime;
			float timePercent = time / timeFade;

			Color TmpColor = PS.Color;
			// Example: starting alpha 1 and MinAlpha 0.3, halfway through gives 1 - 0.7 * 0.5 =
			// 0.65.
			TmpColor.a = alphaInitial - ((alphaInitial - MinAlpha) * timePercent);
			PS.Color = TmpColor;
			yield return new WaitForSeconds(0.02f);
		}
		Invoke("FadeIn", WaitingTime);
	}

	/// <summary>
	/// Each axis moves at its own speed until it passes its target. It then reverses at 0.9 to 1.1
	/// times WiggleSpeed and picks a new target on the opposite side of zero, within WiggleRadius.
	/// Targets are world coordinates, so the drift centres on the world origin.
	/// </summary>
	void Wiggle () {
		TfMy.Translate(TmpSpeed.x * Time.deltaTime, TmpSpeed.y * Time.deltaTime, 0, Space.World);

		if(TmpSpeed.x > 0){
			if(TfMy.position.x > TmpTargetPos.x){//reverse
				TmpSpeed.x = -Random.Range(0.9f, 1.1f) * WiggleSpeed;
				TmpTargetPos.x = Random.Range(-1f, 0f) * WiggleRadius;
			}
		}else{
			if(TfMy.position.x < TmpTargetPos.x){//reverse
				TmpSpeed.x = Random.Range(0.9f, 1.1f) * WiggleSpeed;
				TmpTargetPos.x = Random.Range(0f, 1f) * WiggleRadius;
			}
		}
		if(TmpSpeed.y > 0){
			if(TfMy.position.y > TmpTargetPos.y){//reverse
				TmpSpeed.y = -Random.Range(0.9f, 1.1f) * WiggleSpeed;
				TmpTargetPos.y = Random.Range(-1f, 0f) * WiggleRadius;
			}
		}else{
			if(TfMy.position.y < TmpTargetPos.y){//reverse
				TmpSpeed.y = Random.Range(0.9f, 1.1f) * WiggleSpeed;
				TmpTargetPos.y = Random.Range(0f, 1f) * WiggleRadius;
			}
		}
	}
}
