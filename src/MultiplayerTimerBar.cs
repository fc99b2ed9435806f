/*
 * Runs a per-turn countdown for multiplayer, fake-player or CAF matches outside Timer and
 * TrickShot modes. It shows the time left as a fill on the current side's highlight sprite and as
 * a whole-second label. While the GameController's action is 1 or 1001, or 11 with a fake player,
 * the time drops by each frame's delta, and pocketing a coin refills it. At one second or less the
 * turn passes: the static controlBy flips, the controller is set to action 111 and its striker
 * references are rescanned.
 */
using UnityEngine;

public class MultiplayerTimerBar : MonoBehaviour
{
	public static string controlBy = string.Empty;

	public GameController main;

	public UILabel TimerTxt;

	/// <summary>
	/// Set true after a timeout swaps the turn; while it stays true, later timeouts only refill the
	/// timer without flipping controlBy again.
	/// </summary>
	public static bool changeStrike;

	public UISprite highlighteruser;

	public UISprite highlighterAi;

	public UISprite highlighteruserTrick;

	public UISprite highlighterAiTrick;

	public float timerval = 30f;

	public float val = 1f;

	public float maxTimer = 30f;

	private void Start()
	{
	}

	private void Update()
	{
		if (CONTROLLER.isInGame && (main.action == 1 || main.action == 1001 || (main.action == 11 && CONTROLLER.FakePlayer)) && (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer || CONTROLLER.isCAF) && CONTROLLER.gameMode != "Timer" && CONTROLLER.gameMode != "TrickShot")
		{
			if (timerval > 1f)
			{
				if (CONTROLLER.isMultiPlayer)
				{
					// When the local team equals USER, strikeBy "user" fills the user sprite;
					// otherwise the sides are swapped, so the other side's bar drains.
					if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
					{
						if (main.strikeBy == "user")
						{
							if (CONTROLLER.gameMode != "TrickShot")
							{
								highlighteruser.fillAmount = timerval / maxTimer;
							}
							else
							{
								highlighteruserTrick.fillAmount = timerval / maxTimer;
							}
						}
						else if (CONTROLLER.gameMode != "TrickShot")
						{
							highlighterAi.fillAmount = timerval / maxTimer;
						}
						else
						{
							highlighterAiTrick.fillAmount = timerval / maxTimer;
						}
					}
					else if (main.strikeBy == "user")
					{
						if (CONTROLLER.gameMode != "TrickShot")
						{
							highlighterAi.fillAmount = timerval / maxTimer;
						}
						else
						{
							highlighterAiTrick.fillAmount = timerval / maxTimer;
						}
					}
					else if (CONTROLLER.gameMode != "TrickShot")
					{
						highlighteruser.fillAmount = timerval / maxTimer;
					}
					else
					{
						highlighteruserTrick.fillAmount = timerval / maxTimer;
					}
				}
				else if (main.strikeBy == "user")
				{
					highlighteruser.fillAmount = timerval / maxTimer;
				}
				else
				{
					highlighterAi.fillAmount = timerval / maxTimer;
				}
				TimerTxt.color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
				timerval -= Time.deltaTime;
				// Example: with 12.7 left and maxTimer 30, the modulo leaves 12.7 and the cast
				// truncates the label to 12.
				float num = timerval % maxTimer;
				val -= 1f / maxTimer * Time.deltaTime;
				TimerTxt.text = ((int)num).ToString();
				// The label is set back to white each frame before this check, so it is red only
				// while five seconds or less remain.
				if (timerval <= 5f)
				{
					TimerTxt.color = new Color32(233, 0, 0, byte.MaxValue);
				}
				if (main.isCoinPockted)
				{
					main.isCoinPockted = false;
					timerval = maxTimer;
				}
			}
			else
			{
				// CAF-only matches stop here each frame, so their timer stays at its low value and
				// the turn never passes.
				if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
				{
					return;
				}
				val = 1f;
				timerval = maxTimer;
				if (!changeStrike)
				{
					if (controlBy == "user")
					{
						controlBy = "computer";
					}
					else
					{
						controlBy = "user";
					}
					changeStrike = true;
					main.action = 111;
					main.ChangeStrikerScanReferences();
					Debug.Log("checkcallStrikerReference==7");
					if (!PhotonBoltScript.isMultiplayer && !CONTROLLER.FakePlayer)
					{
						// Outside a Photon Bolt match and without a fake player, the turn state is
						// packed into a pipe-separated string starting with 0 and passed to
						// SetMatchState.
						MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable4 = "0|" + MainMenuUI.instance.MainGameController.strikeBy + "|" + MainMenuUI.instance.MainGameController.boardAction + "|" + MainMenuUI.instance.MainGameController.shotNumber + "|" + MainMenuUI.instance.MainGameController.queenCoveredBy + "|" + MainMenuUI.instance.MainGameController.queenCoveringShot + "|" + MainMenuUI.instance.MainGameController.queenPocketedInThisTurn + "|" + MainMenuUI.instance.MainGameController.isQueenCoverd + "|" + MainMenuUI.instance.MainGameController.strikerAction + "|" + MainMenuUI.instance.UserPointsPassAndplay.text + "|" + MainMenuUI.instance.AIPointsPassAndPlay.text + "|" + MainMenuUI.instance.MainGameController.TrickShotPassPlayUser + "|" + MainMenuUI.instance.MainGameController.TrickShotPassPlayUser2;
						MainMenuUI.instance.SetMatchState(MainMenuUI.instance.GameClientInstance.photonGui.rejoinVariable4);
					}
				}
			}
		}
	}
}
