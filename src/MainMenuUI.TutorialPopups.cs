/*
 * Drives the pre-match popups shown between entering the game screen and the coin toss: the
 * general-rules panel, the angular-rotation tutorial and a one-time aim card per game mode. Toggle
 * methods flip a bool field and persist it in PlayerPrefs, and ShowtheGeneralRulesTutorial later
 * reads the "CloseGeneralRules" value to decide whether to show rules or move on. Every path ends
 * in MainGameController.TossResultSettings, usually with the pause button re-enabled. The Aim*
 * flags and isAimCardOpen are shared state that makes AimForGameTime behave differently on each
 * call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public partial class MainMenuUI : MonoBehaviour
{
    public void actionForOneTimeBoardAndStrikerUnlockPopup()
    {
        // Toggle: on first press the key is written with 1 and the flag set, and a second press
        // deletes the key so the popup counts as unseen again.
        if(oneTimeBoardAndStrikerUnlockPopupBool == false)
        {
            PlayerPrefs.SetInt("oneTimeBoardAndStrikerUnlockPopup", 1);
            oneTimeBoardAndStrikerUnlockPopupBool = true;
        }
        else
        {
            PlayerPrefs.DeleteKey("oneTimeBoardAndStrikerUnlockPopup");
            oneTimeBoardAndStrikerUnlockPopupBool = false;
        }
    }




    public void closeGeneralRulesPermanently()
    {
        // Stores 1 for "don't show again" and 2 when re-enabled rather than deleting the key;
        // ShowtheGeneralRulesTutorial only tests for 1, so 2 and a missing key (read as 0) both
        // show the rules.
        if (isDontShowgeneralRulesPopupAgain == false)
        {
            PlayerPrefs.SetInt("CloseGeneralRules", 1);
            isDontShowgeneralRulesPopupAgain = true;
        }
        else
        {
            PlayerPrefs.SetInt("CloseGeneralRules", 2);
            isDontShowgeneralRulesPopupAgain = false;
        }
    }


    public void CloseTheAimCard()
    {
        print("CloseTheAimCard");
        AimCard.SetActive(false);
        isAimCardOpen = false;
        MainGameController.TossResultSettings();
        MainGameController.pauseBtn.SetActive(true);
        // Stops any pending Invoke of AimForGameTime so the card cannot reopen after being closed
        // here.
        CancelInvoke("AimForGameTime");
        MainGameController.pauseBtn.SetActive(true);
    }
    public void CloseTheTutorial()
    {
        // Turns the tutorial off in three places: the saved preference, the runtime CONTROLLER
        // flag and the settings toggles.
        PlayerPrefs.SetInt("Tutorial", 0);
        CONTROLLER.Tutorial = 0;
        // The On/Off values are changed while both groups are 0, and group 5 is restored only
        // afterwards.
        settingScript.TutorialOn.group = 0;
        settingScript.TutorialOff.group = 0;
        settingScript.TutorialOn.value = false;
        settingScript.TutorialOff.value = true;
        settingScript.TutorialOn.group = 5;
        settingScript.TutorialOff.group = 5;
        startTutorial(10);
    }



    public void AimForTheGameInAngular()
    {
        // Missing keys read as 0, so a player with no saved tournament board goes through the
        // rules/aim path below.
        int trournamentCount = PlayerPrefs.GetInt("TournamentBoardNo");
        int trournamentCountPassnPlay = PlayerPrefs.GetInt("TournamentBoardNoPassandPlay");
        // Pass-and-play keeps its own tournament board counter, so the branch picks which saved
        // count applies.
        if (isFrommpassandPlay == true)
        {
            // Only an ongoing tournament (board count above 0) skips straight to the toss; every
            // other case shows the general rules.
            if (CONTROLLER.gameMode == "Tournament" && trournamentCountPassnPlay > 0)
            {
                MainGameController.TossResultSettings();
                MainGameController.pauseBtn.SetActive(true);
            }
            else
            {
                ShowtheGeneralRulesTutorial();
            }
        }
        else
        {
            if (CONTROLLER.gameMode == "Tournament" && trournamentCount > 0)
            {
                MainGameController.TossResultSettings();
                MainGameController.pauseBtn.SetActive(true);
            }
            else
            {
                ShowtheGeneralRulesTutorial();
            }
        }
    }

    /// <summary>
    /// Same decision as AimForTheGameInAngular, but the fallback opens the aim card instead of the
    /// rules popup, and the pause button is left untouched.
    /// </summary>
    public void AimForTheGameIn()
    {
        int trournamentCount = PlayerPrefs.GetInt("TournamentBoardNo");
        int trournamentCountPassnPlay = PlayerPrefs.GetInt("TournamentBoardNoPassandPlay");

        if (isFrommpassandPlay == true)
        {
            if (CONTROLLER.gameMode == "Tournament" && trournamentCountPassnPlay > 0)
            {
                MainGameController.TossResultSettings();
            }
            else
            {
                AimForGameTime();
            }
        }
        else
        {
            if (CONTROLLER.gameMode == "Tournament" && trournamentCount > 0)
            {
                MainGameController.TossResultSettings();
            }
            else
            {
                AimForGameTime();
            }
        }
    }



    public void ShowtheAngularRotationTutorial()
    {
        MainGameController.AngularRotationTutorial.SetActive(true);
    }

    public void ShowtheGeneralRulesTutorial()
    {
        // Re-read from PlayerPrefs each time, so a change made by closeGeneralRulesPermanently
        // takes effect on the next call.
        generalRulesPreference = PlayerPrefs.GetInt("CloseGeneralRules");
        if(generalRulesPreference == 1)
        {
            MainGameController.generalRulesTutorial.SetActive(false);
            ShowtheAngularRotationTutorial();
            // The aim card is only considered in single-player games against no fake opponent
            // while the game screen is visible; anything else goes straight to the toss.
            if (CONTROLLER.isMultiPlayer == false && CONTROLLER.FakePlayer == false && instance.obj_GameScreen.activeSelf == true) 
            {
                if (!PlayerPrefs.HasKey("AimClose")) 
                {
                    // && binds tighter than ||, so each mode is paired with its own counter; for
                    // example FreeStyle with AimTextCountForAGameFS at 2 fails and goes to the
                    // toss. Tournament uses < 1 where the others allow up to 1.
                    if (CONTROLLER.gameMode == "BlackWhite" && MainGameController.AimTextCountForAGameBW <= 1 || 
                        CONTROLLER.gameMode == "FreeStyle" && MainGameController.AimTextCountForAGameFS <= 1 || 
                        CONTROLLER.gameMode == "Timer" && MainGameController.AimTextCountForAGameBZ <= 1 || 
                        CONTROLLER.gameMode == "TrickShot" && MainGameController.AimTextCountForAGameTS <= 1 || 
                        CONTROLLER.gameMode == "Tournament" && MainGameController.AimTextCountForAGameTM < 1)
                    {
                        AimForTheGameIn();
                    }
                    else
                    {
                        MainGameController.TossResultSettings();
                        MainGameController.pauseBtn.SetActive(true);
                    }
                }
                else
                {
                    MainGameController.TossResultSettings();
                    MainGameController.pauseBtn.SetActive(true);
                }
            }
            else
            {
                MainGameController.TossResultSettings();
                MainGameController.pauseBtn.SetActive(true);
            }

        }
        else
        {
            // TrickShot never shows the rules panel and closes it through
            // closeThegeneralRulesTutorial instead.
            if (CONTROLLER.gameMode == "TrickShot")
            {
                closeThegeneralRulesTutorial();
            }
            else
            {
                MainGameController.generalRulesTutorial.SetActive(true);
            }
        }
    }
    public void AimForGameTime()
    {
        AimCard.SetActive(true);
        // Once every mode's aim card has been seen, the card is not filled in and the toss
        // proceeds; with the tutorial on and the user having won the toss, the card is hidden
        // again.
        if(AimBw == true && AimFS == true && AimTR == true && AimTS == true && AimBZ == true)
        {
            MainGameController.TossResultSettings();
            if(MainGameController.tossWonBy == "user" && CONTROLLER.Tutorial == 1)
            {
                AimCard.SetActive(false);
            }
        }
        else if(isAimCardOpen == false)
        {
            isAimCardOpen = true;
            MainGameController.AimGamTxt[0].SetActive(false);
            MainGameController.AimGamTxt[1].SetActive(false);
            MainGameController.AimGamTxt[2].SetActive(false);
            MainGameController.AimGamTxt[3].SetActive(false);
            MainGameController.AimGamTxt[4].SetActive(false);
            // Matched with Contains in this order, so the first mode name found in gameMode wins.
            if (CONTROLLER.gameMode.Contains("BlackWhite"))
            {
                MainGameController.AimGamTxt[0].SetActive(true);
                AimBw = true;
            }
            else if (CONTROLLER.gameMode.Contains("FreeStyle"))
            {
                MainGameController.AimGamTxt[1].SetActive(true);
                AimFS = true;
            }
            else if (CONTROLLER.gameMode.Contains("TrickShot"))
            {
                MainGameController.AimGamTxt[2].SetActive(true);
                AimTS = true;
            }
            else if (CONTROLLER.gameMode.Contains("Tournament"))
            {
                MainGameController.AimGamTxt[3].SetActive(true);
                AimTR = true;
            }
            else if (CONTROLLER.gameMode.Contains("Timer"))
            {
               MainGameController.AimGamTxt[4].SetActive(true);
                AimBZ = true;
            }
        }
        else
        {
            // Second call while the card is open acts as a close and continues to the toss.
            AimCard.SetActive(false);
            isAimCardOpen = false;
            MainGameController.TossResultSettings();
            if (MainGameController.tossWonBy == "user")
            {
                if (CONTROLLER.Tutorial == 1)
                {
                    MainGameController.TossResultSettings();
                    AimCard.SetActive(false);
                }
                else
                {
                    MainGameController.TossResultSettings();
                }
            }
        }
       
    }


    public void fakeMsgForFakePlayer()
    {
        // Integer Random.Range excludes its upper bound, so Range(0, 2) gives 0 or 1, an even
        // choice between a text chat message and an emoticon.
        if (UnityEngine.Random.Range(0, 2) == 1)
        {
            // The strings are ids passed on to the chat display methods, not the message text
            // itself.
            string[] asd = new string[] { "0", "1", "2", "7" };
            showTheChatMsgForFake(asd[UnityEngine.Random.Range(0, 4)]);
        }
        else
        {
            string[] asd = new string[] { "18", "0", "3", "20", "4" };
            showTheChatMsgEmoticonsForFake(asd[UnityEngine.Random.Range(0, 4)]);
        }
    }
}
