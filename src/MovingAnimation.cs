/*
 * Moves an object with iTween from StartPos to TargetPos over AnimTime seconds, using cubic
 * ease-in-out.
 */
using UnityEngine;

public class MovingAnimation : MonoBehaviour {



	public Vector3 StartPos;

	public Vector3 TargetPos;

	public float AnimTime;


	void Start () {

		Vector3 TmpStartPos,TmpTargetPos;

	

		// x and y are screen fractions centered on 0.5. For example, x = 0.75 on an 800-wide
		// screen gives (0.75 - 0.5) * 800 = 200; z is used as is.
		TmpStartPos.x = (StartPos.x - 0.5f) * Screen.width;
		TmpStartPos.y = (StartPos.y - 0.5f) * Screen.height;
		TmpStartPos.z = StartPos.z;

		transform.position = TmpStartPos;




		Vector3[] TmpPath = new Vector3[2];
		TmpPath[0] = TmpStartPos;
		TmpTargetPos.x = (TargetPos.x - 0.5f) * Screen.width;
		TmpTargetPos.y = (TargetPos.y - 0.5f) * Screen.height;
		TmpTargetPos.z = TargetPos.z;
		TmpPath[1] = TmpTargetPos;


		iTween.MoveTo(gameObject, iTween.Hash("path", TmpPath , "time", AnimTime, "easetype", iTween.EaseType.easeInOutCubic, "orienttopath", false ) );
	}

}
