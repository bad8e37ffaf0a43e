using UnityEngine;

/// <summary>
/// The play camera: follows the player inside the play field and zooms in and back out on request.
/// RectScreen and RateOfScreen describe the visible area after each frame.
/// </summary>
public class CameraController : MonoBehaviour
{
	public static CameraController instance;

	/// <summary>
	/// The visible world area; x and y are its lower-left corner.
	/// </summary>
	public static Rect RectScreen;
	/// <summary>
	/// Screen pixels per world unit: Screen.width * 0.5f / RateOfScreen is half the view's width.
	/// </summary>
	public static float RateOfScreen = 1f;

	Camera Cam;
	float NormalSize;		// the size SetCamera set
	float TargetSize;
	float SpeedOfZooming;
	float RemainingTime;
	bool IsZooming = false;
	/// <summary>
	/// Where the following put the camera; the camera moves by its change, so an offset that
	/// ShakeCamera adds stays.
	/// </summary>
	Vector3 FollowPos;

	void Awake()
	{
		instance = this;
		Cam = camera;
	}

	void Start()
	{
		// SetCamera has set the size in its Awake.
		NormalSize = Cam.orthographicSize;
		TargetSize = NormalSize;
		FollowPos = transform.position;
		SetRectScreen();
	}

	/// <summary>
	/// Zooms to Distance (the view's half-height is Screen.height * Distance, as SetCamera.ScreenRate)
	/// for LastTime seconds, then back. Without ByForce a zoom in progress is kept.
	/// </summary>
	public void ZoomIn(float Distance, float LastTime, float ZoomingSpeed, bool ByForce)
	{
		if(IsZooming == true && ByForce == false)
			return;

		IsZooming = true;
		TargetSize = Screen.height * Distance;
		RemainingTime = LastTime;
		SpeedOfZooming = ZoomingSpeed;
	}

	void Update()
	{
		if(IsZooming == true)
		{
			RemainingTime -= Time.deltaTime;
			if(RemainingTime <= 0)
			{
				IsZooming = false;
				TargetSize = NormalSize;
			}
		}

		float TmpSize = Mathf.Lerp(Cam.orthographicSize, TargetSize, Time.deltaTime * SpeedOfZooming);
		if(Mathf.Abs(TmpSize - TargetSize) < 0.5f)
			TmpSize = TargetSize;
		Cam.orthographicSize = TmpSize;
	}

	void LateUpdate()
	{
		// Centres on the player, but keeps the view inside the field where the field is larger.
		if(Player.TfMy != null)
		{
			float HalfHeight = Cam.orthographicSize;
			float HalfWidth = HalfHeight * Screen.width / Screen.height;

			Vector3 TmpPos = FollowPos;
			TmpPos.x = GetFollowValue(Player.TfMy.position.x, Mng_BG.Width - HalfWidth);
			TmpPos.y = GetFollowValue(Player.TfMy.position.y, Mng_BG.Height - HalfHeight);

			transform.position += TmpPos - FollowPos;
			FollowPos = TmpPos;
		}

		SetRectScreen();
	}

	float GetFollowValue(float Value, float Limit)
	{
		if(Limit <= 0)
			return 0;
		return Mathf.Clamp(Value, -Limit, Limit);
	}

	void SetRectScreen()
	{
		float HalfHeight = Cam.orthographicSize;
		float HalfWidth = HalfHeight * Screen.width / Screen.height;
		Vector3 TmpPos = transform.position;

		RectScreen = new Rect(TmpPos.x - HalfWidth, TmpPos.y - HalfHeight, HalfWidth * 2, HalfHeight * 2);
		RateOfScreen = Screen.height * 0.5f / HalfHeight;
	}
}
