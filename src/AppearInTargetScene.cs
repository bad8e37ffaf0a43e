/*
 * On Start, destroys its object unless Mng_BG.CurrentScene is in TargetScene; an empty array
 * always destroys it.
 */
using UnityEngine;

public class AppearInTargetScene : MonoBehaviour {

	public SceneName[] TargetScene;

	void Start () {
		bool DestroyMySelf = true;

		for(int i=0; i<TargetScene.Length; i++){
			if(TargetScene[i] == Mng_BG.CurrentScene){
				DestroyMySelf = false;
				break;
			}
		}

		if(DestroyMySelf){
			Destroy(gameObject);
		}
	}
}
