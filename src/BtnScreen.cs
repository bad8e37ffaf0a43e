using UnityEngine;

public class BtnScreen : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Moves the object to the world origin and doubles its scale.
		transform.position = new Vector3 (0f, 0f, 0f);
		transform.localScale *= 2f;
	}
}
