using UnityEngine;

/// <summary>
/// Helpers used all over the game.
/// </summary>
public class FrequentFunction
{
	/// <summary>
	/// Max is exclusive.
	/// </summary>
	public static int GetRandomValue(int Min, int Max)
	{
		return Random.Range(Min, Max);
	}

	public static float GetRandomValue(float Min, float Max)
	{
		return Random.Range(Min, Max);
	}

	/// <summary>
	/// Turns the transform about z so that its up axis points at the target: sprites move along up.
	/// </summary>
	public static void LookAtTarget(Transform Tf, Vector3 TargetPos)
	{
		Vector3 TmpDirection = TargetPos - Tf.position;
		float TmpAngle = Mathf.Atan2(TmpDirection.y, TmpDirection.x) * Mathf.Rad2Deg - 90f;
		Tf.rotation = Quaternion.Euler(0f, 0f, TmpAngle);
	}

	public static void PlayClickBtnAudio()
	{
		PlayOneShotAudio("Audios/UI/ClickBtn0");
	}

	/// <summary>
	/// Plays the clip once when the effect audio is on. The sound object destroys itself after the clip.
	/// </summary>
	public static void PlayOneShotAudio(string TmpStr)
	{
		if(Setting.OnEffectAudio)
		{
			OneShot_Audio TmpOSAudio = (OneShot_Audio)Object.Instantiate(Resources.Load("Generals/OneShot_Audio", typeof(OneShot_Audio)));
			TmpOSAudio.Init(TmpStr);
		}
	}
}
