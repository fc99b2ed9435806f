using UnityEngine;

/// <summary>
/// Scene 0, "Preloader": the loading screen, the first-launch welcome screen and the permission
/// flow that loads the menu scene, plus the SDK objects that keep themselves for the session
/// (each calls DontDestroyOnLoad in its Awake).
/// </summary>
public static class PreloaderScene
{
	public static void Build()
	{
		Transform ui = GameScenes.Add<UIRoot>("UI Root").transform;
		ui.gameObject.AddComponent<UIPanel>();
		GameScenes.Add<Camera>("Camera", ui).gameObject.AddComponent<UICamera>();

		// Shown by EtcetraMarshMallowPermission.Awake and WelcomeScript.gotoNext until the menu loads.
		GameObject loading = GameScenes.Obj("Loading", ui, false);
		GameScenes.Add<UILabel>("LoadingLabel", loading.transform).text = "Loading...";

		WelcomeScript welcome = GameScenes.Add<WelcomeScript>("WelcomeScreen", ui);
		welcome.loading = loading;
		GameScenes.Add<UILabel>("WelcomeLabel", welcome.transform).text = "Welcome!";

		GameScenes.Add<PreloadPage>("PreloadPage", ui);
		GameScenes.Add<PreloaderiOS>("PreloaderiOS").WelcomeScreen = welcome.gameObject;

		// The permission object stays for the session; its ad holder goes with it.
		EtcetraMarshMallowPermission permission = GameScenes.Add<EtcetraMarshMallowPermission>("EtcetraMarshMallowPermission");
		permission.loading = loading;
		permission.realCarromGreedy = GameScenes.Obj("GreedyGameAds", permission.transform, false);

		GameScenes.Add<AdIntegrate>("AdIntegrate");
		GameScenes.Add<FirebaseInit>("FirebaseInit");
		GameScenes.Add<GettingRegistrationIdByGCM>("GettingRegistrationIdByGCM");
		GameScenes.Add<GettingRegistrationIdByAmazon>("GettingRegistrationIdByAmazon");
	}
}
