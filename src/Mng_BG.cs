using UnityEngine;

/// <summary>
/// The play field: a rectangle centred on the origin, Width and Height being its half extents in
/// world units, and random positions in it, on its edge and on the edge of the view.
/// </summary>
public class Mng_BG
{
	/// <summary>
	/// The 640x960 view of the target device (half 320x480 at one unit per pixel) with a margin of
	/// 20 on each side.
	/// </summary>
	public static float Width = 340f;
	public static float Height = 500f;

	/// <summary>
	/// The scene's index is the number before "_" in its name, in the order of SceneName.
	/// </summary>
	public static SceneName CurrentScene
	{
		get { return (SceneName)Application.loadedLevel; }
	}

	/// <summary>
	/// A random point inside the field scaled by Rate.
	/// </summary>
	public static Vector3 GetRandomPosInBackGround(float Rate)
	{
		return new Vector3(Random.Range(-Width, Width) * Rate, Random.Range(-Height, Height) * Rate, 0f);
	}

	/// <summary>
	/// A random point on the border of the field scaled by Rate; above 1 it is outside the field.
	/// </summary>
	public static Vector3 GetRandomPosAtBackGroundEdge(float Rate)
	{
		return GetRandomPosAtEdge(Width * Rate, Height * Rate);
	}

	/// <summary>
	/// A random world point on the border of the current view scaled by Rate.
	/// </summary>
	public static Vector3 GetRandomPosAtCameraEdge(float Rate)
	{
		Rect TmpRect = CameraController.RectScreen;
		Vector3 TmpPos = GetRandomPosAtEdge(TmpRect.width * 0.5f * Rate, TmpRect.height * 0.5f * Rate);
		TmpPos.x += TmpRect.x + TmpRect.width * 0.5f;
		TmpPos.y += TmpRect.y + TmpRect.height * 0.5f;
		return TmpPos;
	}

	/// <summary>
	/// A random point on the border of the screen scaled by Rate, relative to the camera: the caller
	/// adds the camera's position.
	/// </summary>
	public static Vector3 GetRandomPosAtScreenEdge(float Rate)
	{
		float HalfWidth = Screen.width * 0.5f / CameraController.RateOfScreen;
		float HalfHeight = Screen.height * 0.5f / CameraController.RateOfScreen;
		return GetRandomPosAtEdge(HalfWidth * Rate, HalfHeight * Rate);
	}

	/// <summary>
	/// True while the position is inside the field scaled by Rate.
	/// </summary>
	public static bool IsInBackGround(Vector3 Pos, float Rate)
	{
		return Mathf.Abs(Pos.x) <= Width * Rate && Mathf.Abs(Pos.y) <= Height * Rate;
	}

	/// <summary>
	/// A random point on one of the four sides of a rectangle centred on the origin.
	/// </summary>
	static Vector3 GetRandomPosAtEdge(float HalfWidth, float HalfHeight)
	{
		Vector3 TmpPos = Vector3.zero;
		switch(Random.Range(0, 4))
		{
			case 0:	// top
				TmpPos.x = Random.Range(-HalfWidth, HalfWidth);
				TmpPos.y = HalfHeight;
				break;
			case 1:	// bottom
				TmpPos.x = Random.Range(-HalfWidth, HalfWidth);
				TmpPos.y = -HalfHeight;
				break;
			case 2:	// right
				TmpPos.x = HalfWidth;
				TmpPos.y = Random.Range(-HalfHeight, HalfHeight);
				break;
			default:	// left
				TmpPos.x = -HalfWidth;
				TmpPos.y = Random.Range(-HalfHeight, HalfHeight);
				break;
		}
		return TmpPos;
	}
}
