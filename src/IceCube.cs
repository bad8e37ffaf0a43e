/*
 * Wraps a target transform in an ice block that holds it as a child. After seven seconds of
 * running timer, the ice fades out over one second, then releases the child and destroys itself.
 */
using UnityEngine;

public class IceCube : MonoBehaviour {

	Transform Tf_Child;
	float	DeltaTime;
	bool	OnMelting;


	public void	Init (Transform TmpTf){


		Tf_Child = TmpTf;

		// The ice is placed 5 local units below the target's origin and made 10% larger than the
		// target's scale.
		transform.position = Tf_Child.TransformPoint(new Vector3(0.0f,-5.0f,0.0f));
		transform.localScale = TmpTf.localScale * 1.1f;

		Tf_Child.parent = transform;

		DeltaTime = 0.0f;
	}
	


	void FixedUpdate () {
	
		// If the held object is destroyed first, the ice is destroyed with it.
		if( Tf_Child == null ){
			Destroy(gameObject);
		}

		if(!Mng_Timer.OnTimer || OnMelting){
			return;
		}

		DeltaTime += Time.deltaTime;

		if( DeltaTime > 7.0f ){
			OnMelting = true;
			StartMelting();
		}



	}



	void StartMelting(){


		RenderingEffect.instance.FadeOut( gameObject.GetComponent<PackedSprite>(),1.0f );

		Invoke("Die",1.0f);
	}



	void Die(){

		if(Tf_Child != null){
			Tf_Child.parent = null;
		}
		Destroy(gameObject);

	}
}
