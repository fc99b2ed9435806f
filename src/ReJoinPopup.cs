/*
 * Drives the rejoin popup's countdown while an opponent is away in a multiplayer match. Outside
 * multiplayer, Update only shows a pause message. Otherwise, while the popup and game screen both
 * show, it counts down from delayTime; when the count reaches 1, it flags on MainMenuUI that the
 * opponent has left and changes the text. Hiding either screen resets the timer and counters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;  

public class ReJoinPopup : MonoBehaviour
{
    bool startTimer=false;
    public UILabel TimerTxt;
    public float delayTime = 30;
    private float timerval;
    /// <summary>
    /// Fraction of the wait remaining, falling from 1 toward 0; for example, with delayTime 30,
    /// after 15 seconds it is 0.5.
    /// </summary>
    public float val = 1;

    public UILabel msgText;
	public UILabel heading;


    public static ReJoinPopup instance;
	public GameObject rejoinPopUpScreen;
	private int rejoinCount;
	// Use this for initialization
	void Start ()
	{
		timerval = delayTime;
		instance = this;
	}

    // Update is called once per frame
    void Update ()
	{
        if (CONTROLLER.isFromGameOn || !CONTROLLER.isFromGameOn)
        {
            // Outside multiplayer the popup only shows the pause message, and the countdown below
            // never runs.
            if (!PhotonBoltScript.isMultiplayer)
            {
                if (rejoinPopUpScreen.activeSelf)
                {
                    TimerTxt.text = "";

                    instance.msgText.text = "Please wait…\nYour opponent paused the game.";
                }
                return;
            }
        }

       if (rejoinPopUpScreen.activeSelf && MainMenuUI.instance.obj_GameScreen.activeSelf)
        {
				startTimer = true;
				if(MainMenuUI.instance.checkTheInternet())
				{
				       // Counts frames that have internet while the popup shows; the analytics
				       // event fires only on the first such frame of each showing, since the reset
				       // below zeroes the count.
				       rejoinCount++;
					   if(rejoinCount == 1){
						   AnalyticsController.Instance.FirebaselogEvent("Rejoin_Count");
					   }
				}
        }
        else
        {
				timerval = delayTime;
				val = 1;
				startTimer = false;
				MainMenuUI.instance.playerRejoinCheck = false;
				rejoinCount = 0;
        }
		if (startTimer && !MainMenuUI.instance.isGamePausedByMe)
		{
				// The countdown stops at 1 rather than 0, so the displayed count ends at 1; with
				// delayTime 30, the left-game message appears after about 29 seconds.
				if (timerval > 1.0f) {
					MainMenuUI.instance.isOpponentLeftInRejoin = false;
                    if (heading != null)
                    {
                        heading.text = "RE-JOIN";
                    }
                    Debug.Log("RejoinScreen...10 dev");
                    msgText.text = "Please wait, re-joining… \n If you exit now you will lose your loot coins.";
					timerval -= Time.deltaTime;
					val -= (1.0f / delayTime) * Time.deltaTime;
					TimerTxt.text = Mathf.Round (timerval).ToString();
					

				}
				else if (!MainMenuUI.instance.isGamePausedByMe) {
					MainMenuUI.instance.isOpponentLeftInRejoin = true;
					if (heading != null) {
						heading.text = "RE-JOIN";
					}
					TimerTxt.text = string.Empty;
					msgText.text = "Opponent has left the game. Choose to wait for them to rejoin or exit now as the winner and claim the winning coins.";
				}
		}
		else
		{
		   // While the local player has paused, the count freezes and its text is blank.
		   TimerTxt.text = "";
		}


	}

}
