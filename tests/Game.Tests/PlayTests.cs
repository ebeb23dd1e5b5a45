/*
 * Plays whole runs of the play scene through the Play helpers. It covers picking a character,
 * jumping and finishing at the goal, then using the score panel, pausing and resuming or leaving,
 * the story panel and tutorial on a world's first level, the volume sliders and the date/time
 * toggle. Several tests call StartLevel more than once to check what carries from one load to the
 * next through the profile and PlayerPrefs. Leaving the scene is checked through the "LoadScene"
 * key in PlayerPrefs and the loaded scene's name. Drag calls a widget's drag handler directly with
 * a horizontal offset, then runs one frame.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The play scene: a level played to the goal, the score and pause panels, the story and tutorial, sound and the date/time toggle.</summary>
public class PlayTests : Play
{
	static void Drag(GameObject go, float dx) { UIEventListener.Get(go).onDrag(go, new Vector2(dx, 0)); Engine.Frame(0.02f); }

	[Fact]
	public void ALevelIsPlayedFromThePortalsToTheGoal()
	{
		Main main = StartLevel(1);
		Assert.Equal(GamePlayStates.WaitingForPlayerToBePicked, main.CurrentPlayState);
		// All pieces are built under "_Level".
		Assert.True(Level.GameObjectsArray.Count > 0 && Level.GameObjectsArray.TrueForAll(g => g.transform.parent == GameObject.Find("_Level").transform));
		Assert.True(GameObject.Find("btnSelectNick").collider.enabled);
		// On a fresh profile, Nick's select button is live and Eman's is not.
		Assert.False(GameObject.Find("btnSelectEman").collider.enabled);
		Assert.Equal("Zombification Emancipation -- Level 1 -- 0% Complete", Find<UILabel>("WorldLevel").text);

		GamePlayer nick = Pick("Nick");
		Assert.IsType<PlayerNick>(nick);
		Assert.Equal(GamePlayStates.Playing, main.CurrentPlayState);
		float x = nick.Avatar.transform.position.x;
		Host.Tap(GameObject.Find("btnJump"));
		Assert.True(nick.IsJumping);
		// A jump launches the player upward at 450, and the player is falling 0.5 s later.
		Assert.Equal(450f, nick.Avatar.rigidbody.velocity.y);
		Wait(0.5f);
		Assert.True(nick.IsFalling);
		Touch(nick.Avatar, Piece("Ground"));
		Assert.True(nick.IsGrounded);
		Assert.True(nick.Avatar.transform.position.x > x);

		Finish();
		Wait(1);
		Assert.Equal(PanelWinner.WinnerStatus.IN, main.wPanel.winnerStatus);
		Assert.True(GameObject.Find("btnScoreContinue") != null && GameObject.Find("btnScoreReplay") != null);
		Assert.Equal("Zombification Emancipation -- Level 1 -- 100% Complete", Find<UILabel>("WorldLevel").text);
		Assert.True(Profile.BeatCurrentLevel);
		// Beating the level writes "1_Beat1" into PlayerPrefs.txt in the temp data folder the test
		// base created.
		Assert.Contains("1_Beat1", System.IO.File.ReadAllText(System.IO.Path.Combine(dataPath, "PlayerPrefs.txt")));
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void EveryCoinAndCrateMakesAClearThatOffersThemAgain()
	{
		Main main = StartLevel(1);
		GamePlayer nick = Pick("Nick");
		GameObject coin = Level.GameObjectsArray.Find(g => g.tag == "FireflySmall");
		Touch(nick.Avatar, coin);
		// Touching the same coin twice counts it once.
		Touch(nick.Avatar, coin);
		Assert.Equal(1, Level.NumberOfCoinsCollectedForThisLevel);
		Assert.Equal("1/4", main.uiCollectibles._label.text);
		Assert.Equal(Profile.TotalNumberOfCoins.ToString(), Find<UILabel>("TotalCoins").text);
		Finish();
		// Reaching the goal counts one clear of the level.
		Assert.Equal(1, Level.CurrentCountOfHowManyTimesThePlayerHasClearedThisLevel);

		Host.Tap(GameObject.Find("btnScoreReplay"));
		Wait(3);
		Pick("Nick");
		foreach (GameObject piece in Level.GameObjectsArray.ToArray())
			if (piece.tag == "FireflySmall" || piece.tag == "FireflyLarge" || piece.tag == "Crate") Touch(nick.Avatar, piece);
		Assert.Equal(4, Level.NumberOfCoinsCollectedForThisLevel);
		Assert.Equal(5, Level.NumberOfCratesCollectedForThisLevel);
		Finish();
		Assert.Equal(2, Level.CurrentCountOfHowManyTimesThePlayerHasClearedThisLevel);
		// Finishing a run with every coin and crate taken empties the coin record, so the coin
		// from the first run is offered again.
		Assert.Equal(0, Level.NumberOfCoinsCollectedForThisLevel);
		Assert.False(Level.IsCoinAlreadyCollected(coin.GetComponent<BaseObjectScript>().CollectableIndex));
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void ContinueAfterTheLevelPlaysTheNextLevel()
	{
		Main main = StartLevel(1);
		// Jane is picked, showing that Finish does not depend on Nick.
		Pick("Jane");
		Finish();
		Host.Tap(GameObject.Find("btnScoreContinue"));
		Wait(1);
		// Continue moves to level 2, records it as the last level played, slides the score panel
		// out and waits for a new pick.
		Assert.Equal(2, Level.LevelNumber);
		Assert.Equal(2, Profile.LastLevelPlayed);
		Assert.Equal(PanelWinner.WinnerStatus.OUT, main.wPanel.winnerStatus);
		Assert.Equal(GamePlayStates.WaitingForPlayerToBePicked, main.CurrentPlayState);
		Assert.Equal("Zombification Emancipation -- Level 2 -- 0% Complete", Find<UILabel>("WorldLevel").text);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void ScoreButtonsWaitForTheEndThenReplayLeaveOrEnd()
	{
		Main main = StartLevel(1);
		Pick("Nick");
		Host.Tap(main.wPanel.btnScoreMap);
		Engine.Frame(0.02f);
		// Before the level ends the map button does nothing: the scene stays and no LoadScene
		// target is written.
		Assert.Equal("_Play", Application.loadedLevelName);
		Assert.False(PlayerPrefs.HasKey("LoadScene"));
		Finish();
		Host.Tap(GameObject.Find("btnScoreReplay"));
		Wait(3);
		Assert.Equal(1, Level.LevelNumber);
		Assert.Equal(GamePlayStates.WaitingForPlayerToBePicked, main.CurrentPlayState);
		Assert.Null(Profile.CurrentPlayer);

		Pick("Nick");
		Finish();
		Host.Tap(GameObject.Find("btnScoreStore"));
		// The store button sends the game to MainMenu at x -1024 with the default position turned
		// off. The scene switch happens on the next frame.
		Assert.Equal("MainMenu", PlayerPrefs.GetString("LoadScene"));
		Assert.Equal(-1024, PlayerPrefs.GetInt("MainMenuPosX"));
		Assert.False(MenuMain.useDefaultMenuPosition);
		Engine.Frame(0.02f);
		Assert.Equal("LoadScene", Application.loadedLevelName);

		// After level 25, Continue targets "_Outro" instead of the next level.
		Start(25);
		Finish();
		GameObject last = Level.GameObjectsArray[Level.GameObjectsArray.Count - 1];
		Host.Tap(GameObject.Find("btnScoreContinue"));
		Assert.Equal("_Outro", PlayerPrefs.GetString("LoadScene"));
		// leaving for the ending unloads the level, its last piece too, and lets go of the relays
		Assert.True(last == null);
		// The relay is private and static, so it is read by reflection.
		Assert.Null(typeof(Collisions).GetField("onTriggerEnter", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
		Engine.Frame(0.02f);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void PauseStopsTheLevelAndADragOnThePanelResumesIt()
	{
		Main main = StartLevel(1);
		GamePlayer nick = Pick("Nick");
		Key(KeyCode.P);
		Wait(0.5f);
		Assert.Equal(GamePlayStates.Pause, main.CurrentPlayState);
		// Pausing sets the time scale to 0, so the avatar stays put for the second that follows.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(PanelPause.PauseStatus.IN, main.pPanel.pauseStatus);
		Assert.NotNull(GameObject.Find("btnPauseRestart"));
		float x = nick.Avatar.transform.position.x;
		Wait(1);
		Assert.Equal(x, nick.Avatar.transform.position.x);

		// A drag of 200 on the pause panel slides it out, hides it, resumes play and restores the
		// time scale to 1.
		Drag(main.pPanel.gameObject, 200);
		Wait(0.5f);
		Assert.Equal(PanelPause.PauseStatus.OUT, main.pPanel.pauseStatus);
		Assert.False(main.pPanel.gameObject.activeSelf);
		Assert.Equal(GamePlayStates.Playing, main.CurrentPlayState);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(nick.Avatar.transform.position.x > x);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void PauseButtonsRestartOrLeaveAndShowOnlyWhereTheyApply()
	{
		Main main = StartLevel(0);
		// On level 0 a drag of -30 on the jump button is too short to open the pause panel, while
		// -200 opens it.
		Drag(GameObject.Find("btnJump"), -30);
		Assert.Equal(PanelPause.PauseStatus.OUT, main.pPanel.pauseStatus);
		Drag(GameObject.Find("btnJump"), -200);
		Wait(0.5f);
		Assert.Equal(PanelPause.PauseStatus.IN, main.pPanel.pauseStatus);
		// Level 0's pause panel has no restart or map button.
		Assert.Null(GameObject.Find("btnPauseRestart"));
		Assert.Null(GameObject.Find("btnPauseMap"));

		main = StartLevel(2);
		GamePlayer nick = Pick("Nick");
		Wait(1);
		Key(KeyCode.P);
		Wait(0.5f);
		// Restart returns to the pick screen with the panel out, normal time and no current
		// player. The avatar is back at the level's start.
		Host.Tap(GameObject.Find("btnPauseRestart"));
		Wait(3);
		Assert.Equal(GamePlayStates.WaitingForPlayerToBePicked, main.CurrentPlayState);
		Assert.Equal(PanelPause.PauseStatus.OUT, main.pPanel.pauseStatus);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Profile.CurrentPlayer);
		Assert.True(nick.Avatar.transform.position.x < Level.InitialStartingPosition.x + 1);

		Pick("Nick");
		Key(KeyCode.P);
		Wait(0.5f);
		// Quit sends the game to MainMenu through LoadScene and leaves the default menu position
		// on, unlike the score panel's store button.
		Host.Tap(GameObject.Find("btnPauseQuit"));
		Engine.Frame(0.02f);
		Assert.Equal("MainMenu", PlayerPrefs.GetString("LoadScene"));
		Assert.True(MenuMain.useDefaultMenuPosition);
		Assert.Equal("LoadScene", Application.loadedLevelName);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void AWorldsFirstLevelTellsItsStoryAndItsTutorialShowsOnce()
	{
		Main main = StartLevel(6, storySeen: false);
		GameObject panel = main.cPanel.gameObject;
		Assert.True(panel.activeSelf);
		// Level 6's story starts on page 5, with page 10 hidden. The level's pieces are not built
		// until the story is continued.
		Assert.True(main.cPanel.pages.Find("5").gameObject.activeSelf);
		Assert.False(main.cPanel.pages.Find("10").gameObject.activeSelf);
		Assert.Empty(Level.GameObjectsArray);
		Host.Tap(GameObject.Find("btnCutsceneNext"));
		Wait(1);
		// The next button slides the panel 1024 to the left.
		Assert.Equal(-1024f, panel.transform.localPosition.x);
		Host.Tap(GameObject.Find("btnCutsceneContinue"));
		// Continue shows LOADING... on its label, then the level loads and the panel closes.
		Assert.Equal("LOADING...", GameObject.Find("btnCutsceneContinue").transform.Find("Label").GetComponent<UILabel>().text);
		Wait(2);
		Assert.False(panel.activeSelf);
		Assert.Equal(PanelCutscene.PanelStatus.OUT, main.cPanel.panelStatus);
		Assert.NotEmpty(Level.GameObjectsArray);
		Assert.Equal(GamePlayStates.WaitingForPlayerToBePicked, main.CurrentPlayState);
		Assert.True(Level.CutsceneWatched);

		GameObject hud = GameObject.Find("PlayMenu").transform.Find("HUD").gameObject;
		// The world tutorial hides the HUD. PlayerHasWatchedTheWorldTutorial is already set while
		// the tutorial is open.
		Assert.False(hud.activeSelf);
		Assert.True(Level.PlayerHasWatchedTheWorldTutorial);
		Host.Tap(GameObject.Find("btnNext1"));
		Wait(1);
		Host.Tap(GameObject.Find("btnNext2"));
		Wait(2);
		// Two next taps close the tutorial and bring back the HUD.
		Assert.True(hud.activeSelf);
		Assert.Null(GameObject.Find("_Tutorial"));

		// On a second load the story and tutorial are both skipped, even though the story is
		// passed as unseen.
		main = StartLevel(6, storySeen: false);
		Assert.False(main.cPanel.gameObject.activeSelf);
		Assert.Null(GameObject.Find("_Tutorial"));
		Assert.NotNull(GameObject.Find("HUD"));
		Assert.Equal(GamePlayStates.WaitingForPlayerToBePicked, main.CurrentPlayState);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void TheStoryOpensEachLaterWorldAndTheTutorialEachWorld()
	{
		Main main = StartLevel(1, storySeen: false);
		// Level 1 has no story panel but does show the tutorial.
		Assert.False(main.cPanel.gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("_Tutorial"));

		StartLevel(6, storySeen: false);
		// Level 7 follows level 6, which was loaded first, and shows neither the story nor the
		// tutorial.
		main = StartLevel(7, storySeen: false);
		Assert.False(main.cPanel.gameObject.activeSelf);
		Assert.Null(GameObject.Find("_Tutorial"));

		main = StartLevel(11, storySeen: false);
		// Level 11 opens with story page 10 and the tutorial.
		Assert.True(main.cPanel.pages.Find("10").gameObject.activeSelf);
		Assert.NotNull(GameObject.Find("_Tutorial"));
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void SoundSlidersSetEveryVolumeAndKeepIt()
	{
		Main main = StartLevel(1);
		Key(KeyCode.P);
		Wait(0.5f);
		Find<UISlider>("SoundVolume").sliderValue = 0.3f;
		Find<UISlider>("MusicVolume").sliderValue = 0.2f;
		// One frame applies the slider values.
		Engine.Frame(0.02f);
		Assert.Equal(0.2f, MenuPlay.SFX_Music.volume);
		// The music slider sets only SFX_Music. The sound slider sets every other listed source,
		// including the scene's own sources and WhiteNoise.
		foreach (AudioSource source in new[] { MenuPlay.SFX_Ambience, MenuPlay.SFX_Sounds_NoPitch, MenuPlay.SFX_Sounds_NoPitch5, MenuPlay.SFX_Sounds_Pitched2, main.fodSoundNear, main.fodSoundFar, Find<AudioSource>("WhiteNoise") })
			Assert.Equal(0.3f, source.volume);
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("SoundVolume"));
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("MusicVolume"));

		main = StartLevel(1);
		// The next load restores both volumes and slider positions from PlayerPrefs.
		Assert.Equal(0.3f, main.fodSoundFar.volume);
		Assert.Equal(0.3f, GameObject.Find("PlayMenu").GetComponent<MenuPlay>().soundVolume.sliderValue);
		Assert.Equal(0.2f, GameObject.Find("PlayMenu").GetComponent<MenuPlay>().musicVolume.sliderValue);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void TheDateTimeToggleShowsTheClockAndIsSavedWithTheProfile()
	{
		Main main = StartLevel(1);
		// The date/time label is off by default and is toggled from the pause panel.
		Assert.False(main.dateTimeLabel.enabled);
		Key(KeyCode.P);
		Wait(0.5f);
		Host.Tap(GameObject.Find("btnDateTime"));
		Assert.True(main.dateTimeLabel.enabled && main.dateTimeMark.enabled);
		Assert.True(Profile.ShowDateTime);

		main = StartLevel(1);
		// The setting is saved on the profile, so it survives a reload.
		Assert.True(main.dateTimeLabel.enabled && main.dateTimeMark.enabled);
		Globals.SwitchCurrentGameProfile(2);
		// Profile 2 keeps its own setting, which is still off.
		Assert.False(Profile.ShowDateTime);
		Assert.Empty(Debug.Exceptions);
	}
}
