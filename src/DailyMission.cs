/*
 * Plain data holder: a type plus current and target integer values.
 */
using UnityEngine;

public class DailyMission
{
	public int Type;
	public int CurrentValue;
	public int TargetValue;
}
