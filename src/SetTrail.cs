/*
 * At start, multiplies the trail's start and end widths by AManager's ScreenRate.
 */
using UnityEngine;

public class SetTrail : MonoBehaviour {

	public TrailRenderer TR;

	// Use this for initialization
	void Start () 
	{
		TR.startWidth *= AManager.instance.ScreenRate;
		TR.endWidth *= AManager.instance.ScreenRate;
	}
}
