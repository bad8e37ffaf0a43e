/*
 * Each test drives the market through Send, which runs the program's "send" command, and reads the
 * screen text from Program.Show(). A purchase is checked against the gold and item counts in
 * GameData, and a final Launch checks that the saved data kept the result. Once an ability or
 * weapon reaches level 5, purchases go through billing. Billing pays only after
 * CNBillingManager.PayForTests is set, so each billed purchase is tried once unpaid and once paid.
 */
using UnityEngine;
using Xunit;

public class MarketTests : GameTest
{
	/// <summary>
	/// LaunchAsPlayer gives a profile with 1,000 gold. The one-second run lets the main menu settle
	/// before ShowMarket is sent.
	/// </summary>
	void OpenMarket()
	{
		LaunchAsPlayer();
		Host.Run(1);
		Send("Mng_MainUI", "ShowMarket");
	}

	[Fact]
	public void MarketSellsItemsForGoldRefusesWhatIsShortOrOwnedAndRollsTheRandomBox()
	{
		OpenMarket();
		Send("Mng_Market", "Click_BtnItem0");
		// Item 0 costs 800, so buying it leaves 1,000 - 800 = 200 gold.
		Assert.Contains("Lbl_Price: " + 800.ToString("N0"), Program.Show());

		Send("Mng_Market", "Click_BtnPurchase");
		Assert.Equal(200, GameData.user.Gold.get());
		Assert.Equal(1, GameData.item.Book.get());
		Assert.Equal("x1", Find<Mng_Market>().Lbl_ItemCount[0].Text);

		Send("Mng_Market", "Click_BtnItem5");
		Send("Mng_Market", "Click_BtnPurchase");
		Assert.Contains(Text("NotEnoughGold"), Program.Show());
		Assert.Equal(200, GameData.user.Gold.get());
		// RandomItem stays -1 when the random box is refused; after a roll it holds an index from
		// 0 to 5.
		Assert.Equal(-1, GameData.item.RandomItem);
		Send("MessageBox", "Click_BtnOK");

		GameData.user.Gold.set(50000);
		Send("Mng_Market", "Click_BtnPurchase");
		Assert.InRange(GameData.item.RandomItem, 0, 5);
		Assert.Contains(Text("RandomEffect" + GameData.item.RandomItem), Program.Show());
		// The box costs 500 gold: 50,000 - 500 = 49,500.
		Assert.Equal(49500, GameData.user.Gold.get());

		Send("Mng_Market", "Click_BtnItem7");
		Assert.Contains(Text("PermanentItem"), Program.Show());
		Send("Mng_Market", "Click_BtnPurchase");
		Assert.Equal(1, GameData.item.WeaponChaser.get());
		// A permanent item bought a second time is refused with UpgradeFull, and the gold stays at
		// 49,500 - 19,999.
		Send("Mng_Market", "Click_BtnPurchase");
		Assert.Contains(Text("UpgradeFull"), Program.Show());
		Assert.Equal(1, GameData.item.WeaponChaser.get());
		Assert.Equal(49500 - 19999, GameData.user.Gold.get());

		// Relaunching reloads the saved data, so the counts below show that the purchases were
		// written to disk.
		Launch();
		Assert.Equal(1, GameData.item.Book.get());
		Assert.Equal(1, GameData.item.WeaponChaser.get());
	}

	[Fact]
	public void AbilitiesCostFiftyMoreGoldEachLevelAndFromLevelFiveGoToBilling()
	{
		OpenMarket();
		// The first ability opens selected at level 0, priced 50. After one purchase it shows 100,
		// and gold is 1,000 - 50 = 950.
		Assert.Equal("50", Find<Mng_Market>().Lbl_Price.Text);
		Send("Mng_Market", "Click_BtnPurchase");
		Assert.Equal(1, GameData.user.RegenerationRate.get());
		Assert.Equal(950, GameData.user.Gold.get());
		Assert.Equal("100", Find<Mng_Market>().Lbl_Price.Text);

		// At level 5 the price is shown as money (0.1) rather than gold. Confirming without
		// PayForTests leaves the level at 5.
		GameData.user.RegenerationRate.set(5);
		Send("Mng_Market", "Click_BtnAbility0");
		Assert.Contains("Lbl_Price: " + string.Format(Text("Money"), 0.1f.ToString("N1")), Program.Show());
		Send("Mng_Market", "Click_BtnPurchase");
		Send("MessageBox", "Click_BtnOK");
		Assert.Equal(5, GameData.user.RegenerationRate.get());

		CNBillingManager.PayForTests = true;
		Send("Mng_Market", "Click_BtnPurchase");
		Send("MessageBox", "Click_BtnOK");
		Assert.Equal(6, GameData.user.RegenerationRate.get());
		// A billed upgrade takes no gold, so the 950 from the gold purchase is unchanged.
		Assert.Equal(950, GameData.user.Gold.get());
	}

	[Fact]
	public void LaboratoryUnlocksAWeaponForItsPriceAndUpgradesItUpToTen()
	{
		OpenMarket();
		Send("Mng_Market", "ShowLaboratory");
		Send("Mng_Market", "Click_BtnWeapon2");
		string Screen = Program.Show();
		// Weapon 2 (the laser) is locked. Its unlock price of 2,500 and its LimitLevel text are
		// shown before purchase.
		Assert.Contains("Lbl_Price: " + 2500.ToString("N0"), Screen);
		Assert.Contains(string.Format(Text("LimitLevel"), 2.ToString("N0")), Screen);
		Assert.Contains("Btn_Purchase (send Mng_Market Click_BtnPurchase): " + Text("Purchase"), Screen);

		Send("Mng_Market", "Click_BtnPurchase");
		Assert.Contains(Text("NotEnoughGold"), Program.Show());
		Send("MessageBox", "Click_BtnOK");

		// With 3,000 gold the unlock succeeds. Its message box shows the 2,500 spent, and 500 gold
		// remains.
		GameData.user.Gold.set(3000);
		Send("Mng_Market", "Click_BtnPurchase");
		Assert.Equal(2500.ToString("N0"), Find<MessageBox>().Lbl_Gold.Text);
		Send("MessageBox", "Click_BtnOK");
		Assert.Equal(1, GameData.weapon.Laser.get());
		Assert.Equal(500, GameData.user.Gold.get());

		// Upgrades from level 1 to 4 cost 50, 100 and 150 gold, leaving 200.
		for(int i = 0; i < 3; i++)
			Send("Mng_Market", "Click_BtnPurchase");
		Assert.Equal(4, GameData.weapon.Laser.get());
		Assert.Equal(500 - 50 - 100 - 150, GameData.user.Gold.get());
		// Level 4 moves the laser to billing at 1.0 money. The unpaid attempt keeps it at 4.
		Assert.Contains("Lbl_Price: " + string.Format(Text("Money"), 1f.ToString("N1")), Program.Show());
		Send("Mng_Market", "Click_BtnPurchase");
		Send("MessageBox", "Click_BtnOK");
		Assert.Equal(4, GameData.weapon.Laser.get());

		CNBillingManager.PayForTests = true;
		// Six paid upgrades take it from 4 to 10. A further purchase is refused with UpgradeFull.
		for(int i = 0; i < 6; i++)
		{
			Send("Mng_Market", "Click_BtnPurchase");
			Send("MessageBox", "Click_BtnOK");
		}
		Assert.Equal(10, GameData.weapon.Laser.get());
		Send("Mng_Market", "Click_BtnPurchase");
		Assert.Contains(Text("UpgradeFull"), Program.Show());
		Assert.Equal(10, GameData.weapon.Laser.get());
	}
}
