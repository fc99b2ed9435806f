/*
 * Checks that a first start reaches the landing page and that the coin label there reads 500.
 */
using Xunit;

public class StartTest
{
	[Fact]
	public void FirstStartReachesTheLandingPageWithTheSeededCoins()
	{
		GameRun.FirstStart();
		Assert.True(MainMenuUI.instance.obj_LandingPage.activeInHierarchy);
		Assert.Contains("CoinsLabel: 500", GameRun.Command("show"));
	}
}
