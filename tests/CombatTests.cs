using UnityEngine;
using Xunit;

/// <summary>
/// Enemies and attacks, pickups, fever, score and combo, through the scene "3_Play" that the example
/// builds.
/// </summary>
public class CombatTests : GameTest
{
	// The normal attack held back, so that only what a test does kills.
	static void HoldNormalAttack()
	{
		Find<PlayerNormalAttack>().IntervalTimeOfFire = 1000f;
	}

	static GameObject Spawn(string Path, Vector3 Position)
	{
		return (GameObject)Object.Instantiate(Resources.Load(Path), Position, Quaternion.identity);
	}

	static int Count<T>() where T : Object
	{
		return Object.FindObjectsOfType(typeof(T)).Length;
	}

	[Fact]
	public void EnemiesSpawnMoveHurtThePlayerAndDieToTheNormalAttackForScore()
	{
		StartRound();

		Assert.Equal(10, Count<EnemyNormal>());
		Assert.Equal(10, Spawner_Enemies.CountOfCurrentNormalEnemies);
		Transform Enemy = Find<EnemyNormal>().transform;
		float Distance = Vector3.Distance(Enemy.position, Player.TfMy.position);
		Host.Step();
		Assert.True(Vector3.Distance(Enemy.position, Player.TfMy.position) < Distance);

		// The normal attack shoots the nearest enemies; each kill scores 10 and the spawner keeps the
		// count.
		Host.Run(3);
		Assert.True(Mng_Score.instance.Cnt_NormalEnemies >= 3);
		Assert.Equal(Mng_Score.instance.Cnt_NormalEnemies * 10, Mng_Score.instance.GetCurrentTotalScore());
		Assert.Equal(10, Spawner_Enemies.CountOfCurrentNormalEnemies);

		// One that touches the player does its damage and the red alert shows.
		HoldNormalAttack();
		Spawn("Prefabs/Play/Enemies/NormalEnemy0", Player.TfMy.position + new Vector3(30, 0, 0));
		Host.Step();
		Assert.Equal(0.6f, PlayerHealth.instance.GetCurrentHealth(), 1);
		Assert.True(PlayerHealth.instance.PS_RedAlert.gameObject.activeSelf);
		Assert.Equal(0, Mng_Score.instance.CurrentCombo);
		Host.Run(1);
		Assert.False(PlayerHealth.instance.PS_RedAlert.gameObject.activeSelf);

		// One whose sprite has no attack animation does its damage and dies at once.
		GameObject Plain = Spawn("Prefabs/Play/Enemies/NormalEnemy0", Player.TfMy.position + new Vector3(30, 0, 0));
		PackedSprite Sprite = Plain.GetComponent<PackedSprite>();
		Sprite.animations = new[] { Sprite.animations[0] };
		Host.Step();
		Assert.Equal(0.2f, PlayerHealth.instance.GetCurrentHealth(), 1);
		Assert.True(Plain == null);
	}

	[Fact]
	public void AnAvoidedHitLeavesHealthAndTheEnemy()
	{
		StartRound();
		HoldNormalAttack();
		PlayerHealth.instance.Ability_A = 1f;

		GameObject Enemy = Spawn("Prefabs/Play/Enemies/NormalEnemy0", Player.TfMy.position + new Vector3(30, 0, 0));
		Host.Step();

		Assert.Equal(1f, PlayerHealth.instance.GetCurrentHealth());
		Assert.True(Enemy != null);
	}

