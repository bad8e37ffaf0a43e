using UnityEngine;

/// <summary>
/// Shakes the camera left and right for a while, then puts it back. It moves the camera only by
/// the change of its own offset, so the following of CameraController goes on underneath.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
	float Force;		// how far
	float Speed;		// how fast
	float RemainingTime;
	float ElapsedTime;
	float Offset;

	public void SetOption(float TmpForce, float TmpSpeed)
	{
		Force = TmpForce;
		Speed = TmpSpeed;
	}

	public void StartLeftRightShake(float TmpTime)
	{
		RemainingTime = TmpTime;
		ElapsedTime = 0;
	}

	void LateUpdate()
	{
		if(RemainingTime <= 0 && Offset == 0)
			return;

		float TmpOffset = 0;
		RemainingTime -= Time.deltaTime;
		if(RemainingTime > 0)
		{
			ElapsedTime += Time.deltaTime;
			TmpOffset = Mathf.Sin(ElapsedTime * Speed) * Force;
		}

		transform.position += Vector3.right * (TmpOffset - Offset);
		Offset = TmpOffset;
	}
}
