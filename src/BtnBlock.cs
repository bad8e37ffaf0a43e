using UnityEngine;

public class BtnBlock : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Puts the object at its parent's origin, one unit back, and doubles its scale.
		transform.localPosition = new Vector3 (0f, 0f, 1f);
		transform.localScale *= 2f;
	}
}