	[Fact]
	public void LaterMinutesBringStrongerEnemiesAndSpecialOnesAfterTheirAlert()
	{
		StartRound();
		HoldNormalAttack();
		PlayerHealth.instance.Invincible = 1;

		// Minute 1 (40 s of the timer): the next normal enemies are of the second kind; a special
		// enemy comes 30 to 40 s in, a second after its alert.
		Mng_Timer.PlayTime = 40f;
		Host.Run(0.1f);
		Assert.Equal(1, Mng_Timer.StepOfPlayTime);
		Assert.NotNull(Find<Alert>());
		Assert.Null(Find<SpecialEnemyParent>());
		Host.Run(1);
		Assert.NotNull(Find<SpecialEnemyParent>());

		Host.Run(8);
		Assert.Contains(Object.FindObjectsOfType(typeof(EnemyNormal)), e => e.name == "NormalEnemy1(Clone)");
	}

	[Fact]
	public void StarsGiveStarScoreAndFillTheGauge()
	{
		StartRound();
		HoldNormalAttack();

		// The first weapon icon comes with its pattern of bronze stars at minute 0.
		Star[] Stars = (Star[])Object.FindObjectsOfType(typeof(Star));
		Assert.True(Stars.Length >= 3);
		Assert.All(Stars, s => Assert.Equal("StarBronze", s.tag));
		float StarScore = Mng_Score.instance.StarScore;
		float Gauge = Mng_Score.instance.FeverGauge;
		foreach(Star TmpStar in Stars)
		{
			if(TmpStar != null)
				Player.TfMy.position = TmpStar.transform.position;
			Host.Step();
		}

		Assert.Equal(0, Count<Star>());
		Assert.Equal(StarScore + 5 * Stars.Length, Mng_Score.instance.StarScore);
		Assert.Equal(Gauge + 0.01f * Stars.Length, Mng_Score.instance.FeverGauge, 4);
		Assert.Equal(Mng_Score.instance.FeverGauge, Find<Mng_Score>().Prg_Fever.Value);
		Assert.NotNull(Find<UIStar>());
		Assert.Equal(Mng_Score.instance.GetCurrentTotalScore().ToString("N0"), Find<Mng_Score>().Lbl_Score.Text);
	}

	[Fact]
	public void AWeaponIconGivesItsWeaponByItsLevelAndTheWeaponKills()
	{
		StartRound(() =>
		{
			GameData.weapon.Bomb.set(5);
			GameData.weapon.Tornado.set(0);
		});
		HoldNormalAttack();

		WeaponIcon Icon = Find<WeaponIcon>();
		Player.TfMy.position = Icon.transform.position;
		GameObject Enemy = Spawn("Prefabs/Play/Enemies/NormalEnemy0", Icon.transform.position + new Vector3(Icon.transform.position.x > 0 ? -100 : 100, 0, 0));
		Host.Step();

		Assert.True(Icon == null);
		Weapon_Bomb Bomb = Find<Weapon_Bomb>();
		Assert.NotNull(Bomb);
		// Level 5: the bomb grows to 0.75 + 5 * 0.075 and kills what it reaches, for score.
		Host.Run(0.8f);
		Assert.Equal(1.125f, Bomb.transform.localScale.x, 3);
		Assert.True(Enemy == null);
		Assert.True(Mng_Score.instance.Cnt_NormalEnemies >= 1);
		Host.Run(1);
		Assert.True(Bomb == null);

		// With no weapon owned, none is placed and play goes on.
		StartRound(() =>
		{
			GameData.weapon.Bomb.set(0);
			GameData.weapon.Tornado.set(0);
		}, false);
		Assert.True(System.Threading.Tasks.Task.Run(() => Host.Run(12)).Wait(60000), "play froze");
		Assert.Equal(GameState.Play, GameManager.gameState);
		Assert.Null(Find<WeaponIcon>());
	}

