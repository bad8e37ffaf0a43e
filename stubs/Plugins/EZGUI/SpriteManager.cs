// Stand-in for SpriteManager 2's SpriteManager: it makes sprites from prefabs; nothing is batched or drawn.
using UnityEngine;

public class SpriteManager : MonoBehaviour {
	// Instantiates the prefab and returns the sprite on the clone (null if the prefab has none).
	public SpriteRoot CreateSprite(GameObject prefab, Vector3 position, Quaternion rotation) {
		GameObject go = (GameObject)Instantiate(prefab, position, rotation);
		return go.GetComponent<SpriteRoot>();
	}
}
