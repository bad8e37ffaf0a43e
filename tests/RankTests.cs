/*
 * Checks the rank list against a rank server kept in RankFile, which players with different data
 * folders share within one test. Online, saving a score replaces the shown rows with the server's
 * list. Offline, the score is placed among the local rows, and a rank change opens a
 * MessageBox_RankState once. Host.Reachability is static, so Dispose restores it for the tests
 * that follow.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RankTests : GameTest
{
	/// <summary>
	/// Only placed rows count, those with a parent. The player's own row comes from the RankInfoMy
	/// prefab, the others from RankInfo.
	/// </summary>
	static string[] Rows()
	{
		return Host.Objects().Where(o => o.GetComponent<RankInfo>() != null && o.transform.parent != null)
			.Select(o => o.name.Replace("(Clone)", "") + " " + o.GetComponent<RankInfo>().Lbl_ID.Text).ToArray();
	}

	static string MyRankLabel()
	{
		return Find<Mng_Rank>().Lbl_MyRank.Text;
	}

	[Fact]
	public void ANewBestGoesToTheServerAndItsListIsShownAndKept()
	{
		Launch();
		RankManager.instance.SetPlayerID("Diver");
		// Before any score is saved there are 20 rows, and the player's rank label shows NoRank.
		Assert.Equal(20, Rows().Length);
		Assert.Equal(Localization.instance.Get("NoRank"), MyRankLabel());

		RankManager.instance.SaveMyRank(3000000);
		Host.Run(0.1f);

		// The saved best reaches the server, whose list holds only this player, so Diver is ranked
		// 1. The relaunch shows the list again.
		Assert.Equal(new[] { "RankInfoMy Diver" }, Rows());
		Assert.Equal("1", MyRankLabel());

		Launch();
		Assert.Equal(new[] { "RankInfoMy Diver" }, Rows());
		Assert.Equal("1", MyRankLabel());
	}

	[Fact]
	public void TheServerKeepsEveryPlayersScoresAcrossLaunchesSoARankCanFall()
	{
		Launch();
		RankManager.instance.SetPlayerID("Diver");
		RankManager.instance.SaveMyRank(3000000);
		Host.Run(0.1f);

		// Another player, with a data folder of their own, beats the first.
		string OtherPath = DataPath + "-other";
		// A second player with a data folder of their own shares the same RankFile, so 4,000,000
		// puts Shark above Diver.
		Scenes.Launch(OtherPath, RankFile);
		Host.Step();
		RankManager.instance.SetPlayerID("Shark");
		RankManager.instance.SaveMyRank(4000000);
		Host.Run(0.1f);
		Assert.Equal(new[] { "RankInfoMy Shark", "RankInfo Diver" }, Rows());
		System.IO.Directory.Delete(OtherPath, true);

		Launch();
		// Diver, relaunched, now ranks 2 and is told of a fall of one place.
		RankManager.instance.SaveMyRank(1000000);
		Host.Run(0.1f);
		Assert.Equal("2", MyRankLabel());
		Assert.Equal(string.Format(Localization.instance.Get("RankDown"), 1), Find<MessageBox_RankState>().Lbl_Message.Text);
	}

	[Fact]
	public void OfflineTheScoreIsRankedLocallyAndAChangeIsToldOnce()
	{
		Launch();
		RankManager.instance.SetPlayerID("Diver");
		Host.Reachability = NetworkReachability.NotReachable;

		// Offline, 500,000 is inserted among the 20 rows at index 11, giving rank 12. The first
		// rank shows no message.
		RankManager.instance.SaveMyRank(500000);
		Host.Step();
		Assert.Equal(21, Rows().Length);
		Assert.Equal("RankInfoMy Diver", Rows()[11]);
		Assert.Equal("12", MyRankLabel());
		Assert.Null(Find<MessageBox_RankState>());

		RankManager.instance.SaveMyRank(2000000);
		Host.Step();
		// Offline, 2,000,000 moves Diver to index 2, rank 3, up 12 - 3 = 9 places. A renewal
		// afterwards does not repeat the message.
		Assert.Equal("RankInfoMy Diver", Rows()[2]);
		Assert.Equal(string.Format(Localization.instance.Get("RankUp"), 9), Find<MessageBox_RankState>().Lbl_Message.Text);
		Send("MessageBox_RankState", "Click_BtnOK");

		Find<Mng_Rank>().RenewAll();
		Host.Step();
		Assert.Null(Find<MessageBox_RankState>());
	}

	public override void Dispose()
	{
		// Reachability is static on Host and would otherwise stay offline for later tests.
		Host.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		base.Dispose();
	}
}
