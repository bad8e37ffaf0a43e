using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void FirstLaunchMakesTheStartingProfileAndTheNextLoadsIt()
	{
		Launch();

		Assert.Equal("2_MainMenu", Application.loadedLevelName);
		Assert.Equal(1000, GameData.user.Gold.get());
		Assert.Equal(6, GameData.user.Coin.get());
		Assert.Equal(new[] { 0, 1, 2 }, GameData.characters.Select(c => c.Type.get()));
		Assert.Equal(new[] { 0, 1, 2 }, GameData.vehicles.Select(v => v.Type.get()));

		GameData.PurchaseGold(500, 0);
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
		PlayerPrefs.SetString("GameData", Saved.Substring(0, 10) + (Saved[10] == 'A' ? 'B' : 'A') + Saved.Substring(11));

		Launch();

		Assert.Equal(1000, GameData.user.Gold.get());
		Assert.Contains(Localization.instance.Get("ErrorDecode"), Program.Show());
		Send("MessageBox", "Click_BtnOK");
		Assert.Null(Find<MessageBox>());
	}
}
