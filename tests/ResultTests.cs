/*
 * Ends rounds by damage and follows each way back to play: the vehicle's free revival, the baton
 * touch and its countdown, the final flight and the revival paid in cash. It then checks the
 * result screen with its score, gold, records, ranking, level-up and buttons. Die and EndRound are
 * the helpers each test calls after StartRound, and EndRound fixes the score so that totals can be
 * checked exactly. CNBillingManager.PayForTests is static, so Dispose sets it back for the tests
 * that follow.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The end of a round: death and its ways back, then the result screen.
/// </summary>
public class ResultTests : GameTest
{
	static void Die()
	{
		// One point of damage kills from full health, which is 1, and the Step lets the death be
		// handled.
		PlayerHealth.instance.OnDamage(1f);
		Host.Step();
	}

	// With that score the player dies, turns down the paid revival and gets the result.
	static void EndRound(float Score)
	{
		// The star score is zeroed so the total rests only on the given destroy score. The result
		// is up 2.5 s after the revival is declined.
		Mng_Score.instance.DestroyScore = Score;
		Mng_Score.instance.StarScore = 0;
		Die();
		Send("Popup_RevivalWithCash", "ClosePopup");
		Host.Run(2.5f);
		Assert.NotNull(Find<Popup_Result>());
	}

	[Fact]
	public void DeathUsesTheVehicleRevivalThenBatonTouchThenFinalFlightThenTheUnpaidRevivalEndsTheRound()
	{
		StartRound(() =>
		{
			// Vehicle 1 gives the free revival. One of character 2 and one each of baton and final
			// flight are owned, so each death uses the next way back.
			GameData.SelectedVehicle = 1;
			GameData.characters[2].Count.set(1);
			GameData.item.Baton.set(1);
			GameData.item.FinalFlight.set(1);
		});

		// The vehicle's free revival: full health and a bomb that clears the area.
		Object[] Enemies = Object.FindObjectsOfType(typeof(EnemyNormal));
		// Three enemies are put 80 units off the player on both axes, in three corners. 0.4 s
		// after the revival all three are destroyed.
		for(int i = 0; i < 3; i++)
			((EnemyNormal)Enemies[i]).transform.position = Player.TfMy.position + new Vector3(i == 0 ? 80 : -80, i == 2 ? 80 : -80, 0);
		Die();
		Assert.Equal(1f, PlayerHealth.instance.GetCurrentHealth());
		Assert.Equal(GameState.Play, GameManager.gameState);
		Assert.NotNull(Find<Weapon_RevivalBomb>());
		Host.Run(0.4f);
		Assert.True(Enemies[0] == null && Enemies[1] == null && Enemies[2] == null);
		Host.Run(2);

		// Then the ending items; the baton offers only the other owned character.
		Die();
		// With the free revival used, death pauses the round and stops the timer while the ending
		// items are offered.
		Assert.Equal(GameState.Pause, GameManager.gameState);
		Assert.False(Mng_Timer.OnTimer);
		Assert.True(Find<Popup_SelectEndingItem>().ItemInfos[1].IsAvailable());
		Send("Popup_SelectEndingItem", "Click_BtnItem1");
		Popup_BatonTouch Baton = Find<Popup_BatonTouch>();
		// Of the three characters only 2 can be chosen. Choosing it makes the player character 2
		// and uses up that character and the baton, with full health and play resumed.
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(Baton.ItemInfos, i => i.IsAvailable()));
		Send("Popup_BatonTouch", "Click_BtnItem2");
		Host.Step();
		Assert.Null(Find<Popup_BatonTouch>());
		Assert.Equal(2, PlayerHealth.instance.CharacterType);
		Assert.Equal(0, GameData.characters[2].Count.get());
		Assert.Equal(0, GameData.item.Baton.get());
		Assert.Equal(1f, PlayerHealth.instance.GetCurrentHealth());
		Assert.Equal(GameState.Play, GameManager.gameState);
		Host.Run(2);

		// The final flight: a fever while dead, then the round is judged again.
		Die();
		// The baton's slot now reads the UsedItem text. Item 0 is the final flight, which runs as
		// a fever for about 5 s before the round pauses again.
		Assert.Equal(Localization.instance.Get("UsedItem"), Find<Popup_SelectEndingItem>().ItemInfos[1].Lbl_CntItems.Text);
		Send("Popup_SelectEndingItem", "Click_BtnItem0");
		Host.Step();
		Assert.Equal(GameState.FinalFlight, GameManager.gameState);
		Assert.NotNull(Find<Fever>());
		Assert.Equal(0, GameData.item.FinalFlight.get());
		Host.Run(5.5f);
		Assert.Null(Find<Fever>());

		// The paid revival: unpaid, the offer stays; closed, the round ends.
		Assert.Equal(GameState.Pause, GameManager.gameState);
		// Without a payment the cash revival leaves its popup open. Closing it stops the round,
		// and the result comes 2.5 s later.
		Send("Popup_RevivalWithCash", "Click_BtnRevivalWithCash");
		Assert.NotNull(Find<Popup_RevivalWithCash>());
		Send("Popup_RevivalWithCash", "ClosePopup");
		Assert.Equal(GameState.Stop, GameManager.gameState);
		Host.Run(2.5f);
		Assert.NotNull(Find<Popup_Result>());
	}

	[Fact]
	public void WhenTheBatonsCountdownRunsOutItDrawsACharacterItOffers()
	{
		StartRound(() =>
		{
			GameData.characters[2].Count.set(1);
			GameData.item.Baton.set(1);
		});
		// A seed under which a draw among all the other characters takes character 1, which has none.
		Random.InitState(2);
		// Nothing is chosen in the baton popup, yet 6.5 s later it has closed on character 2, and
		// character 1 is still at 0.
		Die();
		Send("Popup_SelectEndingItem", "Click_BtnItem1");
		Host.Run(6.5f);

		Assert.Null(Find<Popup_BatonTouch>());
		Assert.Equal(2, PlayerHealth.instance.CharacterType);
		Assert.Equal(0, GameData.characters[1].Count.get());
	}

	[Fact]
	public void ARandomFinalFlightStartsAtOnceAndAPaidRevivalGoesOnPlaying()
	{
		// Random item 3 starts the final flight on death with no item popup, and is spent at once.
		StartRound(() => GameData.item.RandomItem = 3);

		Die();
		Assert.Null(Find<Popup_SelectEndingItem>());
		Assert.Equal(GameState.FinalFlight, GameManager.gameState);
		Assert.Equal(-1, GameData.item.RandomItem);
		Host.Run(5.5f);

		// PayForTests makes the cash payment succeed, so the revival closes its popup, restores
		// health and goes on playing with the fever.
		CNBillingManager.PayForTests = true;
		Send("Popup_RevivalWithCash", "Click_BtnRevivalWithCash");
		Host.Step();
		Assert.Null(Find<Popup_RevivalWithCash>());
		Assert.Equal(1f, PlayerHealth.instance.GetCurrentHealth());
		Assert.Equal(GameState.Play, GameManager.gameState);
		Assert.NotNull(Find<Fever>());
	}

	[Fact]
	public void TheResultAddsTheLevelBonusKeepsANewBestLevelsUpWithItsWeaponAndMarketGoesToTheLaboratory()
	{
		StartRound(() =>
		{
			RankManager.instance.SetPlayerID("Diver");
			// Experience is one below the level 1 threshold, so any gain from this round levels
			// up.
			GameData.user.Exp.set(GameData.GetLevelExp(1) - 1);
		});

		EndRound(10000);
		// The level bonus here is a hundredth of the score: 10000 gives 100, for a total of
		// 10,100. The gold expected is the whole seconds played plus 101, so 7.8 s gives 108.
		Assert.Equal("10,100", Find<Popup_Result>().Lbl_TotalScore.Text);
		Assert.Equal("100", Find<Popup_Result>().Lbl_LevelBonusScore.Text);
		Assert.True(Find<Popup_Result>().GO_BestNotice.activeSelf);
		int Gold = (int)Mng_Timer.PlayTime + 101;
		Assert.Equal(Gold.ToString(), Find<Popup_Result>().Lbl_GettingGold.Text);
		// A new best is kept, counted as the first game with its average, saved as a screenshot
		// and sent as the rank score.
		Assert.Equal(10100, GameData.record.GetBestTotalScore());
		Assert.Equal(1, GameData.record.TotalGames.get());
		Assert.Equal(10100, GameData.record.AverageScore.get());
		Assert.True(File.Exists(Path.Combine(DataPath, "HighLightScreenshot.png")));
		Assert.Equal(10100UL, RankManager.instance.GetMyScore());

		// The bar fills, then the level-up pays its gold and coin and unlocks the laser.
		Assert.Equal(2, GameData.user.Level.get());
		Assert.Equal(0, GameData.user.Exp.get());
		// Gold is the starting 1000, plus the round's gold, plus 500 from the level-up; coins
		// reach 7, one over six.
		Assert.Equal(1000 + Gold + 500, GameData.user.Gold.get());
		Assert.Equal(7, GameData.user.Coin.get());
		Assert.Equal(1, GameData.weapon.Laser.get());
		Assert.Equal(Localization.instance.Get("WeaponName2"), Find<Popup_GetWeapon>().Lbl_WeaponName.Text);
		Send("Popup_GetWeapon", "Click_BtnClose");
		Send("Popup_LevelUp", "Click_BtnClose");

		// CLick_BtnMarket is the method's name as it stands. It returns to the menu with the
		// laboratory open.
		Send("Popup_Result", "CLick_BtnMarket");
		Host.Run(0.5f);
		Assert.Equal("2_MainMenu", Application.loadedLevelName);
		Assert.True(Find<Mng_Market>().GO_Laboratory.activeSelf);
	}

	[Fact]
	public void TheRankIsSentEverySeventhGameTheAverageKeptAndOKGoesBackToTheMenu()
	{
		StartRound(() =>
		{
			RankManager.instance.SetPlayerID("Diver");
			// A best of 1,000,000 keeps 1000 from being a new best, so there is no notice or
			// screenshot. With RenewRankCount at 5, the count goes to 6 and no rank is sent.
			GameData.record.BestDestroyScore.set(1000000);
			GameData.user.RenewRankCount = 5;
		});
		EndRound(1000);
		Assert.False(Find<Popup_Result>().GO_BestNotice.activeSelf);
		Assert.False(File.Exists(Path.Combine(DataPath, "HighLightScreenshot.png")));
		Assert.Equal(6, GameData.user.RenewRankCount);
		Assert.Equal(0UL, RankManager.instance.GetMyScore());
		Send("Popup_Result", "CLick_BtnOk");
		Host.Run(0.5f);
		Assert.Equal("2_MainMenu", Application.loadedLevelName);

		// The second round is loaded directly and gets 7 s to reach play. Its end brings the count
		// back to 0 and sends the best score. The average is that of 1010 and 3030, which is 2020.
		Host.LoadScene("3_Play");
		Host.Run(7);
		EndRound(3000);
		Assert.Equal(0, GameData.user.RenewRankCount);
		Assert.Equal(1000000UL, RankManager.instance.GetMyScore());
		Assert.Equal(2, GameData.record.TotalGames.get());
		Assert.Equal((1010 + 3030) / 2, GameData.record.AverageScore.get());
	}

	[Fact]
	public void TheRandomGoldItemDoublesTheGoldOnceAndIsSpent()
	{
		// With 1000 scored, the round's gold is the whole seconds played plus 10. Random item 5
		// doubles it once, and the item is spent.
		StartRound(() => GameData.item.RandomItem = 5);
		int Gold = GameData.user.Gold.get();

		EndRound(1000);
		int Expected = ((int)Mng_Timer.PlayTime + 10) * 2;
		Assert.Equal(Expected.ToString(), Find<Popup_Result>().Lbl_GettingGold.Text);
		Assert.Equal(Gold + Expected, GameData.user.Gold.get());
		Assert.Equal(-1, GameData.item.RandomItem);
	}

	public override void Dispose()
	{
		// PayForTests is static and would make every later payment succeed if left on.
		CNBillingManager.PayForTests = false;
		base.Dispose();
	}
}
