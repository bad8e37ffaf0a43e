/*
 * Animates a popup. It fades in over one second while shrinking from LargeRate to 1, shows the
 * white flash, and waits a second. It then fades out while stretching wide and flattening until it
 * is destroyed. State 1 is the shrink, state 2 the flatten, and state 0 an idle pause between
 * them.
 */
using UnityEngine;


public class NoticeFever : MonoBehaviour
{
	public PackedSprite PS;
	public PackedSprite PS_WhiteBling;
	public int Index;
	public float AnimSpeed;
	float OriginRate;
	public float LargeRate;
	int State = 0;
	
	public AudioClip audioclip;

	void Start()
	{
		if(PS_WhiteBling != null)
			PS_WhiteBling.Hide(true);
		
		Color Temp = PS.Color;
		Temp.a = 0;
		PS.Color = Temp;
		
		AppearReady();
		
		// The sound plays only outside fever and while Mng_Timer runs at normal or slower speed.
		if(Mng_Score.instance.OnFever == 0 && Mng_Timer.TimeScale <= 1)
			FrequentFunction.PlayOneShotAudio("Audios/Play/Effects/ComboState" + Index.ToString());
	}
	void AppearReady()
	{
		PS.transform.localScale = Vector3.one * LargeRate;
		RenderingEffect.instance.FadeIn(PS, 1.0f);
		
		State = 1;
	}
	void DisappearReady()
	{
		RenderingEffect.instance.FadeOut(PS, 1.0f);
		
		State = 2;
	}
	void FixedUpdate()
	{
		if(State == 0)
			return;
		
		
		if(State == 1)
		{
			// Example: with LargeRate 3 and AnimSpeed 4, the scale reaches 1 after half a second.
			LargeRate -= Time.deltaTime * AnimSpeed;
			if(LargeRate <= 1)
			{
				LargeRate = 1;
				State = 0;
				
				if(PS_WhiteBling != null)
					PS_WhiteBling.Hide(false);
				
				Invoke("DisappearReady", 1);
			}
			
			PS.transform.localScale = Vector3.one * LargeRate;
		}
		
		else if(State == 2)
		{
			Vector3 TmpScale = PS.transform.localScale;
			
			PS.transform.localScale = new Vector3(TmpScale.x + Time.deltaTime * AnimSpeed, TmpScale.y - Time.deltaTime * AnimSpeed, 1);
			if(PS.transform.localScale.y <= 0.01f)
			{
				Destroy(gameObject);
			}	
		}
	}	
}
