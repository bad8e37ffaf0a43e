/*
 * Checks the saved profile: what a first launch creates and a later one loads, and how a changed
 * or incomplete save is thrown away with an error. It also checks that Send taps only enabled
 * on-screen buttons wired to the method. The profile lives in PlayerPrefs under "GameData" as
 * encrypted JSON, which the test decodes and encrypts again with the game's own methods.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstLaunchMakesTheStartingProfileAndTheNextLoadsIt()
	{
		// A fresh profile lands on the main menu with 1000 gold, six coins, and characters and
		// vehicles of types 0, 1 and 2.
		Launch();

		Assert.Equal("2_MainMenu", Application.loadedLevelName);
		Assert.Equal(1000, GameData.user.Gold.get());
		Assert.Equal(6, GameData.user.Coin.get());
		Assert.Equal(new[] { 0, 1, 2 }, GameData.characters.Select(c => c.Type.get()));
		Assert.Equal(new[] { 0, 1, 2 }, GameData.vehicles.Select(v => v.Type.get()));

		GameData.PurchaseGold(500, 0);
		// The 500 bought survive a relaunch, and the starting characters are not added again.
		Launch();

		Assert.Equal(1500, GameData.user.Gold.get());
		Assert.Equal(3, GameData.characters.Count);
	}

	[Fact]
	public void AlteredSaveShowsErrorDecodeAndStartsAfresh()
	{
		Launch();
		GameData.PurchaseGold(500, 0);
		string Saved = PlayerPrefs.GetString("GameData", "");
		// One character of the saved text is changed: 'B' if it was 'A', and 'A' otherwise.
		PlayerPrefs.SetString("GameData", Saved.Substring(0, 10) + (Saved[10] == 'A' ? 'B' : 'A') + Saved.Substring(11));

		PlayerPrefs.SetInt("Cartoon", 1);
		Launch();

		// The save is rejected, gold is back to 1000 and the decode error is on screen.
		Assert.Equal(1000, GameData.user.Gold.get());
		Assert.Contains(Localization.instance.Get("ErrorDecode"), Program.Show());
		// The fresh profile's ID box opened last and is in front.
		Program.Run(new[] { "type", "Nemo" });
		Send("MessageBox_InsertID", "Click_BtnOK");
		Send("MessageBox", "Click_BtnOK");
		Assert.Null(Find<MessageBox>());

		// A save that misses a field partway (a pet's code) starts afresh too, with nothing of it kept.
		GameData.PurchaseGold(500, 0);
		GameData.PurchasePet(0, 0, 1, "Pet0");
		// The first pet's code is removed from the decoded save, which is then encrypted again, so
		// only that field is absent.
		Hashtable Data = (Hashtable)Procurios.Public.JSON.JsonDecode(Mng_Encryption.Instance.GetDecodeData(PlayerPrefs.GetString("GameData", "")));
		((Hashtable)((ArrayList)Data["Pets"])[0]).Remove("Code");
		PlayerPrefs.SetString("GameData", GameData.GetEncryptString(Procurios.Public.JSON.JsonEncode(Data)));
		Launch();

		// Gold is back to 1000 rather than 1500 and the pet is gone.
		Assert.Equal(1000, GameData.user.Gold.get());
		Assert.Equal(3, GameData.characters.Count);
		Assert.Empty(GameData.pets);
		Assert.Contains(Localization.instance.Get("ErrorDecode"), Program.Show());
	}

	[Fact]
	public void SendTapsOnlyAButtonOnTheScreenWiredToTheMethodAndNotADisabledOne()
	{
		// What billing sends once paid is on no button.
		LaunchAsPlayer();
		// NoButton expects the send to throw with a message starting "no button".
		Action<string> NoButton = Call => Assert.StartsWith("no button", Assert.Throws<Exception>(() => Program.Run(("send " + Call).Split(' '))).Message);
		Send("Mng_Popup", "ShowPopupPets");
		NoButton("Popup_Pets PurchasePet1");
		Send("Popup_Pets", "Die");
		Send("Mng_Popup", "ShowPopupCharacters");
		NoButton("Popup_Characters PurchaseCharacter 1");
		Send("Popup_Characters", "Click_BtnClose");
		Send("Mng_MainUI", "ShowMarket");
		foreach(string Call in new[] { "Mng_Market PurchaseRandomGoldBox", "Mng_Market UpgradeWeapon", "Mng_MainUI PurchasePetSlot", "Mng_Popup PurchaseCoinFree" })
			NoButton(Call);
		// Unchanged gold and pet slot show that none of the refused calls ran.
		Assert.Equal(1000, GameData.user.Gold.get());
		Assert.Equal(0, GameData.user.PetSlot.get());

		// With no book its button is disabled: the tap uses none.
		StartRound(() => GameData.item.MovingSpeed.set(1), false);
		// With no book owned its button is disabled, so the tap uses nothing and the popup stays.
		Send("Popup_SelectStartingItem", "Click_BtnItem0");
		Assert.Equal(0, GameData.item.Book.get());
		Assert.NotNull(Find<Popup_SelectStartingItem>());
	}
}
