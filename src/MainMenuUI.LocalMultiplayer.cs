/*
 * Handles the main-menu choice between single-player, online, local-network and pass-and-play
 * modes, and prepares a hotspot before a local room is created or joined. Mode buttons write
 * CONTROLLER.singleAndMultiplayerMode and CONTROLLER.localMultiplayerMode.
 * actionToCreateOrJoinRoom reads those values, along with PlayerPrefs keys that hold the player's
 * earlier Ok or cancel answers, and then either shows a native dialog or calls PhotonBoltScript to
 * create or join. Each dialog names a showTheSettingScreen method as its callback. On Ok, that
 * callback starts the native setup through objNative and polls once a second with InvokeRepeating,
 * sharing tempcount and MainGameController.hotspotIntializing. When the poll succeeds, it clears
 * the flag and calls actionToCreateOrJoinRoom again.
 */
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour
{
    /// <summary>
    /// Back action for the mode-selection panel. It hides the panel and clears the three
    /// multiplayer flags before branching, so those resets hold on every path, including the early
    /// returns below. The branch then depends on CONTROLLER.singleAndMultiplayerMode and, inside
    /// that, on CONTROLLER.homePagegameMode. Most paths end with the landing page shown and
    /// HomeScreenResetVariables called. Under singleAndMultiplayerMode 2, a homePagegameMode
    /// outside 1 to 4 gets only the resets at the top.
    /// </summary>
    public void closeSIngleOrMultiPlayerPlayPanel()
    {
        if (SoundController.instance != null)
        {
            SoundController.instance.playButtonSnd();
        }
        obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
        isFrommpassandPlay = false;
        CONTROLLER.isMultiPlayer = false;
        PhotonBoltScript.isMultiplayer = false;
        // singleAndMultiplayerMode 1 is the value that tag 1 sets in
        // chooseSingleOrMultiplayerMode. Its sub-branches differ mainly in which extra panels they
        // hide before the landing page is shown.
        if (CONTROLLER.singleAndMultiplayerMode == 1)
        {
            if (CONTROLLER.homePagegameMode == 1)
            {
                obj_QuickPlayPanel.SetActive(false);
                CONTROLLER.CurrentPage = obj_LandingPage;
                HomeScreenResetVariables();
                obj_LandingPage.SetActive(true);
                CONTROLLER.isFromGameOn = false;
                instance.isFrommpassandPlay = false;
                gameModeSelectionpage.SetActive(false);
            }
            else if (CONTROLLER.homePagegameMode == 2)
            {
                gameModeSelectionpage.SetActive(false);
                // CONTROLLER.isMultiPlayer was cleared at the top of this method, so only isCAF
                // can send event 3 here. The null checks skip the call when there is no client or
                // no current room.
                if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF)
                {
                    if (instance.GameClientInstance != null && instance.GameClientInstance.CurrentRoom != null)
                    {
                        instance.GameClientInstance.raiseTheEvent(3);
                    }

                }
                obj_BlackWhiteSelectionPanel.SetActive(false);
                CONTROLLER.CurrentPage = obj_LandingPage;
                obj_BlackWhiteSelectionPanel.SetActive(false);
                obj_LandingPage.SetActive(true);
                CONTROLLER.isFromGameOn = false;
                instance.isFrommpassandPlay = false;
                // Likewise, only CONTROLLER.FakePlayer can make this true at this point, because
                // isMultiPlayer is already false.
                if (CONTROLLER.isMultiPlayer || CONTROLLER.FakePlayer)
                {
                    MultiplayerTossScreen.SetActive(false);
                    obj_BlackWhiteSelectionPanel.SetActive(false);
                    obj_QuickPlayPanel.SetActive(false);
                }
                HomeScreenResetVariables();

                // These assignments run after HomeScreenResetVariables, so they decide what
                // CONTROLLER.CurrentPage holds when the method ends. It is the landing page for
                // "Tournament" and obj_QuickPlayPanel for any other SelectedGameType, even though
                // the landing page is the one made active.
                if (SelectedGameType == "Tournament")
                {
                    CONTROLLER.CurrentPage = obj_LandingPage;
                }
                else
                {
                    CONTROLLER.CurrentPage = obj_QuickPlayPanel;
                }
                // Putting both toggles back in group 1 makes them one exclusive group again for
                // the next visit.
                BlackWhiteBtn.group = 1;
                FreeStyleBtn.group = 1;

            }
            else if (CONTROLLER.homePagegameMode == 3)
            {
                gameModeSelectionpage.SetActive(false);
                CONTROLLER.CurrentPage = obj_LandingPage;
                HomeScreenResetVariables();
                obj_LandingPage.SetActive(true);
                CONTROLLER.isFromGameOn = false;
                instance.isFrommpassandPlay = false;
            }
            else if (CONTROLLER.homePagegameMode == 4)
            {
                gameModeSelectionpage.SetActive(false);
                CONTROLLER.CurrentPage = obj_LandingPage;
                obj_LandingPage.SetActive(true);
                CONTROLLER.isFromGameOn = false;
                instance.isFrommpassandPlay = false;
                HomeScreenResetVariables();
            }
            else
            {
                obj_SIngleOrMultiPlayerPlayPanel.SetActive(false);
                CONTROLLER.CurrentPage = obj_LandingPage;
                HomeScreenResetVariables();
                obj_LandingPage.SetActive(true);
                gameModeSelectionpage.SetActive(false);
                CONTROLLER.isFromGameOn = false;
                instance.isFrommpassandPlay = false;
            }
        }
        else if (CONTROLLER.singleAndMultiplayerMode == 2)
        {
            // singleAndMultiplayerMode 2 comes from tag 2 in chooseSingleOrMultiplayerMode. Here
            // homePagegameMode 2, 3 and 4 all run the same board-selection exit and differ only in
            // their log text.
            if (CONTROLLER.homePagegameMode == 1)
            {
                obj_QuickPlayPanel.SetActive(false);
                CONTROLLER.CurrentPage = obj_LandingPage;
                HomeScreenResetVariables();
                obj_LandingPage.SetActive(true);
                CONTROLLER.isFromGameOn = false;
                instance.isFrommpassandPlay = false;
                gameModeSelectionpage.SetActive(false);
            }
            else if (CONTROLLER.homePagegameMode == 2)
            {
                // The temporary board choice is discarded first, so it is cleared even when the
                // purchase popup below causes an early return.
                CONTROLLER.temporaryBoardIndex = -1;
                // When the purchase-success popup is open, the back action only closes that popup
                // and leaves the board selection and current page as they are. The flag resets at
                // the top of the method have already run by then.
                if (instance.boardSelectionScript.successfullyPurchasedPopup.activeSelf)
                {
                    instance.boardSelectionScript.closeThePopup();
                    return;
                }
                if (SoundController.instance != null)
                {
                    SoundController.instance.playButtonSnd();
                }
                // CurrentPage is hidden before it is reassigned below. If these steps were
                // swapped, the landing page would be hidden instead of the page being left.
                CONTROLLER.CurrentPage.SetActive(false);
                instance.boardSelectionScript.closeTheBoardSelection();
                Singleton<AdIntegrate>.instance.ShowBannerAd();
                Debug.Log("showbannerAdCalled======2");
                // The banner is requested in every case, but the analytics event is logged only
                // when checkTheInternet reports a connection.
                bool CheckIntenet = instance.checkTheInternet();
                if (CheckIntenet)
                {
                    AnalyticsController.Instance.logEvent("BannerAds", "Ad_Network_Banner_Actions", "SPOT_GENERATED_BOARDSELECTION_BACK");
                }
                CONTROLLER.CurrentPage = obj_LandingPage;
                obj_LandingPage.SetActive(true);
                CONTROLLER.isFromGameOn = false;
                instance.isFrommpassandPlay = false;
                HomeScreenResetVariables();
                // Both multiplayer flags are cleared again after HomeScreenResetVariables, so they
                // are false when this path returns.
                CONTROLLER.isMultiPlayer = false;
                PhotonBoltScript.isMultiplayer = false;
            }
            else if (CONTROLLER.homePagegameMode == 3)
            {
                // Same board-selection exit as homePagegameMode 2; see the comments there.
                CONTROLLER.temporaryBoardIndex = -1;
                if (instance.boardSelectionScript.successfullyPurchasedPopup.activeSelf)
                {
                    instance.boardSelectionScript.closeThePopup();
                    return;
                }
                if (SoundController.instance != null)
                {
                    SoundController.instance.playButtonSnd();
                }
                CONTROLLER.CurrentPage.SetActive(false);
                instance.boardSelectionScript.closeTheBoardSelection();
                Singleton<AdIntegrate>.instance.ShowBannerAd();
                Debug.Log("showbannerAdCalled======3");
                bool CheckIntenet = instance.checkTheInternet();
                if (CheckIntenet)
                {
                    AnalyticsController.Instance.logEvent("BannerAds", "Ad_Network_Banner_Actions", "SPOT_GENERATED_BOARDSELECTION_BACK");
                }
                CONTROLLER.CurrentPage = obj_LandingPage;
                obj_LandingPage.SetActive(true);
                CONTROLLER.isFromGameOn = false;
                instance.isFrommpassandPlay = false;
                HomeScreenResetVariables();
                CONTROLLER.isMultiPlayer = false;
                PhotonBoltScript.isMultiplayer = false;
            }
            else if (CONTROLLER.homePagegameMode == 4)
            {
                CONTROLLER.temporaryBoardIndex = -1;
                if (instance.boardSelectionScript.successfullyPurchasedPopup.activeSelf)
                {
                    instance.boardSelectionScript.closeThePopup();
                    return;
                }
                if (SoundController.instance != null)
                {
                    SoundController.instance.playButtonSnd();
                }
                CONTROLLER.CurrentPage.SetActive(false);
                instance.boardSelectionScript.closeTheBoardSelection();
                Singleton<AdIntegrate>.instance.ShowBannerAd();
                Debug.Log("showbannerAdCalled======4");
                bool CheckIntenet = instance.checkTheInternet();
                if (CheckIntenet)
                {
                    AnalyticsController.Instance.logEvent("BannerAds", "Ad_Network_Banner_Actions", "SPOT_GENERATED_BOARDSELECTION_BACK");
                }
                CONTROLLER.CurrentPage = obj_LandingPage;
                obj_LandingPage.SetActive(true);
                CONTROLLER.isFromGameOn = false;
                instance.isFrommpassandPlay = false;
                HomeScreenResetVariables();
                CONTROLLER.isMultiPlayer = false;
                PhotonBoltScript.isMultiplayer = false;
            }

        }
        else
        {
            // Any other singleAndMultiplayerMode, such as 4 or 5 from the mode buttons, simply
            // returns to the landing page.
            CONTROLLER.CurrentPage = obj_LandingPage;
            HomeScreenResetVariables();
            obj_LandingPage.SetActive(true);
            CONTROLLER.isFromGameOn = false;
            instance.isFrommpassandPlay = false;
        }

    }

    /// <summary>
    /// Callback for the dialog that showTheSettingScreen2 shows when the system-write check fails.
    /// result is compared exactly with "Ok" and "cancel", and any other string does nothing. Ok
    /// stores 1 under permissionDeniedForLocalMulti and asks objNative to open the system
    /// write-permission screen. Cancel stores 0 and goes straight back to actionToCreateOrJoinRoom,
    /// which then takes its branch for a stored 0.
    /// </summary>
    public  void showTheSettingScreen1(string result)
    {
        if (result.Equals("Ok"))
        {
            PlayerPrefs.SetInt("permissionDeniedForLocalMulti", 1);
            objNative.Call("showTheSystemWritePermissionScreen");
        }
        else if (result.Equals("cancel"))
        {
            PlayerPrefs.SetInt("permissionDeniedForLocalMulti", 0);
            actionToCreateOrJoinRoom();
        }
    }

    /// <summary>
    /// Stops both one-second polls, because checkhotspotState and checkWifiname share tempcount and
    /// either may be running. CancelInvoke by name has no effect on a method that is not scheduled.
    /// </summary>
    public void cancelinvokecheckhotspotState()
    {
        CancelInvoke("checkhotspotState");
        CancelInvoke("checkWifiname");
    }

    /// <summary>
    /// Poll started by showTheSettingScreen2 through InvokeRepeating, at one-second steps. Each
    /// call increments tempcount and reads the hotspot state from objNative. A state of 13 is
    /// success, and any other value is a miss. Because tempcount is set to 0 just before the poll
    /// starts, the eleventh miss (tempcount 11, about 11 seconds in) stops the poll with a failure
    /// toast.
    /// </summary>
    void checkhotspotState()
    {
        tempcount++;
        int temp = objNative.Call<int>("isHotSpotOn");

        if (temp == 13)
        {
            // Polling is cancelled and hotspotIntializing is cleared before
            // actionToCreateOrJoinRoom is called, because that method returns immediately while
            // the flag is still true.
            cancelinvokecheckhotspotState();
            tempcount = 0;
            instance.googlePlayScript.showTheCustomizeToast("Please wait your connection intializing...", 0);
            MainGameController.hotspotIntializing = false;
            actionToCreateOrJoinRoom();
        }
        else if (tempcount > 10)
        {
            // On timeout the flag is cleared, but no create or join call follows.
            cancelinvokecheckhotspotState();
            tempcount = 0;
            instance.googlePlayScript.showTheCustomizeToast("Failed to complete process...", 3);
            MainGameController.hotspotIntializing = false;
        }

    }

    /// <summary>
    /// Callback for the create-side dialog in actionToCreateOrJoinRoom. On Ok, the write-permission
    /// check is skipped if permissionDeniedForLocalMulti holds 0. Otherwise, a missing permission
    /// sends the player to the showTheSettingScreen1 dialog and this method stops. Cancel stores 0
    /// under permissionDeniedForLocalMulti1, which makes later create attempts skip the hotspot
    /// prompts, and then goes straight on to create the room.
    /// </summary>
    public void showTheSettingScreen2(string result)
    {
        if (result.Equals("Ok"))
        {
            if (PlayerPrefs.HasKey("permissionDeniedForLocalMulti") && PlayerPrefs.GetInt("permissionDeniedForLocalMulti") == 0)
            {
            }
            else
            {
                bool temp = objNative.Call<bool>("checkSystemWritePermission");
                if (!temp)
                {
                    EtcetraMarshMallowPermission.instance.displayAlertDialogBoxLocalMulti(gameObject.name, "showTheSettingScreen1", "Action requires modification in system settings", true);
                    return;
                }
            }

            Debug.Log("wifistate===3");
            PlayerPrefs.SetInt("permissionDeniedForLocalMulti1", 1);
            instance.googlePlayScript.showTheCustomizeToast("Please wait your connection intializing...", 70);
            // hotspotIntializing is set before the native call, so any call to
            // actionToCreateOrJoinRoom during setup returns early. tempcount is zeroed just before
            // the poll, so its 10-miss limit starts fresh.
            MainGameController.hotspotOnForLocalMulti = true;
            MainGameController.hotspotIntializing = true;
            objNative.Call("turnOnTheWifiHotSpot", "Realcarrom", "HOTSPOT_PASSWORD");
            tempcount = 0;
            InvokeRepeating("checkhotspotState", 1.0f, 1.0f);
            Debug.Log("wifistate===4");
        }
        else if (result.Equals("cancel"))
        {
            PlayerPrefs.SetInt("permissionDeniedForLocalMulti1", 0);
            actionToCreateOrJoinRoom();
        }
    }

    /// <summary>
    /// Poll started by showTheSettingScreen3, once a second. Ticks do nothing while
    /// hotspotIntializing is false, so only an active connection attempt advances tempcount.
    /// Success means the current network name contains the fixed hotspot name that
    /// showTheSettingScreen3 asked to join. Otherwise the eleventh miss gives up with a toast, the
    /// same limit as in checkhotspotState.
    /// </summary>
    void checkWifiname()
    {
        if (MainGameController.hotspotIntializing)
        {
            tempcount++;
            // The name is read again on every tick, so the poll ends on the first tick where the
            // device reports the joined network.
            string wifiname = objNative.Call<string>("getTheWifiName");
            // if connction success
            if (wifiname.Contains("Realcarrom"))
            {
                instance.googlePlayScript.showTheCustomizeToast("Please wait your connection intializing...", 0);
                MainGameController.hotspotIntializing = false;
                // Like checkhotspotState, stop polling before actionToCreateOrJoinRoom runs.
                cancelinvokecheckhotspotState();
                tempcount = 0;
                actionToCreateOrJoinRoom();

            }
            else if (tempcount > 10)
            {
                cancelinvokecheckhotspotState();
                tempcount = 0;
                instance.googlePlayScript.showTheCustomizeToast("No available realcarrom hotspot to connect!!!", 3);
                MainGameController.hotspotIntializing = false;
            }
        }
    }

    /// <summary>
    /// Callback for the join-side dialog. On Ok, it clears both hotspot flags and turns this
    /// device's own hotspot off. It then sets hotspotIntializing again, stores 1 under
    /// permissionDeniedForLocalMulti2, asks objNative to connect to the fixed hotspot name, and
    /// starts checkWifiname. Setting the flag after the clearing steps lets checkWifiname count its
    /// ticks and holds off actionToCreateOrJoinRoom until the poll ends. Cancel stores 0 under
    /// permissionDeniedForLocalMulti2 and joins at once.
    /// </summary>
    public void showTheSettingScreen3(string result)
    {
        if (result.Equals("Ok"))
        {
            instance.MainGameController.hotspotIntializing = false;
            instance.MainGameController.hotspotOnForLocalMulti = false;
            instance.objNative.Call("turnOffTheWifiHotSpot");

            MainGameController.hotspotIntializing = true;
            PlayerPrefs.SetInt("permissionDeniedForLocalMulti2", 1);
            instance.googlePlayScript.showTheCustomizeToast("Please wait your connection intializing...", 70);
            objNative.Call("connectWithWifiHotSpot", "Realcarrom", "HOTSPOT_PASSWORD");
            tempcount = 0;
            InvokeRepeating("checkWifiname", 1.0f, 1.0f);
        }
        else if (result.Equals("cancel"))
        {
            PlayerPrefs.SetInt("permissionDeniedForLocalMulti2", 0);
            actionToCreateOrJoinRoom();
        }
    }

    /// <summary>
    /// Runs the create or join step for a local network game, chosen by
    /// CONTROLLER.localMultiplayerMode (1 for create, 2 for join, as set by
    /// chooseCreateOrjoinRoom). The dialog callbacks and polls call it again. Whenever it shows a
    /// dialog it returns early, so the room call happens on a later pass. PlayerPrefs.GetInt
    /// returns 0 for a missing key, so a key that was never written counts as 0 in the != 0 tests
    /// below.
    /// </summary>
    public void actionToCreateOrJoinRoom()
    {

        if (CONTROLLER.localMultiplayerMode == 1)
        {
            // While a hotspot or connection setup is in progress, the call is ignored. The poll
            // calls back in after clearing the flag.
            if (MainGameController.hotspotIntializing)
            {
                return;
            }
            // Branch for a player with a stored 0 under permissionDeniedForLocalMulti, meaning
            // they cancelled the write-settings dialog. The hotspot prompts run only if the
            // permission is now granted and permissionDeniedForLocalMulti1 is non-zero. In that
            // case the stored 0 is first overwritten with 1.
            if (PlayerPrefs.HasKey("permissionDeniedForLocalMulti") && PlayerPrefs.GetInt("permissionDeniedForLocalMulti") == 0)
            {
                Debug.Log("kmkmkmkmkmkmkm==" + PlayerPrefs.GetInt("permissionDeniedForLocalMulti"));
                bool temp = objNative.Call<bool>("checkSystemWritePermission");
                if (temp && PlayerPrefs.GetInt("permissionDeniedForLocalMulti1") != 0)
                {
                    PlayerPrefs.SetInt("permissionDeniedForLocalMulti", 1);
                    Debug.Log("wifistates====");
                    string wifiname = objNative.Call<string>("getTheWifiName");
                    Debug.Log("wifistates====1" + wifiname);
                    int hotspotstate = objNative.Call<int>("isHotSpotOn");
                    Debug.Log("wifistates====2" + wifiname + hotspotstate);
                    // The auto-create prompt appears when the device reports the name "None" or a
                    // name containing the fixed hotspot name, and the hotspot state is 11.
                    if (wifiname == "None" || wifiname.Contains("Realcarrom"))
                    {
                        if (hotspotstate == 11)
                        {
                            EtcetraMarshMallowPermission.instance.displayAlertDialogBoxLocalMulti(gameObject.name, "showTheSettingScreen2", "Tap OK to auto-create hotspot for your friend to join. Tap cancel to manually create a hotspot.", true);
                            return;
                        }
                    }

                    // Any hotspot state other than 13 also leads to the prompt here. For example,
                    // state 11 while on another named network fails the test above, reaches this
                    // one, and still shows the prompt.
                    if (hotspotstate != 13 && PlayerPrefs.GetInt("permissionDeniedForLocalMulti") != 0)
                    {
                        if (PlayerPrefs.HasKey("permissionDeniedForLocalMulti1") && PlayerPrefs.GetInt("permissionDeniedForLocalMulti1") == 0)
                        {
                            Debug.Log("manually connection===");
                        }
                        else
                        {
                            EtcetraMarshMallowPermission.instance.displayAlertDialogBoxLocalMulti(gameObject.name, "showTheSettingScreen2", "Tap OK to auto-create hotspot for your friend to join. Tap cancel to manually create a hotspot.", true);
                            return;
                        }
                    }

                }

                // if the wifi turned on but no connection
                if (Network.player.ipAddress.StartsWith("0"))
                {
                    // This address test runs only in the branch for a stored 0 under
                    // permissionDeniedForLocalMulti. An address starting with "0" stops the create
                    // with a popup before any room call is made.
                    instance.obj_PopUp.ShowThePopup("Please check your local network connection.", 0);
                    return;
                }

                Debug.Log("skipPermissionChecking==");

            }
            else
            {
                // Branch for a player with no stored answer, or a stored 1, under
                // permissionDeniedForLocalMulti. The hotspot prompts are reached only when
                // permissionDeniedForLocalMulti1 is non-zero, so a first run with none of the keys
                // set goes straight to room creation.
                bool temp = objNative.Call<bool>("checkSystemWritePermission");
                if (PlayerPrefs.GetInt("permissionDeniedForLocalMulti1") != 0)
                {
                    PlayerPrefs.SetInt("permissionDeniedForLocalMulti", 1);
                    Debug.Log("wifistates====");
                    string wifiname = objNative.Call<string>("getTheWifiName");
                    Debug.Log("wifistates====1" + wifiname);
                    int hotspotstate = objNative.Call<int>("isHotSpotOn");
                    Debug.Log("wifistates====2" + wifiname + hotspotstate);



                    if (wifiname == "None" || wifiname.Contains("Realcarrom"))
                    {
                        if (hotspotstate == 11)
                        {
                            EtcetraMarshMallowPermission.instance.displayAlertDialogBoxLocalMulti(gameObject.name, "showTheSettingScreen2", "Tap OK to auto-create hotspot for your friend to join. Tap cancel to manually create a hotspot.", true);
                            return;
                        }
                    }

                    // Unlike the first branch, this test does not also check
                    // permissionDeniedForLocalMulti. Any state other than 13 brings up the
                    // auto-create prompt.
                    if (hotspotstate != 13)
                    {
                        if (PlayerPrefs.HasKey("permissionDeniedForLocalMulti1") && PlayerPrefs.GetInt("permissionDeniedForLocalMulti1") == 0)
                        {
                            Debug.Log("manually connection===");
                        }
                        else
                        {
                            EtcetraMarshMallowPermission.instance.displayAlertDialogBoxLocalMulti(gameObject.name, "showTheSettingScreen2", "Tap OK to auto-create hotspot for your friend to join. Tap cancel to manually create a hotspot.", true);
                            return;
                        }
                    }

                }

            }


            // Reached only when no dialog returned early. The panel is hidden and
            // createRoomClicked starts the room. The analytics events that follow depend on
            // homePagegameMode and are sent only when checkTheInternet is true. Mode 3 logs a
            // single event with no parameter event.
            isFromlocalmultiplayer = true;
            isFromCreateOrJoinRoom = true;
            createOrJoinPanel.SetActive(false);
            PhotonBoltScript.instance.createRoomClicked();
            if (CONTROLLER.homePagegameMode == 1)
            {
                bool CheckIntenet = checkTheInternet();
                if (CheckIntenet)
                {
                    AnalyticsController.Instance.FirebaselogEvent("QP_LM_CRE");
                    AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_LM_CRE");
                }


            }
            else if (CONTROLLER.homePagegameMode == 2)
            {
                bool CheckIntenet = checkTheInternet();
                if (CheckIntenet)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Tourn_LM_CRE");
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_LM_CRE");
                }

            }
            else if (CONTROLLER.homePagegameMode == 3)
            {
                bool CheckIntenet = checkTheInternet();
                if (CheckIntenet)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Trick_LM_CRE");
                }

            }
            else if (CONTROLLER.homePagegameMode == 4)
            {
                bool CheckIntenet = checkTheInternet();
                if (CheckIntenet)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Blitz_LM_CRE");
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_LM_CRE");

                }

            }

        }
        else if (CONTROLLER.localMultiplayerMode == 2)
        {
            // The join side has the same early exit while a setup is running. The network name and
            // hotspot state are read up front because both join tests use them.
            if (MainGameController.hotspotIntializing)
            {
                return;
            }
            Debug.Log("wifistates====");
            string wifiname = objNative.Call<string>("getTheWifiName");
            Debug.Log("wifistates====1" + wifiname);
            int hotspotstate = objNative.Call<int>("isHotSpotOn");
            Debug.Log("wifistates====2" + wifiname + hotspotstate);

            // If permissionDeniedForLocalMulti2 is missing or 0, all join prompts are skipped and
            // the join goes ahead. Otherwise the join goes ahead only when the network name
            // contains the fixed hotspot name and the state is 11. For example, name "None" with
            // state 11, or any name with state 13, shows the auto-join dialog. A matching name
            // with state 11 logs and falls through to joinRoomClicked.
            if (PlayerPrefs.GetInt("permissionDeniedForLocalMulti2") != 0)
            {

                if (wifiname == "None" && hotspotstate == 11)
                {

                    EtcetraMarshMallowPermission.instance.displayAlertDialogBoxLocalMulti(gameObject.name, "showTheSettingScreen3", "Tap OK to automatically join your friend's hotspot. Tap cancel to connect with a hotspot manually.", true);
                    return;
                }
                else if (hotspotstate == 13)
                {
                    EtcetraMarshMallowPermission.instance.displayAlertDialogBoxLocalMulti(gameObject.name, "showTheSettingScreen3", "Tap OK to automatically join your friend's hotspot. Tap cancel to connect with a hotspot manually.", true);
                    return;
                }

                if (hotspotstate != 13)
                {
                    if (PlayerPrefs.HasKey("permissionDeniedForLocalMulti2") && PlayerPrefs.GetInt("permissionDeniedForLocalMulti2") == 0)
                    {
                        Debug.Log("manually connection===");
                    }
                    else if (wifiname.Contains("Realcarrom") && hotspotstate == 11)
                    {
                        Debug.Log("proceedToNext===");
                    }
                    else
                    {
                        EtcetraMarshMallowPermission.instance.displayAlertDialogBoxLocalMulti(gameObject.name, "showTheSettingScreen3", "Tap OK to automatically join your friend's hotspot. Tap cancel to connect with a hotspot manually.", true);
                        return;
                    }
                }



            }


            // The join path clears isFromCreateOrJoinRoom, which the create path sets, and leaves
            // isFromlocalmultiplayer unchanged. The analytics that follow mirror the create side
            // with _JOIN event names and the same internet check.
            isFromCreateOrJoinRoom = false;
            createOrJoinPanel.SetActive(false);
            PhotonBoltScript.instance.joinRoomClicked();
            if (CONTROLLER.homePagegameMode == 1)
            {
                bool CheckIntenet = checkTheInternet();
                if (CheckIntenet)
                {
                    AnalyticsController.Instance.FirebaselogEvent("QP_LM_JOIN");
                    AnalyticsController.Instance.FirebaselogEventParameter("Quick_play", "Quick_play_Action", "QP_LM_JOIN");
                }

            }
            else if (CONTROLLER.homePagegameMode == 2)
            {
                bool CheckIntenet = checkTheInternet();
                if (CheckIntenet)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Tourn_LM_JOIN");
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "TN_LM_JOIN");
                }

            }
            else if (CONTROLLER.homePagegameMode == 3)
            {
                bool CheckIntenet = checkTheInternet();
                if (CheckIntenet)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Trick_LM_JOIN");
                }

            }
            else if (CONTROLLER.homePagegameMode == 4)
            {
                bool CheckIntenet = checkTheInternet();
                if (CheckIntenet)
                {
                    AnalyticsController.Instance.FirebaselogEvent("Blitz_LM_JOIN");
                    AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes", "Other_Modes_Action", "BZ_LM_JOIN");
                }

            }

        }
        else
        {
            // A localMultiplayerMode that is neither 1 nor 2 shows gamemodePopup instead of making
            // a room call.
            gamemodePopup.SetActive(true);
        }

        // This runs after any branch that did not return early, including the popup branch, and
        // applies SelectedGameType. Types other than "BlackWhite" and "FreeStyle" select nothing.
        if (SelectedGameType == "BlackWhite")
        {
            selecttheBlackOrWhite();
        }
        else if (SelectedGameType == "FreeStyle")
        {
            selecttheFreeStyle();
        }
    }

    /// <summary>
    /// Handles the create and join toggles. The clicked object's tag is parsed as an integer, so a
    /// non-numeric tag throws FormatException, and tags other than 1 and 2 change nothing. The
    /// chosen toggle goes into group 1 and the other into group 0, and the chosen text and sprite
    /// become white on black. localMultiplayerMode is set to the value that
    /// actionToCreateOrJoinRoom reads.
    /// </summary>
    public void chooseCreateOrjoinRoom()
    {
        if (SoundController.instance != null)
        {
            SoundController.instance.playButtonSnd();
        }

        switch (int.Parse(UICamera.selectedObject.tag))
        {
            case 1:
                createToggle.group = 1;
                createToggle.value = true;
                joinToggle.group = 0;
                joinToggle.value = false;
                CONTROLLER.localMultiplayerMode = 1;

                createRoomText.color = whiteColor;
                createRoomSprite.color = blackColor;

                joinRoomText.color = blackColor;
                joinRoomSprite.color = whiteColoralpha;
                break;

            case 2:
                joinToggle.group = 1;
                joinToggle.value = true;
                createToggle.group = 0;
                createToggle.value = false;

                joinRoomText.color = whiteColor;
                joinRoomSprite.color = blackColor;

                createRoomText.color = blackColor;
                createRoomSprite.color = whiteColoralpha;
                CONTROLLER.localMultiplayerMode = 2;
                break;
        }
    }

    /// <summary>
    /// Opens the local-multiplayer mode panel and restores which mode looks selected. The sprite
    /// colours also serve as the stored selection: a black mode-1 sprite sets
    /// singleAndMultiplayerMode to 4, and a black mode-2 sprite sets it to 3. When neither is
    /// black, mode 1 is only highlighted and singleAndMultiplayerMode is left unchanged.
    /// </summary>
    public void showLocalmultiModes()
    {
        isFrommpassandPlay = false;
        if (passAndPlaymenuScreen.activeSelf)
        {
            passAndPlaymenuScreen.SetActive(false);
        }
        if (createOrJoinPanel.activeSelf)
        {
            createOrJoinPanel.SetActive(false);
        }
        localMultimodesPanel.SetActive(true);
        if (localMultiMode1Sprite.color == blackColor)
        {
            localMultiMode1Text.color = whiteColor;
            CONTROLLER.singleAndMultiplayerMode = 4;
        }
        else if (localMultiMode2Sprite.color == blackColor)
        {
            localMultiMode2Text.color = whiteColor;
            CONTROLLER.singleAndMultiplayerMode = 3;
        }
        else
        {
            localMultiMode1Sprite.color = blackColor;
            localMultiMode1Text.color = whiteColor;
        }
        // From here on only the two landscape orientations may autorotate, and AutoRotation lets
        // the screen follow the device between them.
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.orientation = ScreenOrientation.AutoRotation;
        PhotonBoltScript.isMultiplayer = false;


    }

    /// <summary>
    /// Tag 1 picks mode 4 and tag 2 picks mode 3. showLocalmultiModes reads back the sprite colours
    /// written here on the next visit. Any other tag only plays the sound.
    /// </summary>
    public void chooseLocalMultiModes()
    {
        if (SoundController.instance != null)
        {
            SoundController.instance.playButtonSnd();
        }

        switch (int.Parse(UICamera.selectedObject.tag))
        {
            case 1:
                CONTROLLER.singleAndMultiplayerMode = 4;
                isFrommpassandPlay = false;
                localMultiMode1Text.color = whiteColor;
                localMultiMode1Sprite.color = blackColor;
                localMultiMode2Text.color = blackColor;
                localMultiMode2Sprite.color = whiteColoralpha;
                break;
            case 2:
                CONTROLLER.singleAndMultiplayerMode = 3;
                isFrommpassandPlay = false;
                localMultiMode2Text.color = whiteColor;
                localMultiMode2Sprite.color = blackColor;
                localMultiMode1Text.color = blackColor;
                localMultiMode1Sprite.color = whiteColoralpha;
                break;
        }
    }

    /// <summary>
    /// Main mode buttons: tags 1, 2, 5 and 4 each store their own number in
    /// singleAndMultiplayerMode. The chosen button is painted white on black and the rest black on
    /// faded white. Tag 3 has no case and changes nothing. Tag 4, pass-and-play, is the only case
    /// that sets isFrommpassandPlay to true. Local mode 1 in chooseLocalMultiModes also stores 4,
    /// so this flag is what differs between the two.
    /// </summary>
    public void chooseSingleOrMultiplayerMode()
    {
        if (SoundController.instance != null)
        {
            SoundController.instance.playButtonSnd();
        }

        switch (int.Parse(UICamera.selectedObject.tag))
        {
            case 1:
                CONTROLLER.singleAndMultiplayerMode = 1;
                isFrommpassandPlay = false;
                singlePlayerText.color = whiteColor;
                singlePlayerSprite.color = blackColor;
                multiPlayerText.color = blackColor;
                multiplayerSprite.color = whiteColoralpha;
                localMultiplayerSprite.color = whiteColoralpha;
                localMultiplayerText.color = blackColor;
                passAndPlaySprite.color = whiteColoralpha;
                passAndPlayText.color = blackColor;
                break;
            case 2:
                CONTROLLER.singleAndMultiplayerMode = 2;
                isFrommpassandPlay = false;
                multiPlayerText.color = whiteColor;
                multiplayerSprite.color = blackColor;
                singlePlayerText.color = blackColor;
                singlePlayerSprite.color = whiteColoralpha;
                localMultiplayerText.color = blackColor;
                localMultiplayerSprite.color = whiteColoralpha;
                passAndPlaySprite.color = whiteColoralpha;
                passAndPlayText.color = blackColor;
                break;

            case 5:
                CONTROLLER.singleAndMultiplayerMode = 5;
                isFrommpassandPlay = false;
                localMultiplayerSprite.color = blackColor;
                localMultiplayerText.color = whiteColor;
                multiPlayerText.color = blackColor;
                multiplayerSprite.color = whiteColoralpha;
                singlePlayerText.color = blackColor;
                singlePlayerSprite.color = whiteColoralpha;
                passAndPlaySprite.color = whiteColoralpha;
                passAndPlayText.color = blackColor;
                break;
            case 4:
                CONTROLLER.singleAndMultiplayerMode = 4;
                isFrommpassandPlay = true;
                passAndPlaySprite.color = blackColor;
                passAndPlayText.color = whiteColor;
                multiPlayerText.color = blackColor;
                multiplayerSprite.color = whiteColoralpha;
                singlePlayerText.color = blackColor;
                singlePlayerSprite.color = whiteColoralpha;
                localMultiplayerText.color = blackColor;
                localMultiplayerSprite.color = whiteColoralpha;
                break;
        }
    }
}
