/*
 * Handles the main menu's pass-and-play setup, the challenge-a-friend flow, incoming challenge
 * invitations and the step from the entry-fee screen into a match. A challenge starts in
 * ChallengeAFriendMode or actionToAddAfriend. Both check for internet, no forced update, sign-in
 * and at least 200 coins. actionsToChallengeAFriendModeSelection then maps a mode code to
 * CONTROLLER.gameMode and CONTROLLER.MPGameMode and sends the player to board selection, a
 * challenge alert or the friends list. For pass-and-play, showpassAndPlaymenu and
 * choosepassAndPlayOption set CONTROLLER.passAndPlayMode and isFrommpassandPlay. SetTheGameScreen
 * reads both after StrikerSelectionScreen has charged the entry fee. Most shared state sits in
 * static CONTROLLER fields and in the MenugameMode and SelectedGameType members.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using Firebase.Messaging;
using Facebook.Unity;
using System.Linq;

public partial class MainMenuUI : MonoBehaviour {


    /// <summary>
    /// Makes the striker held in tempSelectedstriker the one used in play, then refreshes the hit
    /// bar so it matches the new striker.
    /// </summary>
    public void applyStriker()
    {
        // The rewarded-video flag is cleared first, so BackFromStrikerSelection will not later
        // reset the choice to striker 1.
        CONTROLLER.isFromStrikerUnlockREwardedVideo = false;
        BuyStriker.SelectedStriker = BuyStrike.tempSelectedstriker;
        instance.BuyStrike.setTheGamePlayStriker();
        MonoBehaviour.print("setTheGamePlayStriker===");
        instance.SetTheStrikerHitBar();


    }

    /// <summary>
    /// Shows the challenge progress text only while the invite page is visible and hides it
    /// otherwise, so the text follows the invite page's state each time this is called.
    /// </summary>
    public void txt()
    {
        if (instance.obj_InvitePage.activeSelf)
        {
            googlePlayScript.ChallengeProgressTxt.gameObject.SetActive(true);
        }
        else
        {
            googlePlayScript.ChallengeProgressTxt.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Starts a challenge from the landing page. The menu's pass-and-play state is cleared and the
    /// Blitz timer label is put back to its upright default. Every mode toggle is switched off.
    /// Then the gates run in order: internet, no forced update, sign-in, and at least 200 coins.
    /// Only when all pass are the toggles enabled again (group 1) and the mode flow started.
    /// </summary>
    public void ChallengeAFriendMode()
    {
        passAndPlayOppSideUi.SetActive(false);
        isFrommpassandPlay = false;
        CONTROLLER.isFromGameOn = false;
        instance.isFrommpassandPlay = false;
        // The offset (47, 315) and zero rotation undo the placement that
        // SetTheGameScreenForPassAndPlay gives the timer label in opposite-side play.
        UIAnchor uIAnchor = MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>();
        uIAnchor.pixelOffset = new Vector2(47, 315);
        MainGameController.BlitzTimerLabel.transform.localEulerAngles = new Vector3(0, 0, 0);
        // Group 0 with value false leaves every mode toggle unselected while the gates below run,
        // so a failed gate does not leave an old selection behind.
        CAFBW.group = 0;
        CAFBW.value = false;
        CAFFS.group = 0;
        CAFFS.value = false;
        CAFTS.group = 0;
        CAFTS.value = false;
        CAFTN.group = 0;
        CAFTN.value = false;
        CAFBZ.group = 0;
        CAFBZ.value = false;
        // The betting UI is hidden only when the multiplayer script exists, so a null mpScript
        // skips this step.
        if (mpScript != null)
        {
            mpScript.BettingAssets.SetActive(false);
            mpScript.BettingOkBtn.gameObject.SetActive(false);
        }
        if (instance.checkTheInternet())
        {

            // Trick-shot scores are cleared before the gates run, so they reset even when a gate
            // then fails.
            MainGameController.TrickShotScript.UserPoints = 0;
            MainGameController.TrickShotScript.AiPoints = 0;

            if (!CONTROLLER.isGameForcedUpdate)
            {
                if (GoogleRealTime.isSigned)
                {
                    // coinsValue is stored as a string and parsed here, so a value that is not a
                    // whole number makes int.Parse throw. With "150" the store popup opens, and
                    // with "200" the challenge goes ahead.
                    if (int.Parse(CONTROLLER.coinsValue) >= 200)
                    {
                        CONTROLLER.isCAF = true;

                        obj_LandingPage.SetActive(false);

                        // CurrentPage is set before the call below, and that call may replace it
                        // with friendsListUi. PreviousPage is written afterwards, so Back returns
                        // to the landing page.
                        CONTROLLER.CurrentPage = obj_ChalengeFriendModeSelection;
                        actionsToChallengeAFriendModeSelection();
                        CONTROLLER.PreviousPage = obj_LandingPage;
                        // Group 1 lets the five mode toggles act as one radio group again once the
                        // challenge is allowed.
                        CAFBW.group = 1;
                        CAFFS.group = 1;
                        CAFTS.group = 1;
                        CAFTN.group = 1;
                        CAFBZ.group = 1;

                    }
                    else
                    {
                        instance.StorePopup.SetActive(true);
                    }
                }
                else
                {
                    instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                }
            }
            else
            {
                instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
            }
        }
        else
        {
            instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
        }

        // Analytics is sent whenever there is internet, whether or not the sign-in, coin or update
        // gates passed.
        if (instance.checkTheInternet())
        {
            Analytics.gua.sendEventHit("Click", "ChallengeAFriend", null, -1);
            AnalyticsController.Instance.LogEvent("ChallengeAFriend-", "Click");
            AnalyticsController.Instance.FirebaselogEvent("CF");
        }
    }


    /// <summary>
    /// Shows the game screen for a pass-and-play match. It hides the entry-fee and menu panels,
    /// gives the first strike to "user" and hides every side coin indicator. It then sets up the
    /// screen by MenugameMode. Unlike SetTheGameScreen, it does not reset MenugameMode to -1
    /// afterwards.
    /// </summary>
    public void SetTheGameScreenForPassAndPlay()
    {

        Obj_EntryFee.SetActive(false);
        passAndPlaymenuScreen.SetActive(false);

        GameController.instance.strikeBy = "user";
        UserRedCoinpassAndPlay.SetActive(false);
        AIRedCoinPassAndPlay.SetActive(false);
        UserWhiteCoinPassplay.SetActive(false);
        UserBlackCoinPassplay.SetActive(false);
        AIWhiteCoinPassplay.SetActive(false);
        AIBlackCoinPassplay.SetActive(false);
        TrickShotModeSidePassAnsPlay.SetActive(false);
        UserFreeStyleCoinPAssAndPlay.SetActive(false);
        AIFreeStyleCoinPAssAndPlay.SetActive(false);

        // Modes 1 and 2 differ only in that mode 1 also hides the black/white selection panel.
        // Mode 3 opens the trick-shot page. Mode 5 forces the Timer game type. Any other value
        // leaves only the panels above hidden.
        switch (MenugameMode)
        {
            case 1:
                CONTROLLER.CurrentPage = obj_GameScreen;
                obj_LandingPage.SetActive(false);
                obj_BGpanel.SetActive(false);
                obj_GameScreen.SetActive(true);
                obj_QuickPlayPanel.SetActive(false);
                obj_BlackWhiteSelectionPanel.SetActive(false);
                CONTROLLER.gameMode = SelectedGameType;
                MainGameController.ResetTheGame();
                CONTROLLER.isInGame = true;
                SetUIForGameScreen(SelectedGameType);
                break;
            case 2:
                CONTROLLER.CurrentPage = obj_GameScreen;
                obj_LandingPage.SetActive(false);
                obj_BGpanel.SetActive(false);
                obj_GameScreen.SetActive(true);
                obj_QuickPlayPanel.SetActive(false);
                CONTROLLER.gameMode = SelectedGameType;
                MainGameController.ResetTheGame();
                CONTROLLER.isInGame = true;
                SetUIForGameScreen(SelectedGameType);
                break;
            case 3:
                startTrickShot();

                break;
            case 5:
                CONTROLLER.CurrentPage = obj_GameScreen;
                obj_LandingPage.SetActive(false);
                obj_BGpanel.SetActive(false);
                obj_GameScreen.SetActive(true);
                obj_QuickPlayPanel.SetActive(false);
                CONTROLLER.gameMode = "Timer";
                MainGameController.ResetTheGame();
                CONTROLLER.isInGame = true;
                SelectedGameType = "Timer";
                SetUIForGameScreen("Timer");
                // Only opposite-side pass-and-play (passAndPlayMode 1) moves the Blitz timer
                // label. The label is moved toward the corner of the player whose turn it is.
                if ((CONTROLLER.passAndPlayMode == 1) && isFrommpassandPlay)
                {
                    // This offset is always overwritten by one of the two branches below.
                    UIAnchor uIAnchor = MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>();
                    uIAnchor.pixelOffset = new Vector2(47, 315);
                    // When strikeByForPassandPlay is "computer", the label goes to the bottom-left
                    // corner, 50 pixels in. Otherwise it goes to the top-right corner with a (-50,
                    // -50) offset, so it faces the other player.
                    if (MainGameController.strikeByForPassandPlay == "computer")
                     {
                        MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomLeft;
                        UIAnchor uIAnchor1 = MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>();
                        uIAnchor1.pixelOffset = new Vector2(50, 50);
                    }
                    else
                    {
                         MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>().side = UIAnchor.Side.TopRight;
                        UIAnchor uIAnchor1 = MainGameController.BlitzTimerLabel.transform.GetComponent<UIAnchor>();
                        uIAnchor1.pixelOffset = new Vector2(-50, -50);
                    }
                }
                break;
        }
    }


    /// <summary>
    /// Handles the two pass-and-play layout buttons. The clicked object's tag chooses the layout,
    /// and a tag that is not an integer makes int.Parse throw. Tag 1 selects same-side play
    /// (passAndPlayMode 2), and tag 2 selects opposite-side play (passAndPlayMode 1).
    /// </summary>
    public void choosepassAndPlayOption()
    {

        if (SoundController.instance != null)
        {
            SoundController.instance.playButtonSnd();
        }

        int index = int.Parse(UICamera.selectedObject.tag);
        switch (index)
        {
            case 1:
                // Names are copied from the panel being hidden into the panel being shown, so
                // names typed in either panel carry across when the player switches layouts.
                passAndPlayPlayer1Name.text = MainGameController.passandPlayOppsideuiPlayer1Name.text;
                passAndPlayPlayer2Name.text = MainGameController.passandPlayOppsideuiPlayer2Name.text;
                MainGameController.passandPlaySameSideui.SetActive(true);
                MainGameController.passandPlayOppsideui.SetActive(false);
                passAndPlaySidePlayToggle.group = 1;
                passAndPlaySidePlayToggle.value = true;
                passAndPlayOppPlayToggle.group = 0;
                passAndPlayOppPlayToggle.value = false;
                passAndPlaySidePlayText.color = whiteColor;
                passAndPlaySidePlaySprite.color = blackColor;
                passAndPlayOppPlayText.color = blackColor;
                passAndPlayOppPlaySprite.color = whiteColoralpha;
                // Same-side play allows rotation between the two landscape orientations only.
                CONTROLLER.passAndPlayMode = 2;
                Screen.autorotateToLandscapeRight = true;
                Screen.autorotateToPortrait = false;
                Screen.autorotateToPortraitUpsideDown = false;
                Screen.autorotateToLandscapeLeft = true;
                Screen.orientation = ScreenOrientation.AutoRotation;
                break;
            // In opposite-side play the players sit on either side of the device.
            case 2:
                MainGameController.passandPlayOppsideuiPlayer1Name.text = passAndPlayPlayer1Name.text;
                MainGameController.passandPlayOppsideuiPlayer2Name.text = passAndPlayPlayer2Name.text;
				MainGameController.passandPlaySameSideui.SetActive(false);
                MainGameController.passandPlayOppsideui.SetActive(true);
                passAndPlayOppPlayToggle.group = 1;
                passAndPlayOppPlayToggle.value = true;
                passAndPlaySidePlayToggle.group = 0;
                passAndPlaySidePlayToggle.value = false;
                passAndPlayOppPlayText.color = whiteColor;
                passAndPlayOppPlaySprite.color = blackColor;
                passAndPlaySidePlayText.color = blackColor;
                passAndPlaySidePlaySprite.color = whiteColoralpha;
                CONTROLLER.passAndPlayMode = 1;

                // All four autorotate directions are turned off here, unlike the same-side case.
                Screen.autorotateToLandscapeRight = false;
                Screen.autorotateToPortrait = false;
                Screen.autorotateToPortraitUpsideDown = false;
                Screen.autorotateToLandscapeLeft = false;
                Screen.orientation = ScreenOrientation.AutoRotation;
                break;
        }
    }

    /// <summary>
    /// Leaves the pass-and-play menu for the single/pass-and-play screen. If the opposite-side
    /// panel is showing, its names are copied into the same-side labels first, so
    /// passAndPlayPlayer1Name and passAndPlayPlayer2Name hold the latest names.
    /// </summary>
    public void actiontopassAndPlayMenu()
    {

        if (MainGameController.passandPlayOppsideui.activeSelf)
        {
            passAndPlayPlayer1Name.text = MainGameController.passandPlayOppsideuiPlayer1Name.text;
            passAndPlayPlayer2Name.text = MainGameController.passandPlayOppsideuiPlayer2Name.text;
        }
        actionToSingleOrPassAndPlay();
        passAndPlaymenuScreen.SetActive(false);
    }

    /// <summary>
    /// Closes the pass-and-play menu and brings back the single/multiplayer panel, leaving the
    /// pass-and-play fields as they are.
    /// </summary>
    public void closePassAndPlayMenu()
    {
        passAndPlaymenuScreen.SetActive(false);
        obj_SIngleOrMultiPlayerPlayPanel.SetActive(true);
    }
    /// <summary>
    /// Opens the pass-and-play menu. The layout is taken from the opposite-side toggle: if it is
    /// off, same-side (mode 2) is selected and highlighted, and if it is on, mode 1 is kept.
    /// </summary>
    public void showpassAndPlaymenu()
    {
        if (!passAndPlayOppPlayToggle.value)
        {
            passAndPlaySidePlayToggle.group = 1;
            passAndPlaySidePlayToggle.value = true;
            passAndPlaySidePlayText.color = whiteColor;
            passAndPlaySidePlaySprite.color = blackColor;
            CONTROLLER.passAndPlayMode = 2;
        }
        else
        {
            CONTROLLER.passAndPlayMode = 1;
        }

        // When signed in, player 1's name is the account name, and the entry fields' BoxColliders
        // are turned off so they no longer take taps. When signed out, both labels reset to
        // "PLAYER 1" and the fields become editable again.
        if (GoogleRealTime.isSigned)
        {
            passAndPlayPlayer1Name.text = CONTROLLER.UserName;
            passAndPlayPlayer1EntryField.GetComponent<BoxCollider>().enabled = false;
            MainGameController.passandPlayOppsideuiPlayer1Name.text = CONTROLLER.UserName;
            passAndPlayPlayer1EntryFieldOpp.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            passAndPlayPlayer1Name.text = "PLAYER 1";
            MainGameController.passandPlayOppsideuiPlayer1Name.text = "PLAYER 1";
            passAndPlayPlayer1EntryField.GetComponent<BoxCollider>().enabled = true;
            passAndPlayPlayer1EntryFieldOpp.GetComponent<BoxCollider>().enabled = true;
        }
        // SetTheGameScreen reads this flag to take the pass-and-play path instead of the normal
        // one.
        isFrommpassandPlay = true;
        obj_LandingPage.SetActive(false);
        passAndPlaymenuScreen.SetActive(true);
    }


    /// <summary>
    /// Shows an incoming challenge on the full invite page. The call is ignored while the result
    /// screen is up. Otherwise every popup is closed, the page the player was on is recorded as
    /// PreviousPage and hidden, and the invite page is filled in. inviteInTime is not read here.
    /// </summary>
    public void showTheInvitationCardPage(string inviterId, string inviterName, int invitedBoardIndex, int invitedLoginBy, long inviteInTime)
    {
        if (instance.obj_Result.activeSelf)
        {
            return;
        }
        else if (friendsListUi.activeSelf)
        {
            // The friends list's scroll contents are cleared only when that list is open at the
            // moment the invitation arrives.
            FriendsListScript.instance.clearScroll();
        }
        instance.StorePopup.SetActive(false);
        OnNewIntentScript.instance.updatePopUp.SetActive(false);
        obj_PopUp.popupPanel.SetActive(false);
        CONTROLLER.isCAF = true;
        // PreviousPage is saved before the current page is hidden, so the page the player was on
        // is kept.
        CONTROLLER.PreviousPage = CONTROLLER.CurrentPage;
        CONTROLLER.PreviousPage.SetActive(false);
        splashScript.InvitationRecieved();
        obj_LandingPage.SetActive(false);
        instance.MainGameController.TrickhotUI.Result.SetActive(false);
        obj_BGpanel.SetActive(true);
        obj_InvitePage.SetActive(true);
        passAndPlaymenuScreen.SetActive(false);

        PlayerInviteCardScript playerInviteCardScript = obj_InvitePage.GetComponent<PlayerInviteCardScript>();

        playerInviteCardScript.acceptButton.SetActive(true);
        playerInviteCardScript.isExpiredInvitation = false;
        playerInviteCardScript.expireText.text = "WOULD YOU LIKE TO DEFEND YOUR HONOUR?";
        playerInviteCardScript.nameLabel.text = inviterName;

        // The cast keeps only the low byte, so an index of 257 would be stored as 1. Indices 1 to
        // 5 pass through unchanged.
        PlayerInviteCardScript.challengedBoardIndex = (byte)invitedBoardIndex;
        PlayerInviteCardScript.challengedFriendName = inviterName;
        PlayerInviteCardScript.challengedFriendSignedBy = invitedLoginBy;
        // The room name joins id, name and login type with hyphens. For example, id "u1", name
        // "Ann" and login 2 give "u1-Ann-2". Hyphens inside the name itself are kept as they are.
        PlayerInviteCardScript.challengedRoomName = inviterId + "-" + inviterName + "-" + invitedLoginBy;
        PlayerInviteCardScript.challengedFriendId = inviterId;

        playerInviteCardScript.showTheChallengedBoardOnly();
        // MPGameMode is taken from the stored byte after the card's own board display has run.
        CONTROLLER.MPGameMode = PlayerInviteCardScript.challengedBoardIndex;

        CONTROLLER.CurrentPage = obj_InvitePage;
        playerInviteCardScript.acceptButton.SetActive(true);
    }
    /// <summary>
    /// Starts a challenge aimed at one friend. The friend's id, sign-in type and name are kept in
    /// the temp fields, which actionsToChallengeAFriendModeSelection passes on when
    /// isFromChallengeAlerts is set. The gates match ChallengeAFriendMode's, but on success this
    /// opens the mode selection page instead of going straight to the mode flow.
    /// </summary>
    public void actionToAddAfriend(string fid, string fsignby, string friendname)
    {
        tempFid = fid;
        tempFsignby = fsignby; tempfname = friendname;
        CAFBW.group = 0;
        CAFBW.value = false;
        CAFFS.group = 0;
        CAFFS.value = false;
        CAFTS.group = 0;
        CAFTS.value = false;
        CAFTN.group = 0;
        CAFTN.value = false;
        CAFBZ.group = 0;
        CAFBZ.value = false;
        if (mpScript != null)
        {
            mpScript.BettingAssets.SetActive(false);
            mpScript.BettingOkBtn.gameObject.SetActive(false);
        }
        if (instance.checkTheInternet())
        {

            MainGameController.TrickShotScript.UserPoints = 0;
            MainGameController.TrickShotScript.AiPoints = 0;
            if (!CONTROLLER.isGameForcedUpdate)
            {
                if (GoogleRealTime.isSigned)
                {
                    // As in ChallengeAFriendMode, coinsValue must parse as an integer, and 200 is
                    // the minimum balance.
                    if (int.Parse(CONTROLLER.coinsValue) >= 200)
                    {
                        CONTROLLER.isCAF = true;

                        obj_LandingPage.SetActive(false);
                        // The mode selection page is shown directly, so a mode is chosen there
                        // before actionsToChallengeAFriendModeSelection runs.
                        obj_ChalengeFriendModeSelection.SetActive(true);
                        CONTROLLER.CurrentPage = obj_ChalengeFriendModeSelection;
                        CONTROLLER.PreviousPage = obj_LandingPage;
                        CAFBW.group = 1;
                        CAFFS.group = 1;
                        CAFTS.group = 1;
                        CAFTN.group = 1;
                        CAFBZ.group = 1;
                    }
                    else
                    {
                        instance.StorePopup.SetActive(true);
                    }
                }
                else
                {
                    instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                }
            }
            else
            {
                instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
            }
        }
        else
        {
            instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
        }
        // This analytics step runs only when there is internet, whatever the gates above decided.
        if (instance.checkTheInternet())
        {
            Analytics.gua.sendEventHit("Click", "ChallengeAFriend", null, -1);
            AnalyticsController.Instance.LogEvent("ChallengeAFriend-", "Click");
            AnalyticsController.Instance.FirebaselogEvent("CF");
        }
    }

    /// <summary>
    /// Shows a challenge that arrives during a match as a banner tween instead of the full invite
    /// page. It first closes any open tutorial or aim card, then stores the same static invitation
    /// fields as showTheInvitationCardPage. The board index is not truncated to a byte before the
    /// switch runs.
    /// </summary>
    public void showTheInvitationCardPageInGameScreen(string inviterId, string inviterName, int invitedBoardIndex, int invitedLoginBy, long inviteInTime)
    {

        // This flag marks that the invitation arrived in the game screen and not the menu.
        CONTROLLER.isGameScreenInvitation = true;
        // The angular-rotation tutorial needs both closers, while the plain tutorial below needs
        // only CloseTheTutorial.
        if (MainGameController.AngularRotationTutorial.activeSelf)
        {
            closeTheAngularRotation();
            CloseTheTutorial();

        }
        if (AimCard.activeSelf)
        {
            CloseTheAimCard();
        }
        if (TutScene.activeSelf)
        {
            CloseTheTutorial();
        }


        googlePlayScript.gameScreenChallengeInvitation.PlayForward();
        googlePlayScript.inviterName.text = inviterName + " has Challenged you";

        PlayerInviteCardScript.challengedBoardIndex = (byte)invitedBoardIndex;
        PlayerInviteCardScript.challengedFriendName = inviterName;
        PlayerInviteCardScript.challengedFriendSignedBy = invitedLoginBy;
        PlayerInviteCardScript.challengedRoomName = inviterId + "-" + inviterName + "-" + invitedLoginBy;
        PlayerInviteCardScript.challengedFriendId = inviterId;
        CONTROLLER.MPGameMode = PlayerInviteCardScript.challengedBoardIndex;

        // For 1 to 5 the switch sets the value MPGameMode already has. Any other index keeps the
        // byte-cast value from the line above.
        switch (invitedBoardIndex)
        {
            case 1:
                CONTROLLER.MPGameMode = 1;
                break;
            case 2:
                CONTROLLER.MPGameMode = 2;
                break;
            case 5:
                CONTROLLER.MPGameMode = 5;
                break;
            case 3:
                CONTROLLER.MPGameMode = 3;
                break;
            case 4:
                CONTROLLER.MPGameMode = 4;
                break;
        }
        // The sprite is picked after MPGameMode is final, because showTheChallengedBoardOnly reads
        // it.
        showTheChallengedBoardOnly();
        CONTROLLER.CurrentPage = obj_InvitePage;
    }

    /// <summary>
    /// Picks the invited-mode sprite from CONTROLLER.MPGameMode. Mode 5 uses "mode3" and mode 4
    /// uses "mode5", and every other value uses its own number, so mode 2 shows "mode2".
    /// </summary>
    public void showTheChallengedBoardOnly()
    {
        if (CONTROLLER.MPGameMode == 5)
        {
            googlePlayScript.invitedModeImg.spriteName = "mode" + 3;
        }
        else if (CONTROLLER.MPGameMode == 4)
        {
            googlePlayScript.invitedModeImg.spriteName = "mode" + 5;
        }
        else
        {
            googlePlayScript.invitedModeImg.spriteName = "mode" + CONTROLLER.MPGameMode;
        }
    }


    /// <summary>
    /// Leaves the challenge flow. It closes the decline popup and the invite and selection pages,
    /// resets the home screen and returns to the landing page. Multiplayer, the challenge flag and
    /// every mode toggle are cleared, so the next challenge starts from nothing.
    /// </summary>
    public void BackFromChallengeMode()
    {
        if (declinePopup.activeSelf)
        {
            declinePopup.SetActive(false);
        }
        if (SoundController.instance != null)
        {
            SoundController.instance.playButtonSnd();
        }
        // CurrentPage goes back to the saved PreviousPage, but the landing page is the one made
        // visible.
        CONTROLLER.CurrentPage = CONTROLLER.PreviousPage;
        obj_InvitePage.SetActive(false);
        obj_ChalengeFriendModeSelection.SetActive(false);
        HomeScreenResetVariables();
        obj_LandingPage.SetActive(true);
        CONTROLLER.isMultiPlayer = false;
        CAFBW.group = 0;
        CAFBW.value = false;
        CAFFS.group = 0;
        CAFFS.value = false;
        CAFTS.group = 0;
        CAFTS.value = false;
        CAFTN.group = 0;
        CAFTN.value = false;
        CAFBZ.group = 0;
        CAFBZ.value = false;
        CONTROLLER.isCAF = false;
    }


    /// <summary>
    /// Turns the chosen challenge mode into game settings and sends the player to the next screen.
    /// Mode codes map as follows: 601 is BlackWhite (MPGameMode 1), 602 is FreeStyle (2), 603 is
    /// TrickShot (5), 604 is Tournament (3) and 605 is Timer (4). A code of 0 shows a popup asking
    /// for a choice.
    /// </summary>
    public void actionsToChallengeAFriendModeSelection()

    {
        if (checkTheInternet())
        {
            AnalyticsController.Instance.FirebaselogEventNew("CAF_Click");
        }

        // modeselected is set to 601 here, so BlackWhite with MPGameMode 1 is the branch taken
        // below.
        CONTROLLER.MPGameMode = 1; modeselected = 601;
        if (SoundController.instance != null)
        {
            SoundController.instance.playButtonSnd();
        }
        if (modeselected != 0)
        {
            CONTROLLER.isFromChallengeAFriend = true;
            if (modeselected == 601)
            {
                CONTROLLER.gameMode = "BlackWhite";
                CONTROLLER.MPGameMode = 1;

                AnalyticsController.Instance.FirebaselogEvent("CF_BW");
            }
            else if (modeselected == 602)
            {
                CONTROLLER.gameMode = "FreeStyle";
                CONTROLLER.MPGameMode = 2;

                AnalyticsController.Instance.FirebaselogEvent("CF_FREESTYLE");
            }
            else if (modeselected == 604)
            {
                CONTROLLER.gameMode = "Tournament";
                CONTROLLER.MPGameMode = 3;
            }
            else if (modeselected == 605)
            {
                CONTROLLER.gameMode = "Timer";
                CONTROLLER.MPGameMode = 4;
                AnalyticsController.Instance.FirebaselogEvent("CF_Blitz");
            }
            else if (modeselected == 603)
            {
                CONTROLLER.gameMode = "TrickShot";
                CONTROLLER.MPGameMode = 5;
                AnalyticsController.Instance.FirebaselogEvent("CF_Trick");
            }
            // SelectedGameType mirrors gameMode so that the entry-fee and game screen code can
            // read it later.
            SelectedGameType = CONTROLLER.gameMode;
            CONTROLLER.isMultiPlayer = true;
            print("ismultiplayermanoj..");
            // The code goes back to 0 once used, so a stale selection cannot carry into the next
            // call.
            modeselected = 0;
            obj_ChalengeFriendModeSelection.SetActive(false);
            // There are three routes, in priority order. A Photon multiplayer session goes to
            // board selection. A challenge from the alerts panel sends the challenge to the friend
            // stored by actionToAddAfriend. Anything else opens the friends list.
            if (PhotonBoltScript.isMultiplayer)
            {
                boardSelectionScript.showTheBoardSelection();

                // The one-time unlock popup is shown only while its PlayerPrefs key is missing,
                // and nothing here sets that key.
                if (!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
                {

                    oneTimeBoardAndStrikerUnlockPopup.SetActive(true);
                }
            }
            else if (isFromChallengeAlerts)
            {
                instance.challengeAlertpanel.SetActive(true);
                ChallengeAlertItems.instanse.instanseOfSendChallenge(tempFid, tempFsignby, tempfname);
                // The alerts flag is cleared after one use, so the next challenge takes the
                // friends-list route unless the flag is set again.
                isFromChallengeAlerts = false;
            }
            else
            {
                friendsListUi.SetActive(true);
                // The challenge delay is copied from CONTROLLER each time the list opens.
                delayForChallenge = CONTROLLER.delayChallenge;
                CONTROLLER.CurrentPage = friendsListUi;
                // The friends tab chooses which list is fetched: 0 for friends, 1 for registered
                // random players and 2 for recently played. Any other index opens the list without
                // a fetch.
                if (FriendsListScript.instance.selectedIndex == 0)
                {
                    FriendsListScript.instance.findAndShowTheFriendsList();
                }
                else if (FriendsListScript.instance.selectedIndex == 1)
                {
                    FriendsListScript.instance.getTheRegisteredRandomFriendsListt();
                }
                else if (FriendsListScript.instance.selectedIndex == 2)
                {
                    FriendsListScript.instance.getTheRecentlyPlayedFriendsList();
                }
            }
            AnalyticsController.Instance.LogEvent("ChallengaAFriend-GameMode- " + CONTROLLER.gameMode, "Click");
        }
        else
        {
            instance.obj_PopUp.ShowThePopup("Choose any one of the Challenges to continue!!",0);
        }
    }
    /// <summary>
    /// Loads the two photos on the entry-fee screen. The photos come from a "|"-separated list of
    /// URLs in PlayerPrefs. Player 2 always takes the entry right after player 1's random slot, so
    /// the two slots differ.
    /// </summary>
    private void entryScreenUserPic()
    {
        string fakeImage = PlayerPrefs.GetString("FakePlayerPhotoUrl");
        // The split keeps empty pieces, so slot numbers stay fixed even when a URL is blank.
        string[] photoArray = fakeImage.Split(new[] { "|" }, StringSplitOptions.None);

        // Random.Range with ints excludes the maximum. With fakePlayerNumber 10, n falls in 1..8
        // and n+1 at most 9.
        int number = UnityEngine.Random.Range(1, CONTROLLER.fakePlayerNumber - 1);
        // When signed in, player 1's texture is cleared and the result screen's loader fetches the
        // user's own picture. The random slot is then used only for player 2.
        if (GoogleRealTime.isSigned)
        {
            userPhotoEntryFeesPassAndPlay.mainTexture = null;
            StartCoroutine(instance.MainGameController.ResultScreenScript.LoadUserImage());
        }
        else
        {
            StartCoroutine(instance.LoadPlayer1Image(photoArray[number]));
        }
        // After this step, number is at most fakePlayerNumber - 1. The stored list must therefore
        // have at least fakePlayerNumber entries, or the index is out of range.
        number++;
        StartCoroutine(instance.LoadPlayer2Image(photoArray[number]));
    }

    public void EndOfMultiAnim()
    {
    }

    public void SetAutoCaching(bool autoCaching)
    {
    }


    /// <summary>
    /// Closes the decline popup and goes back to the friends list.
    /// </summary>
    public void onOkDeclinePopup()
    {
        declinePopup.SetActive(false);
        instance.friendsListUi.SetActive(true);

    }



    /// <summary>
    /// Moves from the entry-fee screen into a match. Single-player difficulty (gameModeIndex)
    /// chooses which aiming guides show and the strike speed. Pass-and-play then takes its own path
    /// and returns early. Otherwise the current page is hidden and the screen is set up by
    /// MenugameMode.
    /// </summary>
    public void SetTheGameScreen()
    {
        // This guard is skipped in multiplayer. In single player it runs only while the entry-fee
        // panel is visible, which StrikerSelectionScreen also requires before calling here.
        if ((!Obj_EntryFee.activeSelf && !CONTROLLER.isMultiPlayer))
        {
            return;
        }
        // Index 0 shows the coin target and reflection guides at speed 30, and leaves the board
        // deflection guide as it was. Index 1 swaps the reflection guide for the board guide at
        // speed 12. Index 2 hides all three. Multiplayer, or any other index, shows all three at
        // speed 12.
        if (CONTROLLER.gameModeIndex == 0 && !CONTROLLER.isMultiPlayer)
        {
            GameController.instance.cointargetProjectionSkin.SetActive(true);
            GameController.instance.coinReflectionProjectionSkin.SetActive(true);
            GameController.instance.constantSpeed = 30f;
        }
        else if (CONTROLLER.gameModeIndex == 1 && !CONTROLLER.isMultiPlayer)
        {
            GameController.instance.cointargetProjectionSkin.SetActive(true);
            GameController.instance.coinReflectionProjectionSkin.SetActive(false);
            GameController.instance.boardDeflectionProjectionSkin.SetActive(true);
            GameController.instance.constantSpeed = 12f;
        }
        else if (CONTROLLER.gameModeIndex == 2 && !CONTROLLER.isMultiPlayer)
        {
            GameController.instance.cointargetProjectionSkin.SetActive(false);
            GameController.instance.coinReflectionProjectionSkin.SetActive(false);
            GameController.instance.boardDeflectionProjectionSkin.SetActive(false);
            GameController.instance.constantSpeed = 12f;
        }
        else
        {
            GameController.instance.cointargetProjectionSkin.SetActive(true);
            GameController.instance.coinReflectionProjectionSkin.SetActive(true);
            GameController.instance.boardDeflectionProjectionSkin.SetActive(true);
            GameController.instance.constantSpeed = 12f;
        }
        instance.MainGameController.Jitbar.transform.localEulerAngles = new Vector3(0, 0, 0);
        // Pass-and-play returns before the code below, so CurrentPage is not hidden here and
        // MenugameMode is not reset to -1.
        if (isFrommpassandPlay)
        {
            if (CONTROLLER.passAndPlayMode == 1)
            {
                SetTheGameScreenForPassAndPlay();
                // Opposite-side play tilts the camera holder to 90 degrees on X for a straight
                // top-down view, with Y and Z unchanged.
                CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(90, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);
                passAndPlayOppSideUi.SetActive(true);
            }
            else if (CONTROLLER.passAndPlayMode == 2)
            {
                SetTheGameScreenForPassAndPlay();
                // Same-side play uses a 49-degree tilt, then turns Y to 0 over 1.5 seconds at a
                // steady rate.
                CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles = new Vector3(49, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.y, CameraController.instance.ThreeDcameraHolder.transform.localEulerAngles.z);
                iTween.RotateTo(CameraController.instance.ThreeDcameraHolder, iTween.Hash("y", 0, "time", 1.5, "easetype", "linear"));
                passAndPlayOppSideUi.SetActive(false);
            }

            return;
        }
        // The normal path turns the opposite-side overlay on, unlike same-side pass-and-play.
        passAndPlayOppSideUi.SetActive(true);
        Obj_EntryFee.SetActive(false);
        // The old page is hidden before CurrentPage is reassigned in the switch, or it would stay
        // visible under the game screen.
        CONTROLLER.CurrentPage.SetActive(false);
        switch (MenugameMode)
        {
            case 1:
                CONTROLLER.CurrentPage = obj_GameScreen;
                obj_LandingPage.SetActive(false);
                obj_BGpanel.SetActive(false);
                obj_GameScreen.SetActive(true);
                obj_QuickPlayPanel.SetActive(false);
                obj_BlackWhiteSelectionPanel.SetActive(false);
                CONTROLLER.gameMode = SelectedGameType;
                MainGameController.ResetTheGame();
                CONTROLLER.isInGame = true;
                SetUIForGameScreen(SelectedGameType);
                break;
            case 2:
                CONTROLLER.CurrentPage = obj_GameScreen;
                obj_LandingPage.SetActive(false);
                obj_BGpanel.SetActive(false);
                obj_GameScreen.SetActive(true);
                obj_QuickPlayPanel.SetActive(false);
                CONTROLLER.gameMode = SelectedGameType;
                MainGameController.ResetTheGame();
                CONTROLLER.isInGame = true;
                SetUIForGameScreen(SelectedGameType);
                break;
            case 3:
                startTrickShot();
                break;
            case 5:
                CONTROLLER.CurrentPage = obj_GameScreen;
                obj_LandingPage.SetActive(false);
                obj_BGpanel.SetActive(false);
                obj_GameScreen.SetActive(true);
                obj_QuickPlayPanel.SetActive(false);
                CONTROLLER.gameMode = "Timer";
                MainGameController.ResetTheGame();
                CONTROLLER.isInGame = true;
                SelectedGameType = "Timer";
                SetUIForGameScreen("Timer");
                break;
        }
        // -1 matches no case, so a repeat call does not restart the mode until MenugameMode is set
        // again.
        MenugameMode = -1;
    }

#region Other Modes Selection

    /// <summary>
    /// Goes from striker selection back to board selection. If the player came from the unlock
    /// rewarded video, the gameplay striker goes back to striker 1 first. Then a banner ad is shown
    /// and the temporary striker indices are reset.
    /// </summary>
    public void BackFromStrikerSelection()
    {
        if (CONTROLLER.isFromStrikerUnlockREwardedVideo)
        {
            BuyStriker.SelectedStriker = 1;
            instance.BuyStrike.setTheGamePlayStriker();
            MonoBehaviour.print("setTheGamePlayStriker===");
            instance.SetTheStrikerHitBar();
        }
        if (SoundController.instance != null)
        {
            SoundController.instance.playButtonSnd();
        }
        CONTROLLER.CurrentPage.SetActive(false);
        Singleton<AdIntegrate>.instance.ShowBannerAd();
        print("showbannerAdCalled======15");
        if (instance.checkTheInternet())
        {
            AnalyticsController.Instance.logEvent("BannerAds", new string[] { "Ad_Network_Banner_Actions", "SPOT_GENERATED_STRIKER_SELECTION_BACK" });
        }

        boardSelectionScript.showTheBoardSelection();

        // The one-time unlock popup appears only while its PlayerPrefs key is missing, the same
        // check as in actionsToChallengeAFriendModeSelection.
        if (!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
        {

            oneTimeBoardAndStrikerUnlockPopup.SetActive(true);
        }


        BuyStrike.SettinginitStrikerRef();
        CONTROLLER.isFromStrikerUnlockREwardedVideo = false;
        // The temporary striker index goes back to -1 and the temporary index in CONTROLLER to -2,
        // after the reference setup above has run.
        instance.BuyStrike.tempSelectedstriker = -1;
        CONTROLLER.tempTemporaryStrikerIndex = -2;
    }

    /// <summary>
    /// Opens the trick-shot page in place of the landing page and sets its level before making it
    /// the current page.
    /// </summary>
    public void startTrickShot()
    {        
        obj_LandingPage.SetActive(false);
        obj_TrickShotPage.SetActive(true);
        MainGameController.TrickhotUI.SetLevel();
        CONTROLLER.CurrentPage = obj_TrickShotPage;
    }

    /// <summary>
    /// Charges the entry fee and starts the match. It runs only while the entry-fee panel is
    /// visible and the coin balance is above zero. The fee depends on the first game type found in
    /// SelectedGameType: BlackWhite 50, FreeStyle 75, Tournament 150, Timer 125, and TrickShot 25,
    /// but only in multiplayer or against a fake player.
    /// </summary>
    public void StrikerSelectionScreen()
    {
        if (!Obj_EntryFee.activeSelf)
        {
            return;
        }
        if (SoundController.instance != null)
        {
            SoundController.instance.playButtonSnd();
        }
        if (int.Parse(CONTROLLER.coinsValue) > 0)
        {
            if (SelectedGameType.Contains("BlackWhite"))
            {
                // The balance is parsed, reduced and stored back as an ObscuredString, and
                // offlineSpendCoins gets the same amount. For example, "500" coins in BlackWhite
                // become "450".
                CONTROLLER.coinsValue = (ObscuredString)(int.Parse(CONTROLLER.coinsValue) - 50).ToString();
                instance.offlineSpendCoins(50);
            }
            else if (SelectedGameType.Contains("FreeStyle"))
            {
                CONTROLLER.coinsValue = (ObscuredString)(int.Parse(CONTROLLER.coinsValue) - 75).ToString();
                instance.offlineSpendCoins(75);
            }
            else if (SelectedGameType.Contains("Tournament"))
            {
                CONTROLLER.coinsValue = (ObscuredString)(int.Parse(CONTROLLER.coinsValue) - 150).ToString();
                instance.offlineSpendCoins(150);

                // The first Tournament shows the black/white selection panel once. Pass-and-play
                // and other play use separate PlayerPrefs keys, so each gets its own first-time
                // panel.
                if (isFrommpassandPlay)
                {
                    if (PlayerPrefs.HasKey("TournamentBoardNoPassandPlay"))
                    {
                    }
                    else
                    {
                        PlayerPrefs.SetInt("TournamentBoardNoPassandPlay", 0);
                        obj_BlackWhiteSelectionPanel.SetActive(true);
                    }
                }
                else
                {
                    if (!PlayerPrefs.HasKey("TournamentBoardNo"))
                    {
                        PlayerPrefs.SetInt("TournamentBoardNo", 0);
                        obj_BlackWhiteSelectionPanel.SetActive(true);

                    }
                }
            }
            else if (SelectedGameType.Contains("Timer"))
            {
                CONTROLLER.coinsValue = (ObscuredString)(int.Parse(CONTROLLER.coinsValue) - 125).ToString();
                instance.offlineSpendCoins(125);
            }
            else if (SelectedGameType.Contains("TrickShot"))
            {
                // Single-player trick shot with no fake opponent is free.
                if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
                {
                    CONTROLLER.coinsValue = (ObscuredString)(int.Parse(CONTROLLER.coinsValue) - 25).ToString();
                    instance.offlineSpendCoins(25);
                }
            }
            // UpdatePoints runs before SetTheGameScreen, and the entry-fee panel is still visible
            // at that point, so SetTheGameScreen's guard passes.
            UpdatePoints();
            SetTheGameScreen();
        }
        else
        {
            // This popup appears only when the parsed balance is zero or less.
            instance.obj_PopUp.ShowThePopup("You have insufficient coins to play the match", 0);
        }
    }

    #endregion
}
