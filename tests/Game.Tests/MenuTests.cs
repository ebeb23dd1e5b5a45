/*
 * Drives the menu scenes by loading them by name. It covers the intro's panes, the main menu's
 * save slots and level tiles, the menu position a level leaves in PlayerPrefs, and the loading
 * scene that opens whatever scene is named in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void IntroRunsOnceThenGoesStraightToTheMainMenu()
	{
		Load("_Intro");
		Wait(2);
		// The intro has seven panes. Pane 5 needs 3 s before the next one, and the others need 2
		// s.
		for (int pane = 1; pane <= 7; pane++)
		{
			Assert.Equal(pane, MenuIntro.pane);
			Tap("btnNext" + pane);
			Wait(pane == 5 ? 3 : 2);
		}
		Wait(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("IntroHasPlayed"));

		// Once IntroHasPlayed is set, loading the intro again goes straight to MainMenu.
		Load("_Intro");
		Wait(0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void SlotSwitchesTheProfileAndTheTilesThenALevelGoesThroughTheLoader()
	{
		// The achievement is set only for slot 2, so slot 1 shows it in progress and slot 2 shows
		// it awarded.
		PlayerPrefs.SetInt("WingsAchieved2", 1);
		Load("MainMenu");
		Wait(0.1f);
		Assert.Equal("0/1", GameObject.Find("MainMenu/Achievements/2/ProgressWindow/Completed").GetComponent<UILabel>().text);
		Assert.Null(GameObject.Find("MainMenu/Achievements/2/BackgroundAwarded"));

		Tap("btnSlot2");
		Assert.Equal(2, Globals.CurrentProfile.ProfileID);
		Assert.Null(GameObject.Find("MainMenu/Achievements/2/ProgressWindow/Completed"));
		Assert.NotNull(GameObject.Find("MainMenu/Achievements/2/BackgroundAwarded"));
		Assert.NotNull(GameObject.Find("MainMenu/Achievements/2/Trophy2"));
		Assert.Equal(-768, GameObject.Find("MainMenu").transform.localPosition.y);

		// A level tile goes through LoadScene, with "_Play" stored as the scene to load next.
		Tap("btnLevel3");
		Assert.Equal("LoadScene", Application.loadedLevelName);
		Assert.Equal("_Play", PlayerPrefs.GetString("LoadScene"));
		Assert.IsType<Level_Grave>(Globals.CurrentProfile.CurrentLevelPlaying);
		Assert.Equal(3, Globals.CurrentProfile.CurrentLevelPlaying.LevelNumber);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void MenuOpensWhereTheLevelSentIt()
	{
		// With the default position off, MainMenu opens at the x and y stored in PlayerPrefs.
		MenuMain.useDefaultMenuPosition = false;
		PlayerPrefs.SetInt("MainMenuPosX", -1024);
		PlayerPrefs.SetInt("MainMenuPosY", 0);
		Load("MainMenu");
		Wait(0.1f);
		Assert.Equal(new Vector3(-1024, 0, 0), GameObject.Find("MainMenu").transform.localPosition);
	}

	[Fact]
	public void LoaderLoadsTheNamedSceneAndFadesAwayOnceItIsLoaded()
	{
		// The loading screen shows while the named scene loads and is gone once it has loaded.
		PlayerPrefs.SetString("LoadScene", "MainMenu");
		Load("LoadScene");
		Wait(0.04f);
		Assert.NotNull(GameObject.Find("LoadScreen"));
		Wait(1);
		Assert.NotNull(GameObject.Find("MainMenu"));
		Assert.Null(GameObject.Find("LoadScreen"));
		Assert.Empty(Debug.Exceptions);
	}
}
