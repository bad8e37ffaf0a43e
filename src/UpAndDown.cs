/*
 * Moves an object up and down at Speed. It bounces between limits set at Init, Distance times the
 * screen rate above and below its local y.
 */
using UnityEngine;

public class UpAndDown : MonoBehaviour {

	public bool AutoMatic;

	//Axis = y
	public float Distance;

	public float Speed;





	Transform MyTransform;



	float LimitUp, LimitDown;

	int Direction = 1;


	void Start () {

		// Without AutoMatic, the object stays still until Init is called, because FixedUpdate
		// returns while MyTransform is null.
		if(AutoMatic){
			Init();
		}

	}



	public void Init(){

		MyTransform = transform;

		LimitUp = MyTransform.localPosition.y + Distance * AManager.instance.ScreenRate;
		LimitDown = MyTransform.localPosition.y - Distance * AManager.instance.ScreenRate;
	}






	void FixedUpdate(){
	
		if(MyTransform == null){
			return;
		}


		MyTransform.Translate( 0.0f, Time.deltaTime * Speed * Direction ,0.0f );

		if( MyTransform.localPosition.y >= LimitUp ){
			Direction = -1;
		}


		if( MyTransform.localPosition.y <= LimitDown ){
			Direction = 1;
		}




	}
}
