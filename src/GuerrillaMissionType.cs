/// <summary>
/// Kinds of guerrilla mission goals; KillNormalEnemies is 0 here but 1 in DailyMissionType.
/// </summary>
public enum GuerrillaMissionType
{
	KillNormalEnemies,
	KillSpecialEnemies,
	AvoidEnemies,
	DoCombo,
	BeFever,
	GetScore,
	GetWeapons,
	GetShakingWeapons
}
