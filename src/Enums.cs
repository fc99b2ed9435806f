/// <summary>Landing-page button (its tag) that was pressed before sign-in was asked for.</summary>
public enum ButtonPressedTag
{
	SINGLE_PLAYER = 2,
	TOURNAMENT = 3,
	TRICK_SHOT = 4,
	BLITZKRIEG = 5
}

/// <summary>MainMenuUI.MenugameMode: 1 BlackWhite, 2 FreeStyle, 3 trick shots, 5 timer game.</summary>
public enum GameMode : byte
{
	Black_White = 1,
	TrickShot = 3,
	Time = 5
}

/// <summary>CONTROLLER.signedBy: how the current user signed in.</summary>
public enum SignedBy
{
	LOGIN_BY_GOOGLE = 0,
	LOGIN_BY_CUSTOM_ID = 2
}

/// <summary>Login type of the opponent as the server sends it (mapped to "gp", "fb", "cl").</summary>
public enum LOGINTYPE
{
	GOOGLE = 0,
	FACEBOOK = 1,
	GUEST = 2
}

/// <summary>Photon event codes raised in a room; the scripts raise 1 pause, 2 resume and 3 left/lost as numbers.</summary>
public enum RaiseEvents : byte
{
	Declinedrequest = 4
}

/// <summary>MainMenuUI.rewardedVideoCallKey: why a rewarded video was asked for (0 coins, 2 striker, 3 result, 5 store).</summary>
public enum RewardedVideoCallKey
{
	VIDEO_CALL_SINGLE_PLAYER_GAME = 1
}
