/*
 * Drives the trick-shot level-select grid and the win/loss result panel. Level progress is kept in
 * PlayerPrefs under "TrickshotMode" as "&"-joined entries of the form "number|state|stars", seeded
 * by SetLevel on first run. SetUiPrefs splits that string into TrickshotlevelState, which
 * setLevelForUI, updateUI and updatelevel use to paint ten levels per "Stage" object. That list
 * must be loaded before any painting method runs. loadTheLevel starts an unlocked level,
 * ShowTheResultUI clears the finished shot and opens the result panel, and ResultButton handles
 * that panel's back, retry and next buttons, charging 25 coins offline.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;


/// <summary>
/// This is Trick Shot Levek UI 
/// </summary>
public class TrickShotLevelUI : MonoBehaviour
{
    public UIScrollView scroll;
    public UILabel stage;
    public static int TrickLevel;
    public GameController main;
    public MainMenuUI menu;
    public GameObject Result;
    public GameObject WinText, LossText, NextLevelBtn;
    public UILabel lostLabel, WinLabel;
    public GameObject table, chatListItemPrefab;
    public UILabel Points, Coins;
    /// <summary>
    /// Stays false until the first SetLevel call has run setLevelForUI. That method renames the
    /// "StageN" objects to "Stage N", so later calls must use updateUI, which looks them up by the
    /// new names.
    /// </summary>
    public bool launch = false;

    /// <summary>
    /// One "number|state|stars" entry per level, in level order, so level n is at index n - 1.
    /// Rebuilt from PlayerPrefs by SetUiPrefs.
    /// </summary>
    List<string> TrickshotlevelState = new List<string>();

    /// <summary>
    /// This method is used to show the centred stage of the Scroll View 
    /// </summary>
    void Update()
    {
        // Relies on the stage objects having been renamed to "Stage N". With the second stage
        // centred and 50 levels this shows "STAGE 2/5", since 50 / 10 = 5 stages.
        stage.text = "" + scroll.centerOnChild.centeredObject.name.ToString().ToUpper() + "/" + (CONTROLLER.TrickShotLevels / 10).ToString();
    }

    /// <summary>
    /// This method is used to set Trickshot Level 
    /// </summary>
    public void loadTheLevel(int buttonIndex)
    {
        // UI Assignment..
        main.TrickShotScript.Level.text = "LEVEL " + buttonIndex.ToString();

        // getting selected level data..
        // now from the below split method you can access level, state both from level selected..

        string[] dataparts = TrickshotlevelState[buttonIndex - 1].Split( "|"[0]);

        // Locked levels fall through both checks, so clicking one does nothing. buttonIndex is
        // 1-based, which is why the lookup above subtracts one.
        if (dataparts[1].Contains("Playing") || dataparts[1].Contains("Completed"))
        {
            // Starting a level costs 25 coins offline; with fewer, the store popup opens and the
            // level does not start.
            if (!CONTROLLER.isMultiPlayer && !CONTROLLER.FakePlayer)
            {
                // Coins are held as a string, so they are parsed, checked and written back as
                // text. At 30 coins the level starts and 5 remain; at 20 the store opens instead.
                if (int.Parse((string)CONTROLLER.coinsValue) < 25)
                {
                    MainMenuUI.instance.StorePopup.SetActive(true);
                    return;
                }
                CONTROLLER.coinsValue = 
                    ((int.Parse((string)CONTROLLER.coinsValue) - 25).ToString());
                MainMenuUI.instance.offlineSpendCoins(25);
                MainMenuUI.instance.UpdatePoints();
            }
            // The stored "Level" is read again by ShowTheResultUI and by the next-level button in
            // ResultButton.
            PlayerPrefs.SetInt("Level", buttonIndex);
            CONTROLLER.CurrentPage = menu.obj_GameScreen;
            menu.obj_TrickShotPage.transform.position = new Vector3(0, 50, 0);
            menu.obj_LandingPage.SetActive(false);
            menu.obj_BGpanel.SetActive(false);
            menu.obj_GameScreen.SetActive(true);
            menu.obj_QuickPlayPanel.SetActive(false);
            menu.SelectedGameType = "TrickShot";
            CONTROLLER.gameMode = menu.SelectedGameType;
            // The game is reset before the game-screen UI is set up for the "TrickShot" mode
            // stored just above.
            menu.MainGameController.ResetTheGame();
            CONTROLLER.isInGame = true;
            Debug.Log("isingame...13");
            menu.SetUIForGameScreen(menu.SelectedGameType);
            Debug.LogError("SetUIForGameScreen");
        }
    }

    /// <summary>
    /// This is used to Get Result 
    /// </summary>
    public void ResultButton()
    {
        // The pressed button is identified by its tag, parsed as an integer: 0 returns to the
        // landing page, 1 retries and 2 goes to the next level. Any other number does nothing, and
        // a tag that is not a number throws.
        int button = int.Parse(UICamera.selectedObject.tag);
        MainMenuUI.instance.pauseDoubleClick = true;
        if (!CONTROLLER.isMultiPlayer)
        {
            // All three result stars are cleared before any button action, offline only.
            main.TrickShotScript.Star1.SetActive(false);
            main.TrickShotScript.Star2.SetActive(false);
            main.TrickShotScript.Star3.SetActive(false);
            switch (button)
            {
                case 0:
                    // Reloads level states from PlayerPrefs before redrawing the grid, so any
                    // progress saved during the level shows up on the landing flow.
                    SetUiPrefs();
                    updateUI();
                    Result.SetActive(false);
                    menu.obj_GameScreen.SetActive(false);
                    menu.obj_TrickShotPage.transform.position = new Vector3(0, 0, 0);
                    menu.obj_TrickShotPage.SetActive(false);

                    menu.obj_LandingPage.SetActive(true);
                    Debug.Log("PHPGetUIDRequest=1==57");
                    menu.googlePlayScript.getTheLBdataToLandingPage();
                    menu.obj_BGpanel.SetActive(true);
                    AdIntegrate.instance.DisplayInterestialAd();
                    break;
                case 1:
                    // A retry costs the same 25 coins as starting a level. The analytics event
                    // below is logged whether or not the player had enough coins.
                    if ((int.Parse((string)CONTROLLER.coinsValue) >= 25))
                    {
                       Result.SetActive(false);
                       menu.obj_GameScreen.SetActive(true);
                        CONTROLLER.coinsValue = ((int.Parse((string)CONTROLLER.coinsValue) - 25).ToString());
                        MainMenuUI.instance.offlineSpendCoins(25);
                        MainMenuUI.instance.UpdatePoints();
                    }
                    else
                    {
                        MainMenuUI.instance.StorePopup.SetActive(true);
                    }
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]
                        {
                            "Other_Modes_Action","TS_RESTART"
                        });
                    break;
                case 2:
                    // Moves to the next level only if the 25 coins can be paid. It increments the
                    // stored "Level", updates the label, charges the coins, then resets and sets
                    // up the game for that level.
                    if ((int.Parse((string)CONTROLLER.coinsValue) >= 25))
                    {

                        Result.SetActive(false);
                        menu.obj_GameScreen.SetActive(true);
                        int levelNo = PlayerPrefs.GetInt("Level");
                        levelNo++;
                        main.TrickShotScript.Level.text = "LEVEL " + levelNo;
                        PlayerPrefs.SetInt("Level", levelNo);
                        Debug.Log("qqqqqqqqqqqqqqqqqqqqqqqqqqq");
                        CONTROLLER.coinsValue = ((int.Parse((string)CONTROLLER.coinsValue) - 25).ToString());
                        MainMenuUI.instance.offlineSpendCoins(25);
                        MainMenuUI.instance.UpdatePoints();
                        main.ResetTheGame();
                        main.SetForGame();
                        AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", new string[]
                        {
                            "Other_Modes_Action","TS_RESTART"
                        });
                    }

                    else
                    {
                        MainMenuUI.instance.StorePopup.SetActive(true);
                    }
                    break;
                default:
                    break;
            }
        }
        else
        {
            // In multiplayer, buttons 0, 1 and 2 all leave the multiplayer session.
            switch (button)
            {
                case 0:
                    MainMenuUI.instance.mpScript.ExitmultiPlayer();
                    break;
                case 1:
                    MainMenuUI.instance.mpScript.ExitmultiPlayer();
                    break;
                case 2:
                    MainMenuUI.instance.mpScript.ExitmultiPlayer();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// This is used to Get Result as true or false
    /// </summary>
    public void ShowTheResultUI(bool result)
    {
        // A pending game-screen invitation is declined before the result panel takes over.
        if (CONTROLLER.isGameScreenInvitation == true)
        {
            MainMenuUI.instance.googlePlayScript.declineInvitationForGameScreen();
        }
        WinText.SetActive(false);
        LossText.SetActive(false);
        MainMenuUI.instance.obj_PauseScreen.SetActive(false);
        if (!CONTROLLER.isMultiPlayer)
        {
            int levelNo = PlayerPrefs.GetInt("Level");
            Debug.Log("getlevel===" + levelNo);
            // The next-level button appears only when another level exists. With 50 levels it
            // shows after level 49 but not after level 50. A loss hides it again further down.
            if (levelNo < CONTROLLER.TrickShotLevels)
            {
                NextLevelBtn.SetActive(true);
            }
            else
            {
                NextLevelBtn.SetActive(false);
            }
        }

        main.TrickShotScript.NoOfHits = 0;
        // The shot's root object is found by the name built from TrickShotNO, so it must be
        // destroyed before TrickShotNO is reset to 0 below.
        GameObject TrickShotRoot = GameObject.Find(main.TrickShotNO + "Parent");
        Destroy(TrickShotRoot);
        main.TrickShotNO = 0;
        main.TrickShotPassPlayUser = 0;
        main.TrickShotPassPlayUser2 = 0;
        main.noOfItems = 0;
        main.TrickShotCoinDeflected = false;
        main.isAdditionalCoinMoved = false;
        main.first = false;
        // Runs after the per-shot counters and flags have been reset.
        main.TrickShotScript.CheckTrickShotNo();
        menu.obj_GameScreen.SetActive(false);
        Result.SetActive(true);
        Points.enabled = false;
        Coins.enabled = false;
        if (result)
        {
            Points.enabled = true;
            Coins.enabled = true;
            WinText.SetActive(true);
            // Random.Range with ints excludes the upper bound, so a win picks an index from 0 to
            // 3. winText therefore needs at least four entries.
            int x = UnityEngine.Random.Range(0, 4);
            WinLabel.text = CONTROLLER.winText[x];
        }
        else
        {
            // Only a loss records a match result of "0" and calls callMatchSync(0).
            CONTROLLER.MATCHRESULT = "0";
            MainMenuUI.instance.callMatchSync(0);
            Points.enabled = false;
            Coins.enabled = false;
            LossText.SetActive(true);
            // Picks an index from 0 to 2, so lostText needs at least three entries.
            int x = UnityEngine.Random.Range(0, 3);
            lostLabel.text = CONTROLLER.lostText[x];
            NextLevelBtn.SetActive(false);
        }
    }

    /// <summary>
    /// This is to set level according to the Trickshot values 
    /// </summary>
    public void SetLevel()
    {
        menu.obj_TrickShotPage.transform.position = new Vector3(0, 0, 0);
        int trickShotmode = CONTROLLER.TrickShotLevels;

        // On first run, seeds the progress string with level 1 playable and every other level
        // locked, all with 0 stars. For 3 levels this gives "1|Playing|0&2|Locked|0&3|Locked|0&",
        // including a trailing "&".
        if (!PlayerPrefs.HasKey("TrickshotMode"))
        {
            string data = "1|Playing|0" + "&";
            for (int i = 2; i <= trickShotmode; i++)
            {
                data += i + "|Locked|0" + "&";
            }
            PlayerPrefs.SetString("TrickshotMode", data);
        }

        // Must run before the painting methods, which index TrickshotlevelState.
        SetUiPrefs();

        if (!launch)
        {
            setLevelForUI();
            launch = true;
        }
        else
        {
            updateUI();
        }
    }

    /// <summary>
    /// This method is to set Level For UI
    /// </summary>
    public void setLevelForUI()
    {
        // Builds the grid on first use, with ten levels per stage. The remainder of
        // TrickShotLevels / 10 is dropped, so 45 levels would draw only 4 stages. Level number = i
        // * 10 + j + 1, so stage index 1, slot 2 is level 13 at state index 12.
        int count = (CONTROLLER.TrickShotLevels / 10);
        for (int i = 0; i <= count - 1; i++)
        {
            GameObject obj = GameObject.Find("Stage" + (i + 1));
            // The rename to "Stage N" is what Update's label and updateUI/updatelevel rely on. The
            // original "StageN" lookup would fail after this runs.
            obj.name = ("Stage " + (i + 1)).ToString();
            for (int j = 0; j < 10; j++)
            {
                TrickShotChildArray trickshotArray = obj.GetComponent<TrickShotChildArray>();
                trickshotArray.levl[j].text = ((i * 10) + (j + 1)).ToString();
                // Names each button by its level number as text.
                trickshotArray.LevelButton[j].name = "" + ((i * 10) + (j + 1)).ToString();
                trickshotArray.EmptyStar[j].name = "EmptyStar" + ((i * 10) + (j + 1)).ToString();

                string[] dataparts = TrickshotlevelState[(i * 10) + (j + 1) - 1].Split("|"[0]);

                if (dataparts[1].Contains("Playing"))
                {
                    trickshotArray.LevelButton[j].normalSprite = "WHITECOIN";
                    trickshotArray.EmptyStar[j].SetActive(false);
                }
                else if (dataparts[1].Contains("Locked"))
                {
                    trickshotArray.EmptyStar[j].SetActive(false);
                    trickshotArray.LevelButton[j].normalSprite = "BLACKCOIN";
                }
                else if (dataparts[1].Contains("Completed"))
                {
                    trickshotArray.EmptyStar[j].SetActive(true);
                    trickshotArray.LevelButton[j].normalSprite = "REDCOIN";
                }

                // The third field is the star count. Each level owns three UIStar slots starting
                // at 3 * j, so slot j = 4 uses indices 12 to 14.
                int count1 = int.Parse(dataparts[2]);

                // All three slots are cleared first, so a level with 0 stars shows none.
                for (int m = 0; m < 3; m++)
                {
                    int r = (3 * j) + (m);
                    trickshotArray.UIStar[r].SetActive(false);
                }

                // For counts 1 to 3, each branch below ends up activating slot 3 * j + k. A count
                // of 2 therefore lights indices 3j and 3j+1. A count of 0 never enters the loop.
                for (int k = 0; k < count1; k++)
                {
                    int r = (3 * j) + (k);

                    if (dataparts[2].Contains("0"))
                    {
                        trickshotArray.UIStar[r].SetActive(false);
                        trickshotArray.UIStar[r].SetActive(false);
                        trickshotArray.UIStar[r].SetActive(false);
                    }
                    else if (dataparts[2].Contains("1"))
                    {
                        trickshotArray.UIStar[r].SetActive(true);
                    }
                    else if (dataparts[2].Contains("2"))
                    {
                        trickshotArray.UIStar[r].SetActive(true);
                        trickshotArray.UIStar[r].SetActive(true);
                    }
                    else
                    {
                        trickshotArray.UIStar[r].SetActive(true);
                        trickshotArray.UIStar[r].SetActive(true);
                        trickshotArray.UIStar[r].SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// This method is to set level for the UI in Preference 
    /// </summary>
    public void SetUiPrefs()
    {
        // Clearing first keeps repeated calls from adding duplicate levels.
        TrickshotlevelState.Clear();

        string checkdata = PlayerPrefs.GetString("TrickshotMode");

        // The trailing "&" adds an empty last element, which the loop ignores by taking only the
        // first TrickShotLevels entries. The stored string must hold at least that many entries,
        // or the indexing throws.
        string[] selectedlevel = checkdata.Split("&"[0]);

        for (int i = 0; i < CONTROLLER.TrickShotLevels; i++)
        {
            TrickshotlevelState.Add(selectedlevel[i]);
        }
    }

    /// <summary>
    /// This method is to update the level in trickshot 
    /// </summary>
    public void updatelevel()
    {
        // Repaints states and sprites like updateUI, but leaves the stars alone. Stages are looked
        // up by their renamed "Stage N" names, so setLevelForUI must have run first.
        int count = (CONTROLLER.TrickShotLevels / 10);
        for (int i = 0; i <= count - 1; i++)
        {
            GameObject obj = GameObject.Find(("Stage " + (i + 1)).ToString());
            for (int j = 0; j < 10; j++)
            {
                TrickShotChildArray trickshotArray = obj.GetComponent<TrickShotChildArray>();
                trickshotArray.levl[j].text = ((i * 10) + (j + 1)).ToString();
                trickshotArray.LevelButton[j].name = "" + ((i * 10) + (j + 1)).ToString();

                string[] dataparts = TrickshotlevelState[(i * 10) + (j + 1) - 1].Split("|"[0]);

                if (dataparts[1].Contains("Playing"))
                {
                    trickshotArray.EmptyStar[j].SetActive(false);
                    trickshotArray.LevelButton[j].normalSprite = "WHITECOIN";
                    // Only Playing and Completed hide the Lock object. Locked entries leave it as
                    // it is.
                    trickshotArray.Lock[j].SetActive(false);
                }
                else if (dataparts[1].Contains("Locked"))
                {
                    trickshotArray.EmptyStar[j].SetActive(false);
                    trickshotArray.LevelButton[j].normalSprite = "BLACKCOIN";
                }
                else if (dataparts[1].Contains("Completed"))
                {
                    trickshotArray.EmptyStar[j].SetActive(true);
                    trickshotArray.LevelButton[j].normalSprite = "REDCOIN";
                    trickshotArray.Lock[j].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// This method used to update the level in UI
    /// </summary>
    public void updateUI()
    {
        // The redraw used after the first launch. It refreshes sprites, the empty-star marker,
        // lock visibility and earned stars from TrickshotlevelState.
        int count = (CONTROLLER.TrickShotLevels / 10);
        for (int i = 0; i <= count - 1; i++)
        {
            GameObject obj = GameObject.Find(("Stage " + (i + 1)).ToString());
            for (int j = 0; j < 10; j++)
            {
                TrickShotChildArray trickshotArray = obj.GetComponent<TrickShotChildArray>();
                trickshotArray.levl[j].text = ((i * 10) + (j + 1)).ToString();
                trickshotArray.LevelButton[j].name = "" + ((i * 10) + (j + 1)).ToString();

                string[] dataparts = TrickshotlevelState[(i * 10) + (j + 1) - 1].Split( "|"[0]);

                if (dataparts[1].Contains("Playing"))
                {
                    trickshotArray.EmptyStar[j].SetActive(false);
                    trickshotArray.LevelButton[j].normalSprite = "WHITECOIN";
                    trickshotArray.Lock[j].SetActive(false);
                }
                else if (dataparts[1].Contains("Locked"))
                {
                    trickshotArray.EmptyStar[j].SetActive(false);
                    trickshotArray.LevelButton[j].normalSprite = "BLACKCOIN";
                }
                else if (dataparts[1].Contains("Completed"))
                {
                    trickshotArray.EmptyStar[j].SetActive(true);
                    trickshotArray.LevelButton[j].normalSprite = "REDCOIN";
                    trickshotArray.Lock[j].SetActive(false);
                }

                // Clears the three star slots for this level before lighting the earned ones.
                for (int m = 0; m < 3; m++)
                {
                    int r1 = (3 * j) + (m);
                    trickshotArray.UIStar[r1].SetActive(false);
                }

                int count1 = int.Parse(dataparts[2]);

                // For a stored count of 1 to 3, slots 3 * j up to 3 * j + count - 1 end up active.
                // Each slot is first switched off and then on again by the matching branch.
                for (int k = 0; k < count1; k++)
                {
                    int r = (3 * j) + (k);
                    trickshotArray.UIStar[r].SetActive(false);
                    if (dataparts[2].Contains("0"))
                    {
                        trickshotArray.UIStar[r].SetActive(false);
                        trickshotArray.UIStar[r].SetActive(false);
                        trickshotArray.UIStar[r].SetActive(false);
                    }
                    else if (dataparts[2].Contains("1"))
                    {
                        trickshotArray.UIStar[r].SetActive(true);
                    }
                    else if (dataparts[2].Contains("2"))
                    {
                        trickshotArray.UIStar[r].SetActive(true);
                    }
                    else
                    {
                        trickshotArray.UIStar[r].SetActive(true);
                        trickshotArray.UIStar[r].SetActive(true);
                        trickshotArray.UIStar[r].SetActive(true);
                    }
                }
            }
        }
    }
}
