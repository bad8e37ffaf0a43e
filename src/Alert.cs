/*
 * Shows a timed alert sprite. On start it scales to the screen rate, fades in over 0.25 seconds,
 * and can shake and play a sound; after LastTime seconds, Disappear fades it out and destroys it.
 */
using UnityEngine;

public class Alert : MonoBehaviour {
	public PackedSprite PS;
	public float ShakeForce;
	public float LastTime;
	public bool UI;
	public bool PlayAudio;

	void Start () {
		transform.localScale *= AManager.instance.ScreenRate;
		
		PS.Color = new Color(255, 255, 255, 0);
		RenderingEffect.instance.FadeIn (PS, 0.25f);
		// Only a positive ShakeForce shakes the object, for half a second, by that amount on all
		// three axes.
		if(ShakeForce > 0)
			iTween.ShakePosition(gameObject, iTween.Hash("amount", Vector3.one*ShakeForce, "time", 0.5f, "orienttopath", false));
		Invoke("Disappear", LastTime);
		if(PlayAudio == true)
			FrequentFunction.PlayOneShotAudio("Audios/Play/Effects/Alert");
	}
	void Disappear ()
	{
		RenderingEffect.instance.FadeOut (PS, 0.25f);
		// The destroy delay equals the 0.25 second fade, so the object stays until the fade ends.
		Destroy(gameObject, 0.25f);
	}
}
