/*
 * Checks the main menu across launches of the game: the first-launch comic and ID box, the daily
 * gift and its daily-active count, the launch bonuses and the egg one of them hatches, the coin
 * refill timer, the menu's labels, starting a round and the escape box. Each test builds a player
 * profile in LaunchAsPlayer's callback. It then acts by sending button methods, typing and keys
 * through Program and Host, or by setting GameData directly. It reads back GameData, singletons
 * and the objects found in the scene. A further Launch within a test relaunches on the kept
 * profile, which is how the once-per-day and once-per-bonus rules are checked.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void FirstLaunchShowsTheComicPanelByPanelThenTheIDBoxSetsTheID()
	{
		// A first launch with no saved profile; one Step lets the comic appear before it is looked
		// up.
		Launch();
		Host.Step();
		Cartoon Comic = Find<Cartoon>();
		// Only the first panel shows at first. After Length - 1 clicks, panels 0 to 4 are hidden
		// and those from index 5 on are shown.
		Assert.Equal(new[] { true, false }, Comic.GO_Toon.Take(2).Select(g => g.activeSelf));
		for(int i = 1; i < Comic.GO_Toon.Length; i++)
			Send("Cartoon", "Click_Btn");
		Assert.Equal(Enumerable.Range(0, Comic.GO_Toon.Length).Select(i => i >= 5), Comic.GO_Toon.Select(g => g.activeSelf));

		// One click past the last panel closes the comic. The Step lets its removal take effect,
		// so Find returns null and the main UI is there.
		Send("Cartoon", "Click_Btn");
		Host.Step();
		Assert.Null(Find<Cartoon>());
		Assert.NotNull(Find<Mng_MainUI>());
		// OK with nothing typed keeps the box open and the ID empty, which is why OK can be sent a
		// second time.
		Send("MessageBox_InsertID", "Click_BtnOK");
		Assert.Equal("", GameData.user.ID);
		// The typed text goes into the box's field, and the ID is then stored both in GameData and
		// with RankManager.
		Program.Run(new[] { "type", "Nemo" });
		Send("MessageBox_InsertID", "Click_BtnOK");

		Assert.Null(Find<MessageBox_InsertID>());
		Assert.Equal("Nemo", GameData.user.ID);
		Assert.Equal("Nemo", RankManager.instance.GetMyID());
	}

	/// <summary>
	/// Each case gives the streak before, the days since the last login, the streak after and the
	/// gold paid. One day after a streak of 2 makes 3 and pays 1000. One day after 7 starts again
	/// at 0 and pays 200. A two-day gap after 4 also resets to 0 and pays 200.
	/// </summary>
	[Theory]
	[InlineData(2, 1, 3, 1000)]
	[InlineData(7, 1, 0, 200)]
	[InlineData(4, 2, 0, 200)]
	public void DaysFirstLaunchPaysTheStreaksGiftAndCountsDAU(int Continuity, int DaysAgo, int NewContinuity, int Gift)
	{
		LaunchAsPlayer(() =>
		{
			GameData.user.Continuity.set(Continuity);
			GameData.user.LastLoginTime = DateTime.Today.AddDays(-DaysAgo);
		});

		Assert.NotNull(Find<Popup_DailyGift>());
		Assert.Equal(NewContinuity, GameData.user.Continuity.get());
		// A fresh profile starts with 1000 gold, so the gift is what lies above it.
		Assert.Equal(1000 + Gift, GameData.user.Gold.get());
		Assert.Equal(1, GameServerManager.Instance.DAUCount);
		Send("Popup_DailyGift", "Die");
		Assert.Null(Find<Popup_DailyGift>());

		// A second launch the same day shows no gift, pays nothing more and counts no further
		// daily-active use.
		Launch();
		Assert.Null(Find<Popup_DailyGift>());
		Assert.Equal(1000 + Gift, GameData.user.Gold.get());
		Assert.Equal(0, GameServerManager.Instance.DAUCount);
	}

	[Fact]
	public void LaterLaunchesShowTheBonusesInOrder()
	{
		// BonusCount starts at 0 and each launch shows one bonus popup. Each popup's animation
		// index is recorded, the popup is closed and the game relaunched.
		LaunchAsPlayer(() => GameData.user.BonusCount.set(0));
		int[] Shown = new int[9];
		for(int i = 0; i < Shown.Length; i++)
		{
			Shown[i] = Find<Popup_GetBonus>().PS_Items.curAnimIndex;
			Send("Popup_GetBonus", "Click_BtnClose");
			Launch();
		}

		// Nine launches give nine bonuses in this fixed order and the tenth shows none. The
		// character and baton counts are what the gifts left.
		Assert.Equal(new[] { 4, 6, 5, 7, 3, 2, 10, 0, 1 }, Shown);
		Assert.Null(Find<Popup_GetBonus>());
		Assert.Equal(3, GameData.characters[GameData.GetIndexOfCharacter(1)].Count.get());
		Assert.Equal(2, GameData.item.Baton.get());
	}

	[Fact]
	public void TheEggBonusAtLevelThreeHatchesAPet()
	{
		LaunchAsPlayer(() =>
		{
			// At a count of 9 and level 3, closing the bonus opens the hatching popup, which gets
			// 6 s to run before it is closed.
			GameData.user.BonusCount.set(9);
			GameData.user.Level.set(3);
		});
		Send("Popup_GetBonus", "Click_BtnClose");
		Assert.NotNull(Find<Popup_HatchEgg>());
		Host.Run(6f);
		Send("Popup_HatchEgg", "ClosePopup");

		// After a relaunch exactly one pet exists, of class 1 to 3, and no further bonus is shown.
		Launch();
		Assert.Single(GameData.pets);
		Assert.InRange(GameData.pets[0].Class.get(), 1, 3);
		Assert.Equal(10, GameData.user.BonusCount.get());
		Assert.Null(Find<Popup_GetBonus>());
	}

	[Fact]
	public void CoinsRefillOnePerTenMinutesUpToSixAndTheTimerShows()
	{
		// Three coins with the last charge 25 minutes ago: two coins are added (5), and 5 minutes
		// remain to the next. That shows as 05:00 or a little under, hence 04 or 05 in the
		// pattern, and only the sixth coin icon stays empty.
		LaunchAsPlayer(() =>
		{
			GameData.user.Coin.set(3);
			GameData.user.LastChargingTime = DateTime.Now.AddMinutes(-25);
		});
		Mng_MainUI MainUI = Find<Mng_MainUI>();
		Host.Step();

		Assert.Equal(5, GameData.user.Coin.get());
		Assert.Matches(@"^0[45]:[0-5]\d$", MainUI.Lbl_Time.Text);
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 0 }, MainUI.PS_Coin.Select(p => p.curAnimIndex));

		// Two hours back would be worth twelve coins, but the count stops at six and the label
		// reads Max.
		GameData.user.LastChargingTime = DateTime.Now.AddHours(-2);
		Host.Run(0.1f);
		Assert.Equal(6, GameData.user.Coin.get());
		Assert.Equal("Max", MainUI.Lbl_Time.Text);

		// With 8 coins the label shows how many lie above six, and the free-coin button is hidden.
		GameData.user.Coin.set(8);
		Host.Step();
		Assert.Equal("+2", MainUI.Lbl_Time.Text);
		Assert.False(MainUI.GO_CoinFree.activeSelf);

		// With no coin left and the charge just now, the free-coin button shows.
		GameData.user.Coin.set(0);
		GameData.user.LastChargingTime = DateTime.Now;
		Host.Step();
		Assert.True(MainUI.GO_CoinFree.activeSelf);
	}

	[Fact]
	public void MenuShowsLevelExperienceSelectionsAndMoney()
	{
		// Level 2 with 1500 experience fills half the bar. Character 1 is bought and selected, and
		// a pet fills the first slot, so the second slot is empty and its purchase button shows.
		LaunchAsPlayer(() =>
		{
			GameData.user.Level.set(2);
			GameData.user.Exp.set(1500);
			GameData.user.Cash.set(30);
			GameData.PurchaseCharacter(1, 3, 0, 0);
			GameData.SelectedCharacter = 1;
			GameData.PurchasePet(5, 1, 0, "P1");
			GameData.SelectedPet0 = "P1";
		});
		Mng_MainMenu MainMenu = Find<Mng_MainMenu>();

		// Program.Show returns the screen as text, where labels appear as "name: value" and gold
		// has a thousands separator.
		string Screen = Program.Show();
		Assert.Contains("Lbl_Level: 2", Screen);
		Assert.Contains("Lbl_Gold: 1,000", Screen);
		Assert.Contains("Lbl_Cash: 30", Screen);
		Assert.Equal(0.5f, MainMenu.Prg_Exp.Value);
		Assert.Equal("50%", MainMenu.Prg_Exp.Text);
		Assert.Equal(1, MainMenu.PS_CharactersIcon.curAnimIndex);
		Assert.Equal(0, MainMenu.PS_VehiclesIcon.curAnimIndex);
		Assert.False(MainMenu.PS_Pet0.IsHidden());
		Assert.True(MainMenu.PS_Pet1.IsHidden());
		Assert.True(MainMenu.Btn_PurchasePetSlot.activeSelf);

		// RenewAll does not keep character 2 selected here; it falls back to character 0, and the
		// icon follows.
		GameData.SelectedCharacter = 2;
		MainMenu.RenewAll();
		Assert.Equal(0, GameData.SelectedCharacter);
		Assert.Equal(0, MainMenu.PS_CharactersIcon.curAnimIndex);
	}

	[Fact]
	public void StartingARoundSpendsACoinAndTheCoinEffectLoadsPlay()
	{
		// A charge a day ago refills the coins to six. The second GameStart, sent while the first
		// is under way, spends no second coin.
		LaunchAsPlayer(() => GameData.user.LastChargingTime = DateTime.Now.AddDays(-1));
		Send("Mng_MainUI", "GameStart");
		Send("Mng_MainUI", "GameStart");

		Assert.Equal(5, GameData.user.Coin.get());
		// Dropping below six restarts the charge timer at the present time.
		Assert.True(DateTime.Now - GameData.user.LastChargingTime < TimeSpan.FromMinutes(1));
		CoinEffect Effect = Find<CoinEffect>();
		Assert.NotNull(Effect);
		// It rises, then squashes before "3_Play" loads.
		float Height = Effect.transform.localScale.y, LastHeight = Height;
		for(int i = 0; i < 250 && Application.loadedLevelName != "3_Play"; i++)
		{
			LastHeight = Effect.transform.localScale.y;
			Host.Step();
		}
		Assert.Equal("3_Play", Application.loadedLevelName);
		Assert.True(LastHeight < Height / 2);
	}

	[Fact]
	public void BelowSixTheTimerRunsOnAndWithNoCoinTheCoinOfferShows()
	{
		// One coin with a charge 5 minutes ago. Spending it leaves the charge time as it was,
		// compared to the second, since the count was already under six.
		DateTime Charged = DateTime.Now.AddMinutes(-5);
		LaunchAsPlayer(() =>
		{
			GameData.user.Coin.set(1);
			GameData.user.LastChargingTime = Charged;
		});
		Send("Mng_MainUI", "GameStart");
		Assert.Equal(0, GameData.user.Coin.get());
		Assert.Equal(Charged.ToString("s"), GameData.user.LastChargingTime.ToString("s"));

		// With no coin, GameStart starts no effect and shows the free-coin offer, and OK there
		// adds no coin.
		Launch();
		Send("Mng_MainUI", "GameStart");
		Assert.Null(Find<CoinEffect>());
		Assert.Contains(string.Format(Localization.instance.Get("QPurchaseCoinFree"), 2), Program.Show());
		Send("MessageBox", "Click_BtnOK");
		Assert.Equal(0, GameData.user.Coin.get());
	}

	[Fact]
	public void QuitAndTheBackKeyOpenOneEscapeBoxThatCoversTheMenuOrTheStoresExitAndQnAExplains()
	{
		LaunchAsPlayer();
		// Two presses of Escape leave a single escape box, which covers the menu: sending to the
		// quit button throws, and the screen text offers no send to the menu.
		Program.Run(new[] { "key", "Escape" });
		Program.Run(new[] { "key", "Escape" });
		Assert.Throws<Exception>(() => Send("Mng_MainMenu", "Click_BtnQuitGame"));
		Assert.DoesNotContain("send Mng_MainMenu", Program.Show());
		Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(MessageBox_Escape)));
		Assert.True(Mng_MessageBox.OnPopupEscape);
		// Cancel clears the escape flag and requests no quit. The quit button then reopens the
		// box, and OK requests the quit.
		Send("MessageBox_Escape", "Click_BtnCancel");
		Assert.False(Mng_MessageBox.OnPopupEscape);
		Assert.Null(Find<MessageBox_Escape>());
		Assert.False(Host.QuitRequested);
		Send("Mng_MainMenu", "Click_BtnQuitGame");
		Send("MessageBox_Escape", "Click_BtnOK");
		Assert.True(Host.QuitRequested);

		Launch();
		// With the billing platform set to 0, Escape opens no box and the quit is requested.
		CNBillingManager.instance.platform = 0;
		Program.Run(new[] { "key", "Escape" });
		Assert.Null(Find<MessageBox_Escape>());
		Assert.True(Host.QuitRequested);

		Launch();
		Send("Mng_MainMenu", "Click_BtnQnA");
		Assert.Contains(Localization.instance.Get("QnAExplanation"), Program.Show());
	}
}
