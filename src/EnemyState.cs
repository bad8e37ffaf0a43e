/// <summary>
/// Enemy behaviour states, followed by whether an enemy is normal or special.
/// </summary>
public enum EnemyState
{
	Moving , Iced, InTornado, InWhirlpool, InTimer ,Attack, Dead
}

public enum EnemyType
{
	NormalEnemy,
	SpecialEnemy
}
