/*
 * Moves the object in a straight line from its start toward Mng_Score.PercentPosOfPrg. Its speed
 * grows by 10% of itself per second, and the object is destroyed once it has travelled the
 * start-to-target distance.
 */
using UnityEngine;

public class UIStar : MonoBehaviour {

	public float Speed;

	private Vector3 Direction;
	private Vector3 StartingPos;
	private float Distance;

	void Start () {
		StartingPos = transform.position;
		Distance = Vector3.Distance(Mng_Score.PercentPosOfPrg, StartingPos);

		Direction = Mng_Score.PercentPosOfPrg - StartingPos;
		Direction.Normalize();
	}

	void FixedUpdate () {
		Speed += Speed * 0.1f * Time.deltaTime;
		transform.Translate(Direction * Speed * Time.deltaTime, Space.World);

		// Measuring from the start rather than the target means a step that overshoots the target
		// still triggers destruction.
		if(Vector3.Distance(transform.position, StartingPos) > Distance){
			Destroy(gameObject);
		}
	}
}
