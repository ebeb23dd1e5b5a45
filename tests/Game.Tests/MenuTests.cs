using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void IntroRunsOnceThenGoesStraightToTheMainMenu()
	{
		Load("_Intro");
		Wait(2);
		for (int pane = 1; pane <= 7; pane++)
		{
			Assert.Equal(pane, MenuIntro.pane);
			Tap("btnNext" + pane);
			Wait(pane == 5 ? 3 : 2);
		}
		Wait(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("IntroHasPlayed"));

		Load("_Intro");
		Wait(0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Empty(Debug.Exceptions);
	}

	[Fact]
	public void SlotSwitchesTheProfileAndTheTilesThenALevelGoesThroughTheLoader()
	{
		PlayerPrefs.SetInt("FirefliesCollected2", 40);
		Load("MainMenu");
		Wait(0.1f);
		Assert.Equal("0/100", GameObject.Find("MainMenu/Achievements/1/ProgressWindow/Completed").GetComponent<UILabel>().text);

		Tap("btnSlot2");
		Assert.Equal(2, Globals.CurrentProfile.ProfileID);
		Assert.Equal("40/100", GameObject.Find("MainMenu/Achievements/1/ProgressWindow/Completed").GetComponent<UILabel>().text);
		Assert.Equal(-768, GameObject.Find("MainMenu").transform.localPosition.y);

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
