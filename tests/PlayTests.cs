/*
 * Plays rounds in the scene "3_Play": the first-round tutorial and its skip, what loading a round
 * spends and applies, the starting items, the magic book, finger control, the joystick setting and
 * pausing. Tests either load the scene after Launch or use StartRound. They then move time with
 * Host.Step and Host.Run and steer with a simulated touch. The helpers read the tutorial label and
 * swim the player to a target.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The round, through the scene "3_Play" that the example builds.
/// </summary>
public class PlayTests : GameTest
{
	/// <summary>
	/// Reads the label of the tutorial now in the scene, and throws if there is none.
	/// </summary>
	static string Tutorial()
	{
		return Find<Mng_Tutorial>().Lbl_Tutorial.Text;
	}

	// A finger held off the screen's centre towards the target, until the target is gone.
	static void SwimTo(Transform Target)
	{
		// The first touch at the centre sets the point the drag is measured from. Each later touch
		// sits 100 px from it towards the target, with the direction read afresh each step. The
		// loop gives up after 300 steps, and Unity's null check turns true once the target is
		// destroyed.
		Host.SetTouch(new Vector2(320, 480));
		Host.Step();
		for(int i = 0; i < 300 && Target != null; i++)
		{
			Vector3 Direction = (Target.position - Player.TfMy.position).normalized;
			Host.SetTouch(new Vector2(320 + Direction.x * 100, 480 + Direction.y * 100));
			Host.Step();
		}
		Host.ReleaseTouch();
		Host.Step();
	}

	[Fact]
	public void FirstRoundShowsTheTutorialStageByStageAndLaterRoundsDoNot()
	{
		// No Tutorial key has been saved yet, so this round begins with the tutorial.
		Launch();
		Host.LoadScene("3_Play");
		Host.Step();

		Assert.Equal(Localization.instance.Get("Tutorial0"), Tutorial());
		// Stages change on time: 3 s to the second and 5 s more to the third, which puts out a
		// weapon icon. Control is on from the second stage.
		Host.Run(3);
		Assert.Equal(Localization.instance.Get("Tutorial1"), Tutorial());
		Assert.True(Find<Mng_Control>().isActive);
		Host.Run(5);
		Assert.Equal(Localization.instance.Get("Tutorial2"), Tutorial());
		WeaponIcon Icon = Find<WeaponIcon>();
		Assert.NotNull(Icon);

		// Collecting the icon moves the tutorial on. Control is off for the fourth and fifth
		// stages, and 3.1 s after the fifth the tutorial is over.
		SwimTo(Icon.transform);
		Assert.Null(Find<WeaponIcon>());
		Host.Run(3);
		Assert.Equal(Localization.instance.Get("Tutorial3"), Tutorial());
		Assert.False(Find<Mng_Control>().isActive);
		Host.Run(3);
		Assert.Equal(Localization.instance.Get("Tutorial4"), Tutorial());
		Host.Run(3.1f);

		// The round starts again, without the tutorial.
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial", 0));
		Assert.Null(Find<Mng_Tutorial>());
		Assert.NotNull(Find<ReadyGo>());
	}

	[Fact]
	public void SkipEndsTheTutorial()
	{
		Launch();
		Host.LoadScene("3_Play");
		Host.Step();

		// Skipping saves the same key as finishing and leaves the round at Ready.
		Send("Mng_Tutorial", "Click_BtnSkip");
		Host.Step();

		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial", 0));
		Assert.Null(Find<Mng_Tutorial>());
		Assert.Equal(GameState.Ready, GameManager.gameState);
	}

	[Fact]
	public void RoundUsesUpAVehicleAndACharacterAddsPetsOffersItemsThenReadyGoStartsPlay()
	{
		Launch();
		// Marking the tutorial done before loading skips it.
		PlayerPrefs.SetInt("Tutorial", 1);
		int Vehicles = GameData.vehicles[GameData.GetIndexOfVehicle(GameData.SelectedVehicle)].Count.get();
		int Characters = GameData.characters[GameData.GetIndexOfCharacter(GameData.SelectedCharacter)].Count.get();
		// The pet, one movement-speed item and random item 2 are set before the scene loads, since
		// loading is when they are used.
		GameData.PurchasePet(0, 0, 1, "Pet0");
		GameData.SelectedPet0 = "Pet0";
		GameData.item.MovingSpeed.set(1);
		GameData.item.RandomItem = 2;
		Host.LoadScene("3_Play");
		Host.Step();

		// Loading spends one of the selected vehicle and one of the selected character. The pet's
		// ability is compared to four decimals and drawn green.
		Assert.Equal(Vehicles - 1, GameData.vehicles[GameData.GetIndexOfVehicle(GameData.SelectedVehicle)].Count.get());
		Assert.Equal(Characters - 1, GameData.characters[GameData.GetIndexOfCharacter(GameData.SelectedCharacter)].Count.get());
		Assert.Equal(GameData.GetPetAbilities(2, 0, 1), PlayerHealth.instance.Ability_C, 4);
		Assert.Equal(Color.green, PlayerHealth.instance.Lbl_Ability_C.Color);
		// The random item (small) is applied and spent; the owned one is offered.
		Assert.Equal(0.85f, Find<Player>().GetDefaultSize());
		Assert.Equal(-1, GameData.item.RandomItem);
		// Item button 1 uses the movement-speed item, which closes the popup and brings on
		// Ready-Go.
		Send("Popup_SelectStartingItem", "Click_BtnItem1");
		Assert.Null(Find<Popup_SelectStartingItem>());
		Assert.Equal(0, GameData.item.MovingSpeed.get());
		Assert.NotNull(Find<ReadyGo>());

		// 8 s later play has begun, with the timer running, control on, music playing and at least
		// ten normal enemies out.
		Host.Run(8);
		Assert.Equal(GameState.Play, GameManager.gameState);
		Assert.True(Mng_Timer.OnTimer);
		Assert.True(Mng_Timer.PlayTime > 0);
		Assert.True(Find<Mng_Control>().isActive);
		Assert.True(Find<Mng_BGM>().BGMAudioSource.isPlaying);
		Assert.True(Spawner_Enemies.CountOfCurrentNormalEnemies >= 10);
		Assert.Null(Find<ReadyGo>());

		// A minute of play (40 s of the timer) brings the speed-up notice.
		Assert.Null(Find<Effect_SpeedUp>());
		// 39.9 plus 0.5 s crosses 40, which moves StepOfPlayTime to 1.
		Mng_Timer.PlayTime = 39.9f;
		Host.Run(0.5f);
		Assert.Equal(1, Mng_Timer.StepOfPlayTime);
		Assert.NotNull(Find<Effect_SpeedUp>());
	}

	[Fact]
	public void TheMagicBookSpeedsUpAndShieldsThePlayerForItsSpanAndTheItemsBannerPlaysAndGoes()
	{
		StartRound(() => GameData.item.Book.set(1), false);
		// Item button 0 uses the book, and its banner is gone within 3 s.
		Send("Popup_SelectStartingItem", "Click_BtnItem0");
		Assert.NotNull(Find<ItemEffect>());
		Host.Run(3);
		Assert.Null(Find<ItemEffect>());

		// Ready-Go starts play (1.7 s ago), and the book lasts 10 to 14 s of play time, which runs
		// twice as fast.
		Host.Run(5);
		Assert.Equal(GameState.Play, GameManager.gameState);
		Assert.Equal(2f, Mng_Timer.TimeScale);
		// Play has now run 1.7 s, so 3 s more makes 4.7 s real, 9.4 s of play time, still under
		// the shortest span. 2.6 s more makes 7.3 s real, 14.6 s of play time, past the longest,
		// so speed and shield are back to normal.
		Host.Run(3);
		Assert.NotNull(Find<ItemBook>());
		Assert.Equal(1, PlayerHealth.instance.Invincible);
		Host.Run(2.6f);
		Assert.Null(Find<ItemBook>());
		Assert.Equal(1f, Mng_Timer.TimeScale);
		Assert.Equal(0, PlayerHealth.instance.Invincible);
	}

	[Fact]
	public void FingerDragMovesAndTurnsThePlayerInsideTheField()
	{
		StartRound(null, false);

		// The first touch sets the origin. A touch 100 px to the right moves the player right with
		// y unchanged and turns it to 270 degrees.
		Host.SetTouch(new Vector2(320, 480));
		Host.Step();
		Host.SetTouch(new Vector2(420, 480));
		Host.Run(0.2f);
		Assert.True(Player.TfMy.position.x > 50);
		Assert.Equal(0f, Player.TfMy.position.y, 2);
		Assert.Equal(270f, Player.TfMy.eulerAngles.z, 0);
		Assert.True(Find<Mng_Control>().GO_JoyStick.activeSelf);

		// Held against the side: the step that crosses it is taken back.
		Host.Run(2);
		// After 2 s more of pushing right the player rests at Width - 1, and letting go hides the
		// stick.
		Host.ReleaseTouch();
		Host.Run(0.1f);
		Assert.Equal(Mng_BG.Width - 1, Player.TfMy.position.x);
		Assert.False(Find<Mng_Control>().GO_JoyStick.activeSelf);
	}

	[Fact]
	public void WithTheControllerSettingOffTheStickIsNotShown()
	{
		// With Controller at 0, a drag of 100 px down still moves the player down, but there is no
		// stick object.
		StartRound(() => Setting.Controller = 0, false);

		Host.SetTouch(new Vector2(320, 480));
		Host.Step();
		Host.SetTouch(new Vector2(320, 380));
		Host.Run(0.2f);

		Assert.True(Player.TfMy.position.y < -50);
		Assert.True(Find<Mng_Control>().GO_JoyStick == null);
	}

	[Fact]
	public void EscapePausesAndThePauseBoxResumes()
	{
		StartRound();

		// The key is read on the next Step. PlayTime is taken after that Step, so a second under
		// pause must leave it unchanged.
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		float PlayTime = Mng_Timer.PlayTime;
		Host.Run(1);

		Assert.Equal(GameState.Pause, GameManager.gameState);
		Assert.NotNull(Find<MessageBox_Pause>());
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(PlayTime, Mng_Timer.PlayTime);
		Assert.False(Find<Mng_BGM>().BGMAudioSource.isPlaying);
		Assert.False(Find<Mng_Control>().isActive);

		// Resume brings back time, the timer's scale, music and control, and PlayTime grows again.
		Send("MessageBox_Pause", "Click_BtnResume");
		Host.Run(1);

		Assert.Null(Find<MessageBox_Pause>());
		Assert.Equal(GameState.Play, GameManager.gameState);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, Mng_Timer.TimeScale);
		Assert.True(Mng_Timer.PlayTime > PlayTime);
		Assert.True(Find<Mng_BGM>().BGMAudioSource.isPlaying);
		Assert.True(Find<Mng_Control>().isActive);
	}
}
