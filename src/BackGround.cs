using UnityEngine;

public class BackGround : MonoBehaviour {
	
	public float Rate;
	public Vector2 BGTextureSize;

	public Transform[] Tf_SpriteManager;
	
	void Start () {
		// A Rate of 0 keeps the original scale; the scaled size then keeps scroll speeds in step
		// across backgrounds.
		if(Rate != 0){ //Map_018는 적용하지 않는다 들쭉날쭉하기 때문에
			transform.localScale *= Rate; //the size of bg is still same, but scroll speed is sync each other
		}

		for(int i=0; i<Tf_SpriteManager.Length; i++){
			// Reparents the sprite managers to the camera at the same depth offset, so they move
			// with the view.
			Tf_SpriteManager[i].parent = Camera.mainCamera.transform;
			Tf_SpriteManager[i].localPosition = new Vector3(0, 0, Tf_SpriteManager[i].position.z - Camera.mainCamera.transform.position.z);
		}
	}

	/// <summary>
	/// The sprite managers are no longer children of this object, so they must be destroyed
	/// explicitly.
	/// </summary>
	public void Die(){
		for(int i=0; i<Tf_SpriteManager.Length; i++){
			Destroy(Tf_SpriteManager[i].gameObject);
		}
	}
}
