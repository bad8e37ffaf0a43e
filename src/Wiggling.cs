/*
 * Moves the object along world x at Speed and turns it around past ±Range. After each turn Range's
 * sign flips to mark the next bound, so Range 5 sends it right beyond 5, then left beyond −5, and
 * so on.
 */
using UnityEngine;

public class Wiggling : MonoBehaviour 
{
	public float Range;
	public float Speed;

	private Transform TfMy;
    private Vector3 Direction;

    void Start () 
    {
		TfMy = transform;
        Direction = Vector3.right;
	}
	void FixedUpdate () 
    {
		TfMy.Translate(Direction * Speed * Time.deltaTime, Space.World);
		if(Range > 0)
		{
			if(TfMy.position.x > Range)
			{
				Direction = Vector3.left;
				Range *= -1;
			}
		}
		else
		{
			if(TfMy.position.x < Range)
			{
				Direction = Vector3.right;
				Range *= -1;
			}
		}
	}  
}
