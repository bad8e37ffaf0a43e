using UnityEngine;

/// <summary>
/// Mirrors the pattern at random, turns it toward the player and removes it after 15 seconds.
/// </summary>
public class StarPattern : MonoBehaviour
{
	public Transform Tf_Parent;		//이 부모를 회전
	public Transform[] Tf_Star;		//별의 종류는 이 스크립트의 부모에서 결정됨

	void Start ()
	{
		if (Random.Range (0f, 1f) < 0.5f)
		{
			Tf_Parent.localEulerAngles = new Vector3 (0f, 180f, 0f);
		}
		FrequentFunction.LookAtTarget (transform, Player.TfMy.position);

		Invoke ("Die", 15f);
	}

	void Die()
	{
		Destroy (gameObject);
	}
}