	[Fact]
	public void AFullGaugeStartsTheFeverAndTheUpgradedFeverLastsLonger()
	{
		for(int Upgraded = 0; Upgraded < 2; Upgraded++)
		{
			StartRound(() => GameData.item.UpgradedFever.set(Upgraded));

			Mng_Score.instance.FeverGauge = 0.995f;
			Player.TfMy.position = Find<Star>().transform.position;
			Host.Step();
			Host.Step();

			Assert.Equal(1, Mng_Score.instance.OnFever);
			Assert.True(Mng_Score.instance.FeverGauge < 0.1f);
			Assert.NotNull(Find<Fever>());
			Assert.Equal(1, PlayerHealth.instance.Invincible);
			// The fever's fire kills the enemies it reaches.
			int Kills = Mng_Score.instance.Cnt_NormalEnemies;
			HoldNormalAttack();
			Host.Run(4.9f);
			Assert.True(Mng_Score.instance.Cnt_NormalEnemies > Kills);
			Assert.Equal(1, Mng_Score.instance.OnFever);

			Host.Run(0.2f);
			Assert.Equal(Upgraded, Mng_Score.instance.OnFever);
			Host.Run(5.5f);
			Assert.Equal(0, Mng_Score.instance.OnFever);
			Assert.Null(Find<Fever>());
			Assert.Equal(0, PlayerHealth.instance.Invincible);
			Assert.Equal(1f, Player.TfMy.localScale.x, 2);
		}
	}

	[Fact]
	public void KillScoreFollowsTimeComboAndFeverRatesAndTheLabelsShowIt()
	{
		StartRound();
		HoldNormalAttack();
		PlayerHealth.instance.Invincible = 1;
		Host.Run(2);
		Mng_Score Score = Find<Mng_Score>();
		Score.DestroyScore = 0;

		Score.AddDestroyScore(EnemyType.NormalEnemy);
		Assert.Equal(10f, Score.DestroyScore, 3);
		Score.AddDestroyScore(EnemyType.SpecialEnemy);
		Assert.Equal(110f, Score.DestroyScore, 3);

		// Minute 2: 20% more (the jump in time ends the combo); in fever, the rate doubles.
		Mng_Timer.PlayTime = 80f;
		Host.Step();
		Assert.Equal(0, Score.CurrentCombo);
		Score.AddDestroyScore(EnemyType.NormalEnemy);
		Assert.Equal(122f, Score.DestroyScore, 3);
		Score.OnFever = 1;
		Score.AddDestroyScore(EnemyType.NormalEnemy);
		Assert.Equal(146f, Score.DestroyScore, 3);

		Assert.Equal(2, Score.CurrentCombo);
		Assert.Contains("Lbl_Combo: 2", Program.Show());
		Assert.Contains("Lbl_Score: " + Score.GetCurrentTotalScore().ToString("N0"), Program.Show());
	}

	[Fact]
	public void TheComboLabelHidesAfterASecondAndTheComboEndsAfterItsWindowRisingATierEvery30Kills()
	{
		StartRound();
		HoldNormalAttack();
		PlayerHealth.instance.Invincible = 1;
		Host.Run(2);
		Mng_Score Score = Find<Mng_Score>();

		Score.AddDestroyScore(EnemyType.NormalEnemy);
		Host.Run(0.9f);
		Assert.True(Score.Lbl_Combo.gameObject.activeSelf);
		Host.Run(4f);
		Assert.Equal(1, Score.CurrentCombo);
		Assert.False(Score.Lbl_Combo.gameObject.activeSelf);
		Host.Run(0.2f);
		Assert.Equal(0, Score.CurrentCombo);

		// 30 kills in a row reach the first tier: its notice shows, and kills are worth 10% more.
		for(int i = 0; i < 30; i++)
			Score.AddDestroyScore(EnemyType.NormalEnemy);
		Assert.NotNull(Find<NoticeFever>());
		Score.DestroyScore = 0;
		Score.AddDestroyScore(EnemyType.NormalEnemy);
		Assert.Equal(11f, Score.DestroyScore, 3);
		// The window of tier 1 is 4.5 s.
		Host.Run(4.4f);
		Assert.Equal(31, Score.CurrentCombo);
		Host.Run(0.2f);
		Assert.Equal(0, Score.CurrentCombo);
		Assert.Equal(31, Score.MaxCombo);
	}
}
