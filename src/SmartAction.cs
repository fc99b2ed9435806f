/// <summary>
/// Actions asked for from outside the game (Android intents, OnNewIntentScript).
/// </summary>
public class SmartAction
{
	static SmartAction instance;

	public static SmartAction Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SmartAction();
			}
			return instance;
		}
	}

	/// <summary>
	/// Brings the menu back to the landing page, closing the page that is open. Nothing changes
	/// during a match.
	/// </summary>
	public void DoLandingPage()
	{
		MainMenuUI menu = MainMenuUI.instance;
		if (menu == null || CONTROLLER.isInGame || menu.obj_GameScreen.activeSelf)
		{
			return;
		}
		if (CONTROLLER.CurrentPage != null && CONTROLLER.CurrentPage != menu.obj_LandingPage)
		{
			CONTROLLER.CurrentPage.SetActive(false);
		}
		CONTROLLER.CurrentPage = menu.obj_LandingPage;
		menu.HomeScreenResetVariables();
		menu.obj_LandingPage.SetActive(true);
	}
}
