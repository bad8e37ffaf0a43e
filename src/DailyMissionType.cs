/// <summary>
/// Kinds of daily mission goals; GamePlay comes first, so shared names sit one value higher than in
/// GuerrillaMissionType.
/// </summary>
public enum DailyMissionType
{
	GamePlay, 
	KillNormalEnemies,
	KillSpecialEnemies,
	DoCombo,
	BeFever,
	GetScore,
	GetWeapons,
	GetShakingWeapons
}
