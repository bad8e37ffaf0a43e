/*
 * Moves a projectile along its own up axis each physics step while the game timer runs, and
 * removes it once it leaves the background area.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {
	public float Speed;
	Transform TfMy;
	public GameObject GO_Child;
	
	void Start () {
		TfMy = transform;
	}
	void FixedUpdate () {
		if(Mng_Timer.OnTimer == false)
			return;
		TfMy.Translate(TfMy.up*Speed*Time.deltaTime, Space.World);	
		if(Mng_BG.IsInBackGround(TfMy.position, 1.1f) == false){
			// The child is detached before Destroy so it outlives the arrow; ReserveDestroy then
			// removes it one second later.
			if(GO_Child != null){
				GO_Child.transform.parent = null;
				ReserveDestroy TmpReserve = GO_Child.AddComponent<ReserveDestroy>();
				if(TmpReserve != null)
					TmpReserve.Init(1f);
			}
			Destroy(gameObject);
		}
	}
}
