using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a player with a fresh data folder; Launch starts the game as the example does.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	// The rank server's file, shared by the players of one test.
	protected string RankFile => DataPath + "-ranks.json";

	protected void Launch()
	{
		Scenes.Launch(DataPath, RankFile);
		Host.Step();
		Host.Step();
	}

	/// <summary>
	/// A returning player who has seen the comic, has an ID, logged in today and had every bonus.
	/// </summary>
	protected void LaunchAsPlayer(Action Change = null)
	{
		Launch();
		PlayerPrefs.SetInt("Cartoon", 1);
		GameData.user.ID = "Nemo";
		GameData.user.BonusCount.set(10);
		GameData.SetLastLoginDate();
		if(Change != null)
			Change();
		GameData.SaveGameData();
		Launch();
	}

	/// <summary>
	/// A round after the tutorial was seen: Before sets the profile up, the scene "3_Play" loads and
	/// its first frame runs; with Play, it runs on until Ready-Go has started play.
	/// </summary>
	protected void StartRound(Action Before = null, bool Play = true)
	{
		Launch();
		PlayerPrefs.SetInt("Tutorial", 1);
		Before?.Invoke();
		Host.LoadScene("3_Play");
		Host.Step();
		for(int i = 0; Play && i < 500 && !Mng_Timer.OnTimer; i++)
			Host.Step();
		if(Play)
		{
			Host.Run(0.1f);
			Xunit.Assert.Equal(GameState.Play, GameManager.gameState);
		}
	}

	/// <summary>
	/// The localized text of the key, with its places filled where values are given.
	/// </summary>
	protected static string Text(string Key, params object[] Args)
	{
		return Args.Length == 0 ? Localization.instance.Get(Key) : string.Format(Localization.instance.Get(Key), Args);
	}

	protected static T Find<T>() where T : UnityEngine.Object
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	protected static void Send(string ClassName, string Method, string Arg = null)
	{
		Program.Run(Arg == null ? new[] { "send", ClassName, Method } : new[] { "send", ClassName, Method, Arg });
	}

	public virtual void Dispose()
	{
		if(Directory.Exists(DataPath))
			Directory.Delete(DataPath, true);
		File.Delete(RankFile);
	}
}
