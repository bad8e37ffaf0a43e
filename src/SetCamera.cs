/*
 * Moves the camera to z −200 and sets its orthographic size. At ScreenRate 0.5, a 1080-pixel
 * screen gives a size of 540, so one world unit equals one pixel.
 */
using UnityEngine;

public class SetCamera : MonoBehaviour
{
    public float ScreenRate = 0.5f;

	void Awake()
	{
		transform.position = new Vector3(0f, 0f, -200f);
		
		// A zero rate would collapse the view, so it falls back to 0.5.
		if( ScreenRate == 0 )
		{
			ScreenRate = 0.5f;
		}
		camera.orthographicSize = Screen.height * ScreenRate;
	}
}
