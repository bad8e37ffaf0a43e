/*
 * Destroys its object DestroyTime seconds after Start; Init can set that delay before Start runs.
 */
using UnityEngine;

public class ReserveDestroy : MonoBehaviour {
	public float DestroyTime;

	public void Init(float TmpTime){
		DestroyTime = TmpTime;
	}
	

	void Start () {
	
		Destroy(gameObject,DestroyTime);
	}
}
