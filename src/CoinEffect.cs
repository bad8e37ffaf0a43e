/*
 * Plays a short coin animation and then loads the play scene. Start scales the object by the
 * screen rate and fades the block button in from transparent over one second. The object rises 100
 * units at a fixed speed. Past that height it widens and flattens each physics step until its
 * vertical scale drops under 0.1, then loads "3_Play".
 */
using UnityEngine;
using System.Collections;

public class CoinEffect: MonoBehaviour
{
	private float YAxisEnd;
	private float Speed;
	private bool IsLoadingScene;
	/// <summary>
	/// Length of the button fade in seconds; FadeOutCoroutine divides elapsed time by it.
	/// </summary>
	private float timeblingFade = 1f;
	public UIButton Btn_Block;
	
	void Start()
	{
		IsLoadingScene = false;
		
		Vector3 TmpPos = transform.position;
		TmpPos.z = 10f;
		transform.position = TmpPos;
		
		transform.localScale *= AManager.instance.ScreenRate;
		
		Color TmpColor = Btn_Block.Color;
		TmpColor.a = 0f;
		Btn_Block.Color = TmpColor;
		
		YAxisEnd = transform.position.y + 100f;
		Speed = 30f;
		
		StartCoroutine("FadeOutCoroutine", Btn_Block);
	}
	
	IEnumerator FadeOutCoroutine(UIButton Btn)
	{
		float alphaInitial = Btn.Color.a;
		float time = 0.0f;
		Color TmpColor;
		
		while (time <= timeblingFade) {
			time += Time.deltaTime;
			float timePercent = time / timeblingFade;
			
			TmpColor = Btn.Color;
			// Alpha climbs linearly from its start value to 1; starting at 0, it reaches 0.5 after
			// 0.5 s of the 1 s fade.
			TmpColor.a = alphaInitial + (1f - alphaInitial) * timePercent;
			Btn.Color = TmpColor;
			
			yield return new WaitForSeconds(0.01f);
		}
		
		TmpColor = Btn.Color;
		TmpColor.a = 1f;
		Btn.Color = TmpColor;
	}

	void FixedUpdate()
	{
		// IsLoadingScene keeps Application.LoadLevel from being called again on later physics steps.
		if (!IsLoadingScene) {
			if (Speed > 0f) {
				transform.Translate(0, Time.deltaTime * Speed, 0);
			
				if (transform.position.y > YAxisEnd) {
					// A negative speed switches every later step to the squash branch.
					Speed = -1f;
				}
			} else {
				transform.localScale = new Vector3(transform.localScale.x + Time.deltaTime * 3f, transform.localScale.y - Time.deltaTime * 6f, 1f);
			
				if (transform.localScale.y < 0.1f) {
					IsLoadingScene = true;
					Application.LoadLevel("3_Play");
				}
			}
		}
	}
}
