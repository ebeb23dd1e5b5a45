/// <summary>
/// Declares the game's state sets: the overall gameplay phase, the player's current action, and a
/// finer player condition grouped by category. Each enum uses default int values counting from zero
/// in declaration order, so inserting or reordering names shifts the numbers after that point.
/// </summary>
public enum GamePlayStates
{
	Setup,
	Intro,
    WaitingForPlayerToBePicked,
	Starting,
	Playing,
	Pause,
	Died,
	CrossedFinishLine,
	EndingAnimation,
	LevelIsFinished,
    DestroyingCurrentLevel,
    Resetting,
    CheckPointStart,
    WatchingCutscene,
}

/// <summary>
/// Values run from 0 for JUMPING to 7 for NEUTRAL.
/// </summary>
public enum PlayerActionState
{
	JUMPING,
	FALLING,
	RUNNING,
	SHOOTING,
	GRABBEDBYGATOR,
	ICEHIT,
	DYING,
	NEUTRAL
}

/// <summary>
/// The starred banners only group names and do not restart numbering, so ICEHIT is 4, GATOR is 24
/// and PLANTED is 34.
/// </summary>
public enum PlayerState
{
    //GENERAL=****************************
    INTROSNOW,
    PLAYING,
    PAUSE,
    SLOW,
    //****************************
    //SLIDING****************
    ICEHIT,
    DRIFTED,
    //***********************
    //VINE*********************************************************
    VINED,
    VINEDROP,
    VINEJUMP,
    VINEDEATH,
    VINEGRAB,
    //*********************************************************
    //OBSTACLE*********************************************
    FLIPPED,
    HITWALL,
    TRIPPED,
    TRIPPEDRUN,
    MEGABOT,
    MEGATTACK,
    //*********************************************
    //GAMEPLAY******************
    QUIT,
    LAVA,
    DEATH,
    FINISH,
    JUNGLEFINISH,
    NEXTLEVEL,
    LOAD,
    //********************
    //ENEMIES********************
    GATOR,
    GATORBITE,
    FIREHIT,
    DEAD,
    //***********************
    STUCK,
    SHOOTOUT,
    //EATEN/GRABBED********
    GRABBED,
    //*********************
    VINESWING,
    WALLSTUCK,
    AVALANCHED,
    PLANTED
}
