/*
 * Drives the player's transform, which is published as the static TfMy for other scripts, and
 * switches between its idle and swim animations. Move and Rotate apply input from outside.
 * AutoMoving steers toward a target that FindTargetToMove picks as either the nearest weapon icon
 * or a random background point. FixedUpdate keeps the position inside the bounds read from Mng_BG
 * at Start.
 */
using UnityEngine;


public class Player : MonoBehaviour
{
	public static Transform TfMy;

	public enum AnimState : int { Idle, Moving };
	public AnimState AS =  AnimState.Idle;
	public ParticleSystem PS_Bouble;

	public int Stun;
	public float MovingSpeed;
	/// <summary>
	/// Starts at 0, so Move does not shift the player until ResetMovingSpeed or AddMovingSpeed sets
	/// a value.
	/// </summary>
	public float TmpMovingSpeed = 0;
    float DefaultSize;
	
	//자동 이동
	//------------------------------------------------
	float Width, Height;
	
	float magnitude = 0;
	
	public bool IsTouching = false;
	Vector3 TargetPos;
	Vector3 TmpRot;
	
	
	//======================================================
	void Awake()
	{	
		// TfMy is set in Awake so that other scripts' Start methods can read it.
		TfMy = transform;
		TfMy.position = Vector3.zero;
	}
	void Start()
	{
		Width = Mng_BG.Width;
		Height = Mng_BG.Height;
	}
	
	
	//======================================================
	public void ResetMovingSpeed()
	{
		TmpMovingSpeed = MovingSpeed;
	}
	public void AddMovingSpeed(float TmpSpeed)
	{
		TmpMovingSpeed += TmpSpeed;
	}
	
	
	public void SetDefaultSize(float TmpSize)
	{
		DefaultSize = TmpSize;
	}
	public float GetDefaultSize()
	{
		return DefaultSize;
	}
	public void ScaleTo(float TargetSize, float AnimTime)
	{
		iTween.ScaleTo(gameObject,
		iTween.Hash("scale", Vector3.one * TargetSize,
			"time", AnimTime,
			"easeType", "linear"));
	}	
	
	
	
	//======================================================
	void FixedUpdate()
	{
		//화면 밖으로 못나가게 하기
		//------------------------------------------------
		if(TfMy.position.x > Width)
			TfMy.position = new Vector3(Width - 1, TfMy.position.y, TfMy.position.z);
		else if(TfMy.position.x < -Width)
			TfMy.position = new Vector3(-Width + 1, TfMy.position.y, TfMy.position.z);		
		// As with x above, a y past the bound is pulled back to 1 unit inside it. For example,
		// Height 500 and y 503 give 499.
		if(TfMy.position.y > Height)
			TfMy.position = new Vector3(TfMy.position.x, Height - 1, TfMy.position.z);
		else if(TfMy.position.y < -Height)
			TfMy.position = new Vector3(TfMy.position.x, -Height + 1, TfMy.position.z);

	}
	
	
	public void FindTargetToMove()
	{		
		// Picks the icon at the smallest distance, and a tie keeps the earlier one. With no icons,
		// a random point across the full background is used instead.
		WeaponIcon[] TmpWeaponIcons = FindObjectsOfType(typeof(WeaponIcon)) as WeaponIcon[];
		if(TmpWeaponIcons != null && TmpWeaponIcons.Length > 0)
		{
			int ResultIndex = 0;
			float TmpDis = Vector3.Distance(transform.position, TmpWeaponIcons[0].transform.position);
			for(int i = 1; i < TmpWeaponIcons.Length; i++)
			{
				if(Vector3.Distance(TfMy.position, TmpWeaponIcons[i].transform.position) < TmpDis)
				{
					ResultIndex = i;
					TmpDis = Vector3.Distance(TfMy.position, TmpWeaponIcons[i].transform.position);
				}
			}
			
			TargetPos = TmpWeaponIcons[ResultIndex].transform.position;
		}
		else
		{
			TargetPos = Mng_BG.GetRandomPosInBackGround(1.0f);
		}
	}
	
	
	
	public void Rotate(Quaternion TmpQ)
	{
		TfMy.rotation = Quaternion.Slerp(TfMy.rotation, TmpQ, 0.8f);
	}
	public void Move(Vector3 TmpV)
	{
		magnitude = TmpV.magnitude;
		// A vector of length 10 or less counts as idle and causes no movement; for example, (6, 8)
		// has length exactly 10.
		if(magnitude > 10f)
		{
			DoSwimAnim();				
		}
		else
		{
			DoIdleAnim();
			return;
		}
		
		TfMy.Translate(TmpV * TmpMovingSpeed, Space.World);
	}
		
	public void AutoMoving()
	{
		if(IsTouching == true || Mng_Timer.OnTimer == false)
			return;

		
		// Only the z angle of the eased rotation is kept, so the player turns in the screen plane.
		// It then moves 1000 units per second along its up axis and picks a new target once within
		// 100 units.
		TmpRot.z = Quaternion.Slerp(
			TfMy.rotation, 
			Quaternion.LookRotation(
			TargetPos - TfMy.position, - Vector3.forward),
			Time.deltaTime * 10).eulerAngles.z;
					
		TfMy.eulerAngles = TmpRot;
		TfMy.position += TfMy.up * 1000 * Time.deltaTime;
		
		if(Vector3.Distance(TfMy.position, TargetPos) < 100)
			FindTargetToMove();
	}	
	
		
	//======================================================
	public void DoIdleAnim()
	{
		// Bubbles switch off on every call, but the animation changes only when leaving Moving, so
		// repeated calls do not restart it. Index 0 is idle here and index 1 is swimming in
		// DoSwimAnim.
		PS_Bouble.enableEmission = false;
		
		if(AS == AnimState.Idle)
			return;
		AS = AnimState.Idle;
		
		if(PlayerHealth.instance.PS_Character != null && PlayerHealth.instance.PS_Character.animations.Length > 0)
			PlayerHealth.instance.PS_Character.PlayAnim(0);
		
		if(PlayerHealth.instance.PS_Vehicle!= null && PlayerHealth.instance.PS_Vehicle.animations.Length > 0)
			PlayerHealth.instance.PS_Vehicle.PlayAnim(0);
	}
	void DoSwimAnim()
	{
		PS_Bouble.enableEmission = true;
		
		if(AS == AnimState.Moving)
			return;
		AS = AnimState.Moving;
		
		if(PlayerHealth.instance.PS_Character != null && PlayerHealth.instance.PS_Character.animations.Length > 0)
			PlayerHealth.instance.PS_Character.PlayAnim(1);
		
		if(PlayerHealth.instance.PS_Vehicle!= null && PlayerHealth.instance.PS_Vehicle.animations.Length > 0)
			PlayerHealth.instance.PS_Vehicle.PlayAnim(1);
	}
}
