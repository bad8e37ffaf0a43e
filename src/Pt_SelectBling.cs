/*
 * Multiplies the object's scale by StartingRate, then bounces it with iTween over AnimTime seconds
 * to unit scale times the screen rate.
 */
using UnityEngine;

public class Pt_SelectBling : MonoBehaviour {

	public float	StartingRate;
	public float	AnimTime;
	void Start () {


		transform.localScale = transform.localScale * StartingRate * AManager.instance.ScreenRate;
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(1.0f,1.0f,1.0f) * AManager.instance.ScreenRate, "time", AnimTime, "easeType", "easeOutBounce", "oncomplete", "OrginSize"));
	}

	/// <summary>
	/// iTween calls this on completion, and it sets the exact final scale.
	/// </summary>
	void OrginSize(){
		transform.localScale = new Vector3(1f, 1f, 1f) * AManager.instance.ScreenRate;
	}
}
