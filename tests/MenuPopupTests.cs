/*
 * Runs the main menu's popups for characters, vehicles, pets, wallet, records and settings through
 * Send and the "tap" command, then checks the GameData values and popup fields. Billed purchases
 * are confirmed twice: first without CNBillingManager.PayForTests, where nothing changes, then
 * with it set. Most tests end with Launch to confirm that the saved data kept the change. Objects
 * found before a Send are kept and read again later, so the popups under test must stay the same
 * instances while open.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuPopupTests : GameTest
{
	[Theory]
	[InlineData("Characters")]
	[InlineData("Vehicles")]
	public void CountsShowOneIsSelectedAndBuyingMoreGoesToBilling(string Kind)
	{
		bool IsCharacters = Kind == "Characters";
		// These closures read the current GameData on every call, so they stay correct after
		// purchases and after the relaunch at the end.
		Func<int> Count1 = () => (IsCharacters ? GameData.characters[1].Count : GameData.vehicles[1].Count).get();
		Func<int> Selected = () => IsCharacters ? GameData.SelectedCharacter : GameData.SelectedVehicle;
		LaunchAsPlayer();
		Send("Mng_Popup", "ShowPopup" + Kind);
		Popup_Characters Characters = Find<Mng_Popup>().popupCharacters as Popup_Characters;
		Popup_Vehicles Vehicles = Find<Mng_Popup>().popupVehicles as Popup_Vehicles;
		Transform Bling = IsCharacters ? Characters.Tf_SelectBling : Vehicles.Tf_SelectBling;
		Transform Info1 = IsCharacters ? Characters.CharacterInfos[1].transform : Vehicles.VehicleInfos[1].transform;
		// Entry 1 is not selected at first, so the selection highlight sits at a different x from
		// its info.
		Assert.NotEqual(Info1.position.x, Bling.position.x);
		Assert.Contains("Lbl_Price: " + Text("Money", 6), Program.Show());

		Send("Popup_" + Kind, "Click_BtnSelect1");
		// Selecting an entry with no count asks to buy; the question is filled with 4 and 99. OK
		// without PayForTests leaves both the count and the selection at 0.
		Assert.Contains(Text("QPurchaseCountItem", 4, 99), Program.Show());
		Send("MessageBox", "Click_BtnOK");
		Assert.Equal(0, Count1());
		Assert.Equal(0, Selected());

		CNBillingManager.PayForTests = true;
		Send("Popup_" + Kind, "Click_BtnSelect1");
		Send("MessageBox", "Click_BtnOK");
		Assert.Equal(99, Count1());
		Assert.Contains("Lbl_Count: " + Text("AvailableCount", 99), Program.Show());
		Assert.Contains(Text("CompletePurchase"), Program.Show());
		Send("MessageBox", "Click_BtnOK");

		// Once it has a count, the same click selects entry 1. The highlight moves to its x, and
		// the main menu icon switches to animation 1.
		Send("Popup_" + Kind, "Click_BtnSelect1");
		Assert.Equal(1, Selected());
		Assert.Equal(Info1.position.x, Bling.position.x);
		Mng_MainMenu MainMenu = Find<Mng_MainMenu>();
		Assert.Equal(1, (IsCharacters ? MainMenu.PS_CharactersIcon : MainMenu.PS_VehiclesIcon).curAnimIndex);
		// Clicking the already selected entry closes the popup, so its header no longer appears in
		// the screen text.
		Send("Popup_" + Kind, "Click_BtnSelect1");
		Assert.DoesNotContain("[Popup_" + Kind + "]", Program.Show());

		Launch();
		Assert.Equal(1, Selected());
		Assert.Equal(99, Count1());
	}

	[Fact]
	public void AnEggBoughtWithGoldHatchesAPetThatIsSavedAndThePaidEggGoesToBilling()
	{
		LaunchAsPlayer();
		Send("Mng_Popup", "ShowPopupPets");
		Popup_Pets Pets = Find<Popup_Pets>();
		// The first egg costs 100 gold: 1,000 - 100 = 900. The hatch popup hides its OK button
		// until the 8-second hatching has run.
		Assert.Equal("100", Pets.Lbl_PricePet0.Text);
		Send("Popup_Pets", "Click_BtnPurchaseEgg0");
		Assert.Equal(900, GameData.user.Gold.get());
		Popup_HatchEgg Hatch = Find<Popup_HatchEgg>();
		Assert.True(Hatch.Btn_Ok.IsHidden());
		Host.Run(8f);
		Assert.False(Hatch.Btn_Ok.IsHidden());
		// The shown name comes from the hatched pet's saved Type, which is also the animation
		// index of slot 0.
		Assert.Equal(Localization.instance.Get("PetName" + GameData.pets[0].Type.get()), Hatch.Lbl_PetName.Text);
		Send("Popup_HatchEgg", "ClosePopup");
		Assert.Null(Find<Popup_HatchEgg>());
		// After one pet, the gold egg's price rises to 1,000. The second slot stays disabled.
		Assert.Equal("1,000", Pets.Lbl_PricePet0.Text);
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, Pets.petSlots[0].Btn_BG.controlState);
		Assert.Equal(GameData.pets[0].Type.get(), Pets.petSlots[0].PS_Pet.curAnimIndex);
		Assert.Equal(UIButton.CONTROL_STATE.DISABLED, Pets.petSlots[1].Btn_BG.controlState);

		Launch();
		Assert.Single(GameData.pets);
		// Spending 100 more gold leaves 800, under the 1,000 egg price, so the gold egg is
		// refused.
		GameData.PurchaseGold(-100);
		Send("Mng_Popup", "ShowPopupPets");
		Send("Popup_Pets", "Click_BtnPurchaseEgg0");
		Assert.Contains(Text("NotEnoughGold"), Program.Show());
		Send("MessageBox", "Click_BtnOK");
		// The paid egg opens no hatch popup until billing pays. Once paid, it adds a second pet of
		// class 1 to 3 and leaves the gold at 800.
		Send("Popup_Pets", "Click_BtnPurchaseEgg1");
		Send("MessageBox", "Click_BtnOK");
		Assert.Null(Find<Popup_HatchEgg>());
		CNBillingManager.PayForTests = true;
		Send("Popup_Pets", "Click_BtnPurchaseEgg1");
		Send("MessageBox", "Click_BtnOK");
		Assert.NotNull(Find<Popup_HatchEgg>());
		Assert.Equal(2, GameData.pets.Count);
		Assert.InRange(GameData.pets[1].Class.get(), 1, 3);
		Assert.Equal(800, GameData.user.Gold.get());
	}

	[Fact]
	public void PetsPageIntoSlotsShowInfoAreRemovedAndTheSecondSlotGoesThroughBilling()
	{
		LaunchAsPlayer(() =>
		{
			// Seven pets with codes P0 to P6 fill the list. Six fit on a page, so the list spans
			// two pages and the second page holds one pet, with slot 1 empty.
			for(int i = 0; i < 7; i++)
				GameData.PurchasePet(i, i % 4, 0, "P" + i);
		});
		Send("Mng_Popup", "ShowPopupPets");
		Popup_Pets Pets = Find<Popup_Pets>();
		Assert.Equal("1/2", Pets.Lbl_Page.Text);
		Send("Popup_Pets", "Click_BtnArrowRight");
		Assert.Equal("2/2", Pets.Lbl_Page.Text);
		Assert.Equal(6, Pets.petSlots[0].PS_Pet.curAnimIndex);
		Assert.True(Pets.petSlots[1].UI_Empty.activeSelf);
		Send("Popup_Pets", "Click_BtnArrowLeft");

		// A tap on the third slot shows its pet; it goes into the first slot.
		Program.Run(new[] { "tap", "PetSlot2/Btn_BG" });
		Popup_PetInfo Info = Find<Popup_PetInfo>();
		Assert.Equal(Localization.instance.Get("PetName2"), Info.Lbl_PetName.Text);
		// The second-slot button is hidden because PetSlot is 0. Choosing slot 1 equips P2, moves
		// the pet-0 highlight to that slot and shows the pet on the main menu.
		Assert.False(Info.Btn_PetSlot1.gameObject.activeSelf);
		Assert.True(Info.Popup_Unequiped.activeSelf);
		Send("Popup_PetInfo", "Click_BtnSlot1");
		Assert.Null(Find<Popup_PetInfo>());
		Assert.Equal("P2", GameData.SelectedPet0);
		Assert.Equal(Pets.petSlots[2].transform.position.x, Pets.GO_BlingPet0.transform.position.x);
		Assert.False(Find<Mng_MainMenu>().PS_Pet0.IsHidden());

		// The second slot, bought on the menu behind the pets: unpaid nothing, paid it takes a pet.
		Send("Popup_Pets", "Die");
		Assert.Null(Find<Popup_Pets>());
		Send("Mng_MainUI", "Click_BtnPurchasePetSlot");
		Send("MessageBox", "Click_BtnOK");
		Assert.Equal(0, GameData.user.PetSlot.get());
		CNBillingManager.PayForTests = true;
		Send("Mng_MainUI", "Click_BtnPurchasePetSlot");
		Send("MessageBox", "Click_BtnOK");
		// After the paid purchase, PetSlot is 1 and the menu hides its purchase button.
		Assert.False(Find<Mng_MainMenu>().Btn_PurchasePetSlot.activeSelf);
		Send("Mng_Popup", "ShowPopupPets");
		Program.Run(new[] { "tap", "PetSlot3/Btn_BG" });
		// The PetInfo found earlier is read again, so the popup must reuse that same object; its
		// second-slot button now shows.
		Assert.True(Info.Btn_PetSlot1.gameObject.activeSelf);
		Send("Popup_PetInfo", "Click_BtnSlot2");
		Assert.Equal("P3", GameData.SelectedPet1);

		// Removing a chosen pet frees its slot.
		Program.Run(new[] { "tap", "PetSlot2/Btn_BG" });
		Assert.True(Info.Popup_Equiped.activeSelf);
		Send("Popup_PetInfo", "Click_BtnRemove");
		Send("MessageBox", "Click_BtnOK");
		Assert.Equal("1/1", Pets.Lbl_Page.Text);
		Assert.Equal("", GameData.SelectedPet0);
		Launch();
		// After relaunch, P2 is gone, the other pets keep their order, and the bought slot and
		// P3's selection were saved.
		Assert.Equal(new[] { "P0", "P1", "P3", "P4", "P5", "P6" }, GameData.pets.Select(p => p.Code));
		Assert.Equal(1, GameData.user.PetSlot.get());
		Assert.Equal("P3", GameData.SelectedPet1);
	}

	[Fact]
	public void WalletSellsGoldAndCoinsForCashAndSaysWhenCashIsShort()
	{
		LaunchAsPlayer(() => GameData.user.Coin.set(0));
		// The argument picks the wallet tab: 0 sells gold, 1 shows prices in money, 2 sells coins.
		Send("Mng_Popup", "ShowPopupWallet", "0");
		Popup_Wallet Wallet = Find<Popup_Wallet>();
		Assert.Equal(new[] { "500", "2,500", "5,200", "11,000", "28,000", "88,000" }, Wallet.Lbl_ItemQuantity.Select(l => l.Text));
		Send("Popup_Wallet", "Click_Btn1");
		Assert.Contains(Text("NotEnoughCash"), Program.Show());
		Send("MessageBox", "Click_BtnOK");
		Assert.Equal(1000, GameData.user.Gold.get());

		// With 80 cash, item 1 gives 2,500 gold for 50 cash: gold 1,000 + 2,500 = 3,500 and cash
		// 80 - 50 = 30.
		GameData.PurchaseCash(80);
		Send("Popup_Wallet", "Click_Btn1");
		Assert.Equal(3500, GameData.user.Gold.get());
		Assert.Equal(30, GameData.user.Cash.get());
		Assert.Contains("Lbl_Gold: 3,500", Program.Show());

		Send("Popup_Wallet", "ClosePopup");
		Send("Mng_Popup", "ShowPopupWallet", "1");
		// The money price label ends with two spaces, so the comparison includes them.
		Assert.Equal(Text("Money", 6) + "  ", Wallet.Lbl_ItemPrice[0].Text);
		Send("Popup_Wallet", "ClosePopup");
		Send("Mng_Popup", "ShowPopupWallet", "2");
		Assert.Equal("30", Wallet.Lbl_ItemPrice[0].Text);
		// Coins cost 30 cash for 5. This leaves 0 cash, so the second purchase is refused and
		// nothing changes.
		Send("Popup_Wallet", "Click_Btn0");
		Assert.Equal(5, GameData.user.Coin.get());
		Send("Popup_Wallet", "Click_Btn0");
		Assert.Contains(Text("NotEnoughCash"), Program.Show());
		Assert.Equal(0, GameData.user.Cash.get());
		Assert.Equal(5, GameData.user.Coin.get());
	}

	[Fact]
	public void RecordsShowBestScoresGamesAverageAndTheBestRunsScreenshotWhichZoomsInAndOut()
	{
		LaunchAsPlayer(() =>
		{
			GameData.record.BestDestroyScore.set(12000);
			GameData.record.BestStarScore.set(3000);
			GameData.record.BestLevelBonusScore.set(500);
			GameData.record.BestMaxCombo.set(42);
			GameData.record.TotalGames.set(4);
			GameData.record.AverageScore.set(9000);
		});
		Send("Mng_Popup", "ShowPopupRecords");
		Popup_Record Records = Find<Popup_Record>();
		Assert.Equal(Text("NoRank"), Records.Lbl_BestRank.Text);
		// The best total is the sum of the three best scores: 12,000 + 3,000 + 500 = 15,500. The
		// accumulated score is games times average: 4 × 9,000 = 36,000.
		Assert.Equal("15,500", Records.Lbl_BestTotalScore.Text);
		Assert.Equal("42", Records.Lbl_BestMaxCombo.Text);
		Assert.Equal("4", Records.Lbl_TotalGames.Text);
		Assert.Equal("36,000", Records.Lbl_AccumulatedScore.Text);
		Assert.Equal("9,000", Records.Lbl_AverageScoreLarge.Text);
		// No screenshot file exists yet, so the button has no texture.
		Assert.Null(Records.Btn_ScreenShot.texture);

		// The screenshot is written now and loaded by the popup after the relaunch.
		Application.CaptureScreenshot("HighLightScreenshot.png");
		Launch();
		Send("Mng_Popup", "ShowPopupRecords");
		Records = Find<Popup_Record>();
		Assert.NotNull(Records.Btn_ScreenShot.texture);
		// The first click zooms the screenshot in, which leaves it with no parent after 2 s. The
		// second click zooms it back out before the popup closes.
		Send("Popup_Record", "Click_BtnScreenShot");
		Host.Run(2f);
		Assert.Null(Records.Btn_ScreenShot.transform.parent);
		Send("Popup_Record", "Click_BtnScreenShot");
		Host.Run(2f);
		Send("Popup_Record", "ClosePopup");
		Host.Run(1f);
		Assert.Null(Find<Popup_Record>());
	}

	[Fact]
	public void SettingsSwitchesAreKeptAcrossLaunchesTheIDShowsAndTheTutorialCanBeReplayed()
	{
		LaunchAsPlayer(() => PlayerPrefs.SetInt("Tutorial", 1));
		Send("Mng_Popup", "ShowPopupSetting");
		Popup_Setting Settings = Find<Popup_Setting>();
		Func<string[]> Switches = () => new[] { Settings.TBtn_BGM.Text, Settings.TBtn_Effect.Text, Settings.TBtn_Controller.Text };
		Assert.Equal("Nemo", Settings.Lbl_ID.Text);
		Assert.Equal(new[] { "On", "On", "On" }, Switches());
		Assert.True(Find<Mng_BGM>().BGMAudioSource.isPlaying);
		Send("Popup_Setting", "Click_BtnBGMOnOff");
		Send("Popup_Setting", "Click_BtnEffectOnOff");
		Send("Popup_Setting", "Click_BtnControllerOnOff");
		Assert.Equal(new[] { "Off", "Off", "Off" }, Switches());
		Assert.False(Find<Mng_BGM>().BGMAudioSource.isPlaying);
		// The replay switch stores Tutorial as 0. The default of 1 in GetInt makes sure 0 was
		// really written.
		Send("Popup_Setting", "Click_OnTutorial");
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial", 1));
		// After the replay, opening settings again leaves no settings popup a second later.
		Host.Run(1f);
		Send("Mng_Popup", "ShowPopupSetting");
		Host.Run(1f);
		Assert.Null(Find<Popup_Setting>());

		// The three switches are kept across a relaunch, the music stays stopped, and the
		// controller toggle's state number is 1.
		Launch();
		Assert.False(Find<Mng_BGM>().BGMAudioSource.isPlaying);
		Send("Mng_Popup", "ShowPopupSetting");
		Settings = Find<Popup_Setting>();
		Assert.Equal(new[] { "Off", "Off", "Off" }, Switches());
		Assert.Equal(1, Settings.TBtn_Controller.StateNum);
	}
}
