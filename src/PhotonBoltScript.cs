/*
 * Runs a two-player game over the local network on Photon Bolt. A host starts a Bolt server on the
 * device's IPv4 address and broadcasts its info. A joiner either types a hex room ID built from
 * the host's address or picks a host from a session list that is refreshed on a timer. Once
 * Connected fires on either side, both exchange profile data and start a heartbeat coroutine: it
 * probes the opponent, pauses the game when no reply is counted, and can run a 30-second re-join
 * countdown that ends in Disconnected(null). The static isServer and isClient flags choose the
 * direction of each Bolt event in sendMsg and sendProfileData, and reset() clears them, stops both
 * coroutines and shuts Bolt down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using UdpKit;
using UnityEngine;

public class PhotonBoltScript : Bolt.GlobalEventListener
{
    public GameObject showingCreatedPlayers, waitingText;
    public int sessionCount;
    public int currentActiveUsers;
    /// <summary>
    /// Message codes shared with the other peer; AreYouLive is sent by the heartbeat loop as the
    /// first field of its probe.
    /// </summary>
    public static string EventPause = "999", EventResume = "1000", AreYouLive = "1001", YesILive = "1002";
    /// <summary>
    /// Screens of the join and host flows; localMultiplayerJoinScreen being active is what lets
    /// Update run the session-list refresh countdown.
    /// </summary>
    public GameObject localMultiplayerWithInternetHostScreen, localMultiplayerWithoutInternetHostScreen, localMultiplayerJoinScreen, loadingLabel;

    public GameObject localMultiplayerOkbtn, manualConnectLocalMultiplayer;
    public UIScrollView scrollviewComponent;
    public UIGrid myGrid;
    public GameObject contentPrefab;

    /// <summary>
    /// Rows currently shown in the host list; Update and startTheClient destroy them all and clear
    /// the list whenever the list is rebuilt.
    /// </summary>
    public List<GameObject> uiGridItems = new List<GameObject>();

    /// <summary>
    /// Port used both when hosting and when turning a typed room ID back into an endpoint, so host
    /// and joiner must agree on it.
    /// </summary>
    int serverPort = 27000;
    /// <summary>
    /// Replaced in Start and startTheServer by the device IP joined to serverPort; BoltStartDone
    /// puts it in the broadcast server info.
    /// </summary>
    string serverAddress = "192.168.1.89:27000";
    /// <summary>
    /// Label of the game mode for the broadcast server info; BoltStartDone overwrites it, and keeps
    /// the previous value when no mode branch matches.
    /// </summary>
    string playerMode = "0";
    public static string separator = "WAVE";
    /// <summary>
    /// Set only when the client starts searching; nothing else in this class reads it.
    /// </summary>
    bool searchHostPerson = false;
    public AndroidJavaObject objNative, playerActivityContext;

    /// <summary>
    /// Seconds left before Update checks the session list again; a value of zero or below stops
    /// that countdown altogether.
    /// </summary>
    public float refreshTime = 6;

    string picture = string.Empty;

    void Awake()
    {
        screenCreatedRoom.SetActive(false);
        rejoinPopupLocalMulti.SetActive(false);
        timeAtPause = 0;
        // Every use of instance in this class points back to this same object, so only one such
        // component should exist.
        instance = this;
        screenClientInput.SetActive(false);
    }

    /// <summary>
    /// Builds the Android bridge only once: while objNative stays set, later calls do nothing. It
    /// gets the current activity from the Unity player, asks the native class for its singleton
    /// through the static "instance" call, and hands the activity to it as both context and
    /// activity.
    /// </summary>
    public void initTheNativeAndroid()
    {
        if (objNative == null)
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            playerActivityContext = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass nativeClass = new AndroidJavaClass("com.solvira.android.NativeAndroid");
            if (nativeClass != null)
            {
                objNative = nativeClass.CallStatic<AndroidJavaObject>("instance");
                objNative.Call("setContext", playerActivityContext);
                objNative.Call("setActivity", playerActivityContext);
            }
        }
    }

    void Start()
    {
        Debug.Log("=========UdpIPv4Address.Any=============" + UdpIPv4Address.Any);
        Debug.Log("=========UdpIPv4Address.Broadcast=============" + UdpIPv4Address.Broadcast);
        Debug.Log("=========UdpIPv4Address.Localhost=============" + UdpIPv4Address.Localhost);
        Debug.Log("Network.player.ipAddress==" + Network.player.ipAddress);
        // Caches the device address; Disconnected and the heartbeat later compare the live address
        // against it to tell a lost local network apart from an opponent who left.
        ipAddress = Network.player.ipAddress;
        serverAddress = ipAddress + ":" + serverPort;
        Debug.Log("=========serverAddress=============" + serverAddress);
        initTheNativeAndroid();
    }

    /// <summary>
    /// Hosting needs at least 100 coins; int.Parse throws if coinsValue is not a plain integer.
    /// With enough coins this takes the server role and leaves the landing page; with fewer it
    /// opens the store popup.
    /// </summary>
    public void createRoomClicked()
    {
        MainMenuUI.instance.isLocalMultiplayer = true;
        // Forgets coroutines from an earlier match so reset and pauseTheGame don't stop an
        // enumerator that belongs to a finished session.
        pauseDetector = null;
        timerEnumerator = null;
        rejoinPopupLocalMulti.SetActive(false);
        onlineMultiplayerSearching.SetActive(false);
        isForceToClose = false;
        if (!CONTROLLER.isGameForcedUpdate)
        {
            MainMenuUI.instance.resetTheTournament();
            if (int.Parse(CONTROLLER.coinsValue) >= 100)
            {
                MainMenuUI.instance.BuyStrike.SettinginitStrikerRef();
                MainMenuUI.instance.boardSelectionScript.setTheLastUsedBoard();
                MainMenuUI.instance.MainGameController.TrickShotScript.UserPoints = 0;
                MainMenuUI.instance.MainGameController.TrickShotScript.AiPoints = 0;

                // Same test as the outer check, so inside this block the else branch cannot be
                // reached.
                if (int.Parse(CONTROLLER.coinsValue) >= 100)
                {
                    isMultiplayer = true;
                    isExitNow = false;
                    isServer = true;
                    isClient = false;
                    MainMenuUI.instance.obj_LandingPage.SetActive(false);
                    CONTROLLER.PreviousPage = MainMenuUI.instance.obj_LandingPage;
                    MainMenuUI.instance.actionsToLandingPageButtons();
                }
                else
                {
                    MainMenuUI.instance.StorePopup.SetActive(true);
                }
                if (MainMenuUI.instance.checkTheInternet())
                {
                    Analytics.gua.sendEventHit("Click", "CreateRoomClicked");
                    AnalyticsController.Instance.LogEvent("CreateRoomClicked-", "Click");
                }
            }
            else
            {
                MainMenuUI.instance.StorePopup.SetActive(true);
            }
            // Only reached when no forced update is pending; in that case the popup is shown
            // instead and the index is left as it was.
            selectedIndex = 0;
        }
        else
        {
            MainMenuUI.instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
        }
    }

    /// <summary>
    /// Joining has the same 100-coin gate as hosting but takes the client role and opens board
    /// selection. The one-time unlock popup shows until the "oneTimeBoardAndStrikerUnlockPopup"
    /// preference key exists.
    /// </summary>
    public void joinRoomClicked()
    {
        MainMenuUI.instance.isLocalMultiplayer = true;
        pauseDetector = null;
        timerEnumerator = null;
        rejoinPopupLocalMulti.SetActive(false);
        isForceToClose = false;
        if (!CONTROLLER.isGameForcedUpdate)
        {
            MainMenuUI.instance.resetTheTournament();
            if (int.Parse(CONTROLLER.coinsValue) >= 100)
            {
                MainMenuUI.instance.BuyStrike.SettinginitStrikerRef();
                MainMenuUI.instance.boardSelectionScript.setTheLastUsedBoard();
                CONTROLLER.isMultiPlayer = true;
                print("ismultiplayeralex..");
                print("ismultiplayeralex..1");

                isMultiplayer = true;
                isExitNow = false;
                isServer = false;
                isClient = true;
                MainMenuUI.instance.boardSelectionScript.showTheBoardSelection();
                if (!PlayerPrefs.HasKey("oneTimeBoardAndStrikerUnlockPopup"))
                {
                    MainMenuUI.instance.oneTimeBoardAndStrikerUnlockPopup.SetActive(true);
                }
            }
            else
            {
                MainMenuUI.instance.StorePopup.SetActive(true);
            }
            selectedIndex = 0;
            if (MainMenuUI.instance.checkTheInternet())
            {
                Analytics.gua.sendEventHit("Click", "JoinRoomClicked");
                AnalyticsController.Instance.LogEvent("JoinRoomClicked-", "Click");
            }
        }
        else
        {
            MainMenuUI.instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
        }

        pauseDetector = null;
    }

    /// <summary>
    /// Delays the connecting-label check by three seconds so a fast connection can finish and hide
    /// the label first.
    /// </summary>
    public void checkAndConnectWithServerInvoke()
    {
        Invoke("checkAndConnectWithServer", 3.0f);
    }

    /// <summary>
    /// Continues from board selection according to role. The host shows the match-making screen and
    /// starts the server. A client on its first call opens the room-ID input by starting Bolt as a
    /// client; on a later call, while that input is open, it closes it and shows the match-making
    /// screen with the opponent's XP at zero.
    /// </summary>
    public void gotoMultiplayer()
    {
        print("serveripadress..alex.r...1");
        MainMenuUI.instance.obj_ConnectingToLobbyScreen.SetActive(false);
        // Sets a fresh 120-second match-making timer each time either role comes through here.
        MultiPlayerScript.instance.timer = 120;

        if (isServer)
        {
            print("serveripadress..alex.r...2");
            MainMenuUI.instance.obj_MultiPlayerSelection.SetActive(true);
            if (CONTROLLER.isMultiPlayer)
            {
                // Keeps the screen awake, since a sleeping device would drop the local link.
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
            }
            startTheServer();
        }
        else if (isClient)
        {
            print("serveripadress..alex.r...3");
            if (!screenClientInput.activeSelf)
            {
                print("serveripadress..alex.r...4");
                startTheClient();
            }
            else
            {
                screenClientInput.SetActive(false);
                MainMenuUI.instance.obj_MultiPlayerSelection.SetActive(true);
                MainMenuUI.instance.mpScript.Timer.gameObject.SetActive(false);
                MainMenuUI.instance.mpScript.UserXp.text = CONTROLLER.xpValue + " XP";
                MainMenuUI.instance.mpScript.OppoXP.text = "0 XP";
                if (CONTROLLER.isMultiPlayer)
                {
                    Screen.sleepTimeout = SleepTimeout.NeverSleep;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the endpoint from the current device IP, in case it changed since Start, and binds
    /// the Bolt server to it; BoltStartDone runs once the server is up.
    /// </summary>
    public void startTheServer()
    {
        ipAddress = Network.player.ipAddress;
        serverAddress = ipAddress + ":" + serverPort;
        BoltLauncher.StartServer(UdpEndPoint.Parse(serverAddress));
    }

    /// <summary>
    /// Opens the room-ID input, fills it with the last room used and rebuilds the recent-rooms
    /// popup, starts Bolt as a client, and empties the host list. Its last three lines show the
    /// discovered-hosts tab whatever tab manualConnectLocalMultiplayerActive chose.
    /// </summary>
    public void startTheClient()
    {
        Debug.Log("===================welcome==================1");

        MainMenuUI.instance.BuyStrike.SettinginitStrikerRef();

        MainMenuUI.instance.boardSelectionScript.setTheLastUsedBoard();
        Debug.Log("===================welcome==================2");
        ipAddress = Network.player.ipAddress;
        // Holds the bare device IP with no port; connectWithServer rebuilds a full endpoint before
        // any connect.
        serverAddress = ipAddress;
        Debug.Log("===================welcome==================3");
        CONTROLLER.CurrentPage.SetActive(false);
        MainMenuUI.instance.obj_LandingPage.SetActive(false);
        CONTROLLER.CurrentPage = screenClientInput;
        CONTROLLER.PreviousPage = MainMenuUI.instance.obj_LandingPage;
        screenClientInput.SetActive(true);
        Debug.Log("===================welcome==================4");
        inputField.text = PlayerPrefs.GetString("LastPlayedBoltAddress", string.Empty);
        // Restores the stored ring-slot index; resetThePopupList may replace it if the filled-in
        // address matches a stored slot.
        lastPlayedBoltAddressIndex = PlayerPrefs.GetInt("lastPlayedBoltAddressIndex", -1);
        resetThePopupList();
        searchHostPerson = true;
        BoltLauncher.StartClient();

        instance.localMultiplayerOkbtn.SetActive(false);
        manualConnectLocalMultiplayer.SetActive(false);

        if (uiGridItems != null)
        {
            foreach (GameObject Item in uiGridItems)
            {
                NGUITools.Destroy(Item);
            }

            uiGridItems.Clear();
        }

        // The list is replaced as well as cleared, so every later Add goes into a new, empty list.
        uiGridItems = null;
        uiGridItems = new List<GameObject>();
        localMultiplayerJoinScreen.SetActive(false);
        currentActiveUsers = 0;
        // Resets refreshTime to six seconds and opens the join screen, which starts the Update
        // countdown.
        manualConnectLocalMultiplayerActive();

        showingCreatedPlayers.SetActive(true);
        manualConnectLocalMultiplayer.SetActive(false);
        localMultiplayerOkbtn.SetActive(false);
    }

    /// <summary>
    /// Opens the join screen on the tab in joinRoomTab (0 shows manual room-ID entry with its OK
    /// button, 1 shows the discovered-hosts list) and restarts the six-second refresh countdown.
    /// The waiting text shows only while the list is empty.
    /// </summary>
    public void manualConnectLocalMultiplayerActive()
    {
        Debug.Log("manualConnectLocalMultiplayerActive....1" + uiGridItems);
        refreshTime = 6.0f;

        localMultiplayerJoinScreen.SetActive(true);

        if (joinRoomTab == 0)
        {
            manualConnectLocalMultiplayer.SetActive(true);
            showingCreatedPlayers.SetActive(false);
            instance.localMultiplayerOkbtn.SetActive(true);
        }
        else if (joinRoomTab == 1)
        {
            showingCreatedPlayers.SetActive(true);
            manualConnectLocalMultiplayer.SetActive(false);
            instance.localMultiplayerOkbtn.SetActive(false);
        }

        if (uiGridItems.Count == 0)
        {
            loadingLabel.SetActive(false);
            waitingText.SetActive(true);
        }
        else
        {
            Debug.Log("refreshtimeactivated...");
        }
    }

    /// <summary>
    /// Switches tabs from the button that was clicked: its tag must be "0" or "1", because
    /// int.Parse throws on a non-numeric tag and other numbers change nothing.
    /// </summary>
    public void showJoinRoom()
    {
        joinRoomTab = int.Parse(UICamera.selectedObject.tag);
        if (joinRoomTab == 0)
        {
            manualConnectLocalMultiplayer.SetActive(true);
            showingCreatedPlayers.SetActive(false);
            instance.localMultiplayerOkbtn.SetActive(true);
        }
        else if (joinRoomTab == 1)
        {
            showingCreatedPlayers.SetActive(true);
            manualConnectLocalMultiplayer.SetActive(false);
            instance.localMultiplayerOkbtn.SetActive(false);
        }
    }

    /// <summary>
    /// Runs the session-list refresh only on a client whose join screen is open. When refreshTime
    /// crosses zero, a list of at most one entry clears the host rows and waits ten seconds. A
    /// longer list waits six seconds and restarts the Bolt client with broadcast turned off, so
    /// discovery begins again from scratch.
    /// </summary>
    void Update()
    {
        if (localMultiplayerJoinScreen.activeSelf && !BoltNetwork.server && isClient)
        {
            // connectWithServer sets refreshTime to zero, which stops this countdown while a
            // manual connect is under way.
            if (refreshTime > 0)
            {
                refreshTime -= Time.deltaTime;
                Debug.Log("updateSessionlist...." + BoltNetwork.SessionList.Count);
                if (refreshTime <= 0)
                {
                    if (BoltNetwork.SessionList.Count <= 1)
                    {
                        if (instance.uiGridItems != null)
                        {
                            foreach (GameObject Item in instance.uiGridItems)
                            {
                                NGUITools.Destroy(Item);
                            }

                            instance.uiGridItems.Clear();
                            waitingText.SetActive(true);
                        }
                        refreshTime = 10.0f;
                    }
                    else
                    {
                        refreshTime = 6.0f;
                        BoltLauncher.Shutdown();
                        // Blocks the main thread for 100 ms between shutting Bolt down and
                        // starting it again.
                        System.Threading.Thread.Sleep(100);
                        BoltNetwork.DisableLanBroadcast();
                        BoltLauncher.StartClient();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds one host row under the grid. The template is switched on only for the clone, so the new
    /// row starts active while the template itself stays hidden. The grid is then laid out again
    /// and the scroll view is reset to its top.
    /// </summary>
    public void listOfHostUsers(string serverAddress, string name, string mode)
    {
        waitingText.SetActive(false);
        loadingLabel.SetActive(false);

        Debug.Log("serveripadresslocalmulti..alex.r" + serverAddress);

        NGUITools.SetActive(contentPrefab, true);
        GameObject friendItem = NGUITools.AddChild(myGrid.gameObject, contentPrefab);

        uiGridItems.Add(friendItem);

        Debug.Log(uiGridItems.Count);

        FriendsListItem friendInfo = friendItem.GetComponent<FriendsListItem>();
        friendInfo.UpdateserverAddress(serverAddress, name, mode);

        NGUITools.SetActive(contentPrefab, false);
        myGrid.repositionNow = true;
        scrollviewComponent.ResetPosition();
    }

    /// <summary>
    /// Rebuilds the popup from the five stored slots, skipping any slot that holds the "None"
    /// default. When a slot matches the text in the input field, that slot becomes the popup value
    /// and the saved index. Example: if slot 2 holds the typed ID, lastPlayedBoltAddressIndex
    /// becomes 2.
    /// </summary>
    void resetThePopupList()
    {
        popupList.Clear();
        for (byte slot = 0; slot < 5; slot++)
        {
            string address = PlayerPrefs.GetString("LastPlayedBoltAddress_" + slot, "None");
            if (!address.Equals("None"))
            {
                popupList.AddItem(address);
                if (inputField.text.Equals(address))
                {
                    popupList.value = address;
                    lastPlayedBoltAddressIndex = slot;
                    PlayerPrefs.SetInt("lastPlayedBoltAddressIndex", lastPlayedBoltAddressIndex);
                }
            }
        }
    }

    /// <summary>
    /// Keeps the five most recent room IDs in PlayerPrefs as a ring. It reuses the first slot that
    /// already holds this value or is still "None". Otherwise it writes to the slot after
    /// lastPlayedBoltAddressIndex: with all five full and the index at 4, the value goes into slot
    /// 0. It then rebuilds the popup and selects the new value.
    /// </summary>
    void checkAndAddItem(string value)
    {
        bool slotFound = false;
        string storedAddress = string.Empty;
        for (int slot = 0; slot < 5; slot++)
        {
            storedAddress = PlayerPrefs.GetString("LastPlayedBoltAddress_" + slot, "None");
            if (value.Equals(storedAddress) || storedAddress.Equals("None"))
            {
                lastPlayedBoltAddressIndex = slot;
                slotFound = true;
                break;
            }
        }
        if (!slotFound)
        {
            lastPlayedBoltAddressIndex = (lastPlayedBoltAddressIndex + 1) % 5;
        }
        PlayerPrefs.SetInt("lastPlayedBoltAddressIndex", lastPlayedBoltAddressIndex);
        PlayerPrefs.SetString("LastPlayedBoltAddress_" + lastPlayedBoltAddressIndex, value);
        resetThePopupList();
        popupList.value = value;
    }

    /// <summary>
    /// Turns a dotted IPv4 string into its numeric value with the first octet in the highest byte;
    /// the uint cast keeps it positive when the first octet is 128 or more. Example: octets 1,2,3,4
    /// give 0x01020304 = 16909060. Address stores the bytes in network order, which is why
    /// NetworkToHostOrder is needed.
    /// </summary>
    public static long ipAddressToLong(string addr)
    {
        return (uint)IPAddress.NetworkToHostOrder((int)IPAddress.Parse(addr).Address);
    }

    /// <summary>
    /// IPAddress.Parse reads a single decimal number as a whole IPv4 address, so 16909060 turns
    /// back into octets 1,2,3,4.
    /// </summary>
    public static string longToIpAddress(long address)
    {
        return IPAddress.Parse(address.ToString()).ToString();
    }

    /// <summary>
    /// Formats the number as uppercase hex with no leading zeros, which is the room ID shown to the
    /// host: 16909060 becomes "1020304".
    /// </summary>
    public static string longToHexDecimal(long value)
    {
        string hex = value.ToString("X");
        return hex;
    }

    /// <summary>
    /// Reverses longToHexDecimal and returns -1 when the text is not valid hex or is too long for
    /// 32 bits; connectWithServer treats -1 as an invalid room.
    /// </summary>
    public static long hexToDecimal(string hex)
    {
        long result = -1;
        try
        {
            result = Convert.ToUInt32(hex, 16);
        }
        catch (Exception)
        {
        }
        return result;
    }

    /// <summary>
    /// Only logs; Update reads BoltNetwork.SessionList directly instead of using this callback.
    /// </summary>
    public override void SessionListUpdated(Map<Guid, UdpSession> sessionList)
    {
        Debug.Log("===================NetworkCallbacks GlobalEventListener SessionListUpdated==================");
    }


    /// <summary>
    /// Tears down a session: it hides the countdown label, stops the heartbeat and countdown
    /// coroutines, clears the static role flags and shuts Bolt down. Each step that can throw is
    /// wrapped, so a failure there doesn't skip the steps after it.
    /// </summary>
    public void reset()
    {
        Debug.Log("LOCALMULTIPLAYER===RESET==");
        boltTimerLabel.gameObject.SetActive(false);
        isPaused = false;
        try
        {
            if (pauseDetector != null)
            {
                StopCoroutine(pauseDetector);
            }
        }
        catch (Exception)
        {
        }

        try
        {
            if (timerEnumerator != null)
            {
                StopCoroutine(timerEnumerator);
            }
        }
        catch (Exception)
        {
        }
        // Clearing these flags ends the heartbeat loop and makes sendMsg and sendProfileData send
        // nothing.
        isMultiplayer = false;
        isServer = false;
        isClient = false;
        try
        {
            BoltLauncher.Shutdown();
            System.Threading.Thread.Sleep(100);
            BoltNetwork.DisableLanBroadcast();
        }
        catch (Exception)
        {
        }

        // Only when the rejoin screen is showing are the result screen's OK button and play-again
        // texts cleared.
        if (MainMenuUI.instance.obj_RejoinScreen.activeSelf)
        {
            MainMenuUI.instance.obj_RejoinScreen.SetActive(false);
            print("obj_RejoinScreen 555555");
            MainMenuUI.instance.MainGameController.Resultui.okbtn.SetActive(false);
            print("checkandActivateOkBtn==21");
            print("bugFix===km22");
            MainMenuUI.instance.MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
            MainMenuUI.instance.MainGameController.Resultui.playagainTxt.text = string.Empty;
            MainMenuUI.instance.MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
            MainMenuUI.instance.MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;
            MainMenuUI.instance.MainGameController.ResultScreenScript.tournamentScript.content.text = string.Empty;
        }
    }

    public void OnValueChanged()
    {
        // Uppercases the input so typed IDs match the uppercase hex from longToHexDecimal and the
        // uppercase values stored in the history.
        inputField.text = inputField.text.ToUpper();
    }

    public void onPoupListValueChanged()
    {
        // "None" is the default of an empty history slot, so picking it leaves the input
        // unchanged.
        if (!popupList.value.Equals("None"))
        {
            inputField.text = popupList.value;
        }
    }

    /// <summary>
    /// Leaves local multiplayer from its screens: it hides them, calls reset(), returns to the
    /// landing page, turns off the Wi-Fi hotspot through the native bridge if this mode turned it
    /// on, and sets both local-multiplayer permission preferences to 1.
    /// </summary>
    public void backFromPhotonBolt()
    {
        screenCreatedRoom.SetActive(false);
        manualConnectLocalMultiplayer.SetActive(false);
        localMultiplayerJoinScreen.SetActive(false);
        MainMenuUI.instance.obj_MultiPlayerSelection.SetActive(false);
        Debug.Log("obj_MultiPlayerSelection..");
        Debug.Log("multiplayer8....");
        reset();
        screenClientInput.SetActive(false);
        CONTROLLER.CurrentPage = MainMenuUI.instance.obj_LandingPage;
        MainMenuUI.instance.HomeScreenResetVariables();
        MainMenuUI.instance.obj_LandingPage.SetActive(true);
        CONTROLLER.isFromGameOn = false;
        MainMenuUI.instance.isFrommpassandPlay = false;
        if (MainMenuUI.instance.MainGameController.hotspotOnForLocalMulti)
        {
            MainMenuUI.instance.objNative.Call("turnOffTheWifiHotSpot");
        }
        MainMenuUI.instance.googlePlayScript.showTheCustomizeToast("Please wait your connection intializing...", 0);
        MainMenuUI.instance.MainGameController.hotspotIntializing = false;
        MainMenuUI.instance.MainGameController.hotspotOnForLocalMulti = false;
        MainMenuUI.instance.cancelinvokecheckhotspotState();
        PlayerPrefs.SetInt("permissionDeniedForLocalMulti2", 1);
        PlayerPrefs.SetInt("permissionDeniedForLocalMulti1", 1);
    }

    /// <summary>
    /// Called by Bolt once the server or client has started. It first picks the mode label and
    /// resets the opponent and betting UI to its defaults. A server then broadcasts on the LAN with
    /// server info made of '='-separated fields: endpoint, host name and mode. A client only turns
    /// broadcast on, so it can find such servers.
    /// </summary>
    public override void BoltStartDone()
    {
        if (CONTROLLER.homePagegameMode == 1)
        {
            if (CONTROLLER.MPGameMode == 1)
            {
                playerMode = "Quickplay -B/W";
            }
            else if (CONTROLLER.MPGameMode == 2)
            {
                playerMode = "Quickplay -F/S";
            }
        }
        else if (CONTROLLER.homePagegameMode == 2)
        {
            playerMode = "Tournament";
        }
        else if (CONTROLLER.homePagegameMode == 3)
        {
            playerMode = "Trickshot";
        }
        else if (CONTROLLER.homePagegameMode == 4)
        {
            playerMode = "Blitz";
        }
        MainMenuUI.instance.OpponentProfileTexture.mainTexture = null;
        MainMenuUI.instance.OpponentplayerName.text = "OPPONENT";
        MainMenuUI.instance.mpScript.BettingAssets.SetActive(false);
        MainMenuUI.instance.mpScript.scrollView.gameObject.SetActive(true);
        MainMenuUI.instance.mpScript.timer = 120;
        MainMenuUI.instance.mpScript.tosscript.isPlayersConnected = false;
        MainMenuUI.instance.OpponentBet.text = "200";
        MainMenuUI.instance.mpScript.tosscript.BetTxt.text = "200";
        MainMenuUI.instance.conformFromPlayers = 0;
        Debug.Log("===================Menu BoltStartDone==================");
        if (BoltNetwork.isServer)
        {
            var myhostip = CONTROLLER.UserName;
            Debug.Log("boltstartdone.≥...." + myhostip);
            // With no real user name the host is listed under its hex room ID, so joiners can tell
            // hosts apart.
            if (myhostip == string.Empty || myhostip == "USER")
            {
                ipAddress = Network.player.ipAddress;
                myhostip = longToHexDecimal(ipAddressToLong(ipAddress));
                Debug.Log("boltstartdone.≥...." + "111" + myhostip);
            }
            BoltNetwork.EnableLanBroadcast();
            BoltNetwork.SetServerInfo("ServerIp=" + serverAddress + "=" + myhostip + "=" + playerMode, null);
            // The server allows incoming entities right after advertising itself.
            BoltNetwork.SetCanReceiveEntities(true);
        }
        else
        {
            BoltNetwork.EnableLanBroadcast();
        }
    }

    /// <summary>
    /// Turns the typed hex room ID back into an IPv4 endpoint on serverPort and connects. Example:
    /// "1020304" gives 16909060, then octets 1,2,3,4 with serverPort added. Invalid hex (-1) or any
    /// exception shows an "Invalid Room Number!" toast. The ID is saved as LastPlayedBoltAddress
    /// only after the connect call has been made.
    /// </summary>
    public void connectWithServer()
    {
        // Zero stops the session-list refresh in Update, so it won't restart the client in the
        // middle of a connect.
        refreshTime = 0.0f;
        if (inputField.text.Trim().Length > 0)
        {
            if (inputField.text.Trim().Length > 0)
            {
                try
                {

                    var longServerIP = hexToDecimal(inputField.text.Trim().ToUpper());
                    Debug.Log($"hexToDecimal ((inputField.text).Trim ())========{longServerIP}");

                    if (longServerIP != -1)
                    {
                        serverAddress = longToIpAddress(longServerIP) + ":" + serverPort;
                        BoltNetwork.Connect(UdpEndPoint.Parse(serverAddress));
                        Invoke("checkAndConnectWithServer", 3.0f);
                        // Called while the input screen is still open, so gotoMultiplayer closes
                        // it and shows the match-making screen.
                        gotoMultiplayer();
                        PlayerPrefs.SetString("LastPlayedBoltAddress", inputField.text.Trim().ToUpper());
                    }
                    else
                    {
                        Debug.Log("Invalid Room Number! 2222");
                        MainMenuUI.instance.objNative.Call("showTheToast", "Invalid Room Number!");
                    }
                }
                catch (Exception)
                {
                    MainMenuUI.instance.objNative.Call("showTheToast", "Invalid Room Number!");
                }
            }
            else
            {
                Debug.Log("Invalid Room Number! 0000");
                MainMenuUI.instance.objNative.Call("showTheToast", "Invalid Room Number!");
            }
        }
        else
        {
            Debug.Log("Invalid Room Number! 11111");
            MainMenuUI.instance.objNative.Call("showTheToast", "Invalid Room Number!");
        }
    }

    /// <summary>
    /// After the three-second delay, shows the room ID being dialled, but only if the match-making
    /// screen is up and Bolt has still not connected.
    /// </summary>
    void checkAndConnectWithServer()
    {
        if (MainMenuUI.instance.obj_MultiPlayerSelection.activeSelf && !BoltNetwork.isConnected)
        {
            MainMenuUI.instance.connectingIpAddress.gameObject.SetActive(true);
            MainMenuUI.instance.netInfo.SetActive(false);
            MainMenuUI.instance.connectingIpAddress.text = "Connecting to carrom room Id: " + inputField.text.Trim();
        }
    }

    /// <summary>
    /// Shows the host the hex room ID built from the device IP, which the joiner types into
    /// connectWithServer.
    /// </summary>
    public void showTheCreatedRoom()
    {
        onlineMultiplayerSearching.SetActive(false);
        ipAddress = Network.player.ipAddress;
        Debug.Log("PhotonBoltScript.ipAddressToLong (PhotonBoltScript.ipAddress)========" + ipAddressToLong(ipAddress));
        sharableIp = longToHexDecimal(ipAddressToLong(ipAddress));
        sharableIpAddress.text = sharableIp;
        screenCreatedRoom.SetActive(true);
        localMultiplayerWithInternetHostScreen.SetActive(true);
        localMultiplayerWithoutInternetHostScreen.SetActive(false);
        instance.yourIpAddress1.text = "Your Carrom Room ID: " + sharableIpAddress.text;
    }

    public void CopyToClipboard()
    {

    }

    public void PasteFromClipboard()
    {

    }

    /// <summary>
    /// Called by Bolt on both sides once a link is up. The server takes the USER team and sends the
    /// game type. The client takes the COMPUTER team and records the room ID in its history. Both
    /// then send a '|'-separated intro message (type 0, name, image URL, XP, striker index, profile
    /// ID), send their name, stream the picture if a signed-in user has a texture, and start the
    /// heartbeat.
    /// </summary>
    public override void Connected(BoltConnection connection)
    {
        var myhostip = CONTROLLER.UserName;
        Debug.Log("boltstartdone.≥...." + myhostip);
        if (myhostip == string.Empty || myhostip == "USER")
        {
            ipAddress = Network.player.ipAddress;
            myhostip = longToHexDecimal(ipAddressToLong(ipAddress));
            Debug.Log("boltstartdone.≥...." + "111" + myhostip);
        }
        instance.startTimer = false;
        timeAtPause = 0;
        onlineMultiplayerSearching.SetActive(true);
        screenCreatedRoom.SetActive(false);
        isForceToClose = false;
        Debug.Log("connected RemoteEndPoint===========" + connection.RemoteEndPoint);
        if (BoltNetwork.isServer)
        {
            CONTROLLER.MY_TEAM = CONTROLLER.USER;
            CONTROLLER.YOUR_TEAM = CONTROLLER.COMPUTER;

            sendProfileData("GAME_TYPE:" + MainMenuUI.instance.SelectedGameType);
        }
        else
        {
            CONTROLLER.MY_TEAM = CONTROLLER.COMPUTER;
            CONTROLLER.YOUR_TEAM = CONTROLLER.USER;
            checkAndAddItem(inputField.text.Trim().ToUpper());
        }
        CONTROLLER.OpponentBETAMOUNT = 100;


        // Defaults to striker 1 when no striker choice has been saved.
        int i = 1;
        if (PlayerPrefs.HasKey("StrikerIndex"))
        {
            i = PlayerPrefs.GetInt("StrikerIndex");
        }
        sendMsg("0|" + CONTROLLER.UserName + "|" + CONTROLLER.UserImageUrl + "|" + CONTROLLER.xpValue + "|" + i + "|" + CONTROLLER.profileUserID);
        Debug.Log("Connected...CONTROLLER.profileUserName====" + CONTROLLER.profileUserName);
        Debug.Log("Connected...CONTROLLER.UserName====" + CONTROLLER.UserName);
        if (GoogleRealTime.isSigned)
        {
            if (CONTROLLER.UserTexture != null)
            {
                sendProfileData("NAME:" + CONTROLLER.profileUserName);
                // Cleared before the picture is streamed out.
                picture = string.Empty;
                StartCoroutine(sendTheProfilePictureData());
            }
            else
            {
                sendProfileData("NAME:" + CONTROLLER.UserName);
            }
        }
        else
        {
            sendProfileData("NAME:" + CONTROLLER.UserName);
        }
        // A new enumerator is made on every connect, so the heartbeat starts from its first line
        // instead of going on from a previous match.
        pauseDetector = null;
        pauseDetector = startToCheckAliveOrNot();
        StartCoroutine(pauseDetector);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        MainMenuUI.instance.connectingIpAddress.gameObject.SetActive(false);
        Analytics.gua.sendEventHit("Start", "LocalMultiplayer");
        AnalyticsController.Instance.LogEvent("LocalMultiplayer", "Start");
    }

    /// <summary>
    /// Streams the PNG of the user texture after a "SIZE:" message holding the byte count. Bytes
    /// are written as decimal numbers joined by '|', 200 per chunk, each chunk sent with "DATA"
    /// plus separator in front and a 0.1 s wait between them. Example: 450 bytes go out as 200,
    /// 200, then 50 after the loop; exactly 400 bytes give two chunks and no extra send, because
    /// index is back at 0.
    /// </summary>
    public IEnumerator sendTheProfilePictureData()
    {
        byte[] picturedata = CONTROLLER.UserTexture.EncodeToPNG();
        sendProfileData("SIZE:" + picturedata.Length);
        int index = 0;
        int howManyChar = 200;
        string result = string.Empty;

        for (int i = 0; i < picturedata.Length; i++)
        {
            if (index == 0)
            {
                result = string.Empty + picturedata[i];
            }
            else
            {
                result = result + "|" + picturedata[i];
            }
            index++;
            if (index >= howManyChar)
            {
                sendProfileData("DATA" + separator + result);
                yield return new WaitForSeconds(0.1f);
                index = 0;
            }
        }
        if (index > 0)
        {
            sendProfileData("DATA" + separator + result);
        }
    }

    /// <summary>
    /// Handles a lost link, or countdown expiry when connection is null. It is ignored while the
    /// room-ID input is open. It picks one of three messages: an inactivity loss when the game has
    /// been paused for 30 seconds or more; "opponent left" when this device's address is unchanged
    /// or the call came from the countdown; otherwise a local-network error. It then clears the
    /// result texts and calls reset().
    /// </summary>
    public override void Disconnected(BoltConnection connection)
    {
        if (instance.screenClientInput.activeSelf)
        {
            return;
        }
        isExitNow = true;
        isDisconnectedCalled = true;
        startTimer = false;
        isForceToClose = true;
        // A pause had parked the game's action at -1; putting preAction back keeps the game from
        // staying frozen.
        if (isPaused)
        {
            MainMenuUI.instance.MainGameController.action = MainMenuUI.instance.MainGameController.preAction;
            isPaused = false;
        }
        // timeAtPause and GetCurrentMilli are in milliseconds, so dividing by 1000 gives seconds.
        // Example: a gap of 31000 ms gives 31, which takes this branch. A null connection always
        // skips it.
        if (connection != null && timeAtPause > 0 && ((MainMenuUI.GetCurrentMilli() - timeAtPause) / 1000) >= 30) //30sec
        {
            if (MainMenuUI.instance.obj_PopUp.gameObject.activeSelf)
            {
                // Doesn't replace a popup that already shows an end-of-game message.
                if (!MainMenuUI.instance.obj_PopUp.popUpTxt.text.StartsWith("The game has ended."))
                {
                    MainMenuUI.instance.obj_PopUp.ShowThePopup("The game has ended. You have lost the game due to your inactivity for over 30 seconds.", 0);
                }
            }
            else
            {
                MainMenuUI.instance.obj_PopUp.ShowThePopup("The game has ended. You have lost the game due to your inactivity for over 30 seconds.", 0);
            }
        }
        else if ((!Network.player.ipAddress.StartsWith("0") && Network.player.ipAddress.Equals(ipAddress)) || connection == null)
        {
            if (MainMenuUI.instance.obj_GameScreen.activeSelf)
            {
                if (MainMenuUI.instance.obj_GameScreen.activeSelf && !MainMenuUI.instance.obj_LandingPage.activeSelf)
                {
                    MainMenuUI.instance.obj_PopUp.ShowThePopup("Your Opponent has left the game.\nWinning coins have been added to your account.", 0);
                }
            }
            else {
                Debug.Log("photonlocalmultiplayer===disconnect==");
                MainMenuUI.instance.obj_PopUp.ShowThePopup("Your Opponent has left the game!", 0);
            }
            startTimer = false;
            rejoinPopupLocalMulti.SetActive(false);
        }
        else
        {
            if (MainMenuUI.instance.obj_GameScreen.activeSelf && !MainMenuUI.instance.boardSelectionScript.successfullyPurchasedPopup.activeSelf)
            {
                MainMenuUI.instance.obj_PopUp.ShowThePopup("Game was interrupted, Please check your local network connection.", 0);
                startTimer = false;
                rejoinPopupLocalMulti.SetActive(false);
            }
        }
        MainMenuUI.instance.MainGameController.Resultui.okbtn.SetActive(false);
        print("checkandActivateOkBtn==22");
        print("bugFix===km23");
        MainMenuUI.instance.MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
        MainMenuUI.instance.MainGameController.Resultui.playagainTxt.text = string.Empty;
        MainMenuUI.instance.MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
        MainMenuUI.instance.MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;

        CONTROLLER.isRejoin = 0;
        reset();
    }


    /// <summary>
    /// Marks the session as broken by the network. Setting ipAddress to "0" means later checks in
    /// Disconnected and the heartbeat never find the address unchanged, so they report a network
    /// problem instead of an opponent who left.
    /// </summary>
    public void forceToClose()
    {
        if (!MainMenuUI.instance.boardSelectionScript.successfullyPurchasedPopup.activeSelf)
        {
            MainMenuUI.instance.obj_PopUp.ShowThePopup("Game was interrupted, Please check your local network connection.", 0);
        }
        startTimer = false;
        rejoinPopupLocalMulti.SetActive(false);
        isDisconnectedCalled = true;
        isExitNow = true;
        ipAddress = "0";
        Debug.Log("======forceToClose() called===========");
        isForceToClose = true;
    }



    /// <summary>
    /// Fills the local re-join popup. The heartbeat later compares rejoinMsg with its own text to
    /// decide whether to start the countdown.
    /// </summary>
    void ShowThePopup(string title, string msg)
    {
        rejoinTitle.text = title;
        rejoinMsg.text = msg;
        rejoinPopupLocalMulti.SetActive(true);
    }

    public void actionToExitButton()
    {

        // && binds tighter than ||, so this runs either for any live multiplayer role or whenever
        // isExitNow was set by a disconnect or a forced close.
        if (isMultiplayer && (isServer || isClient) || instance.isExitNow)
        {
            rejoinPopupLocalMulti.SetActive(false);
            StartCoroutine(MainMenuUI.instance.UpdateCoinsInServer());
            print("UpdateCoinsInServer..20");
            CONTROLLER.CurrentPage.SetActive(false);
            instance.isExitNow = false;
            MultiPlayerScript.instance.ExitmultiPlayer();
            MainMenuUI.instance.HomeScreenResetVariables();
            MainMenuUI.instance.obj_GameScreen.SetActive(false);
            MainMenuUI.instance.obj_BGpanel.SetActive(true);
            MainMenuUI.instance.obj_LandingPage.SetActive(true);
            CONTROLLER.isFromGameOn = false;
            MainMenuUI.instance.isFrommpassandPlay = false;
            onlineMultiplayerSearching.SetActive(true);
            screenCreatedRoom.SetActive(false);
            MainMenuUI.instance.mpScript.Timer.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Heartbeat coroutine. While not paused, each round sends one AreYouLive probe, zeroes
    /// yesOpponentLiveCount and waits 0.8 s in real time, so a timeScale of 0 doesn't stall it. If
    /// the count is still zero after the wait, it picks a message by screen and calls pauseTheGame,
    /// which stops this coroutine at its next yield. It starts the 30-second countdown only when
    /// the RE-JOIN popup was just shown. While paused, it waits 2 s per round.
    /// </summary>
    public IEnumerator startToCheckAliveOrNot()
    {
        isOpponentPaused = false;
        isDisconnectedCalled = false;
        isPaused = false;
        yesOpponentLiveCount = 0;
        isWaitingToLive = false;
        string msg = "Please wait, re-joining…\nIf you exit now you will lose your loot coins.";
        string endmsg = "Your Opponent has left the game.";
        string serverEndMsg = "Please wait, re-joining…\nIt seems like your opponent has left the game.";
        Debug.Log("it seems like your internet......4");
        boltTimer = 30;
        boltTimerLabel.text = "30";
        boltTimerLabel.gameObject.SetActive(false);
        // The loop ends when the role flags are cleared or a disconnect has been recorded; leaving
        // the loop ends the coroutine.
        while (isMultiplayer && ((isServer || isClient) && !isDisconnectedCalled))
        {
            if (!isPaused)
            {
                if (!isWaitingToLive)
                {
                    isWaitingToLive = true;
                    MainMenuUI.instance.googlePlayScript.sendMsg("" + AreYouLive + "|1", false);
                    yesOpponentLiveCount = 0;
                }
                // Both branches wait the same 0.8 s, so firstHit doesn't change the timing.
                if (GameController.instance.firstHit)
                {
                    yield return new WaitForSecondsRealtime(0.8f);
                }
                else
                {
                    yield return new WaitForSecondsRealtime(0.8f);
                }
                // Zero means nothing counted an opponent reply during the wait.
                if (yesOpponentLiveCount == 0)
                {
                    // Cleared first, so the check after pauseTheGame is true only when this round
                    // showed the RE-JOIN message.
                    rejoinMsg.text = string.Empty;
                    boltTimerLabel.gameObject.SetActive(false);
                    Debug.Log("Pause the game called from startToCheckAliveOrNot");

                    if (MainMenuUI.instance.obj_Result.activeSelf)
                    {
                        MainMenuUI.instance.obj_PopUp.ShowThePopup(endmsg, 0);
                        MainMenuUI.instance.MainGameController.Resultui.okbtn.SetActive(false);
                        print("checkandActivateOkBtn==23");
                        print("bugFix===km24");
                        MainMenuUI.instance.MainGameController.ResultScreenScript.playagainTxt.text = string.Empty;
                        MainMenuUI.instance.MainGameController.Resultui.playagainTxt.text = string.Empty;
                        MainMenuUI.instance.MainGameController.ResultScreenScript.animPlayagn.text = string.Empty;
                        MainMenuUI.instance.MainGameController.ResultScreenScript.TrickShotPlayagainTxt.text = string.Empty;
                    }
                    else if (MainMenuUI.instance.obj_MultiPlayerSelection.activeSelf || MainMenuUI.instance.Obj_TossWonScreen.activeSelf ||
                        MainMenuUI.instance.mpScript.obj_TossDeclarationPage.activeSelf || MainMenuUI.instance.obj_LossResultScreen.activeSelf)
                    {
                        boltTimerLabel.gameObject.SetActive(false);
                        // Compares the live device address with the one cached at start. A "0"
                        // prefix or a changed address means this device lost the network, not the
                        // opponent.
                        if (Network.player.ipAddress.StartsWith("0") || !Network.player.ipAddress.Equals(ipAddress))
                        {
                            if (!MainMenuUI.instance.boardSelectionScript.successfullyPurchasedPopup.activeSelf)
                            {
                                MainMenuUI.instance.obj_PopUp.ShowThePopup("Game was interrupted, Please check your local network connection.", 0);
                            }
                            startTimer = false;
                            rejoinPopupLocalMulti.SetActive(false);
                        }
                        else
                        {
                            ShowThePopup("GAME INTERRUPTED", serverEndMsg);
                        }
                    }
                    else
                    {
                        // The countdown always restarts from 30 seconds when the game screen loses
                        // contact.
                        boltTimer = 30;
                        boltTimerLabel.text = "30";
                        if (Network.player.ipAddress.StartsWith("0") || !Network.player.ipAddress.Equals(ipAddress))
                        {
                            if (!MainMenuUI.instance.boardSelectionScript.successfullyPurchasedPopup.activeSelf)
                            {
                                MainMenuUI.instance.obj_PopUp.ShowThePopup("Game was interrupted, Please check your local network connection.", 0);
                            }
                            startTimer = false;
                            rejoinPopupLocalMulti.SetActive(false);
                        }
                        else
                        {
                            boltTimerLabel.gameObject.SetActive(true);
                            ShowThePopup("RE-JOIN", msg);
                        }
                    }
                    // Marks this pause as forced by lost contact and not by the local user.
                    MainMenuUI.instance.isGamePausedByMe = false;
                    pauseTheGame();
                    Debug.Log("LOCALMULTIPLAYER===pauseTheGame==1");
                    if (rejoinPopupLocalMulti.activeSelf && rejoinMsg.text.Equals(msg))
                    {
                        startTimer = true;
                        Debug.Log("starTheTimer called 0000");
                        // Stops any countdown still running, so two countdowns never decrement
                        // boltTimer together.
                        if (timerEnumerator != null)
                        {
                            Debug.Log("starTheTimer called 11111");
                            StopCoroutine(timerEnumerator);
                            timerEnumerator = starTheTimer();
                        }
                        else
                        {
                            Debug.Log("starTheTimer called 22222");
                            timerEnumerator = starTheTimer();
                        }
                        Debug.Log("starTheTimer called 3333333");
                        StartCoroutine(timerEnumerator);
                        Debug.Log("starTheTimer called 44444");
                        boltTimerLabel.gameObject.SetActive(true);
                    }
                    else
                    {

                        boltTimerLabel.gameObject.SetActive(false);
                    }
                }
                // Lets the next round send a new probe.
                isWaitingToLive = false;
            }
            else
            {
                // While paused no probes are sent; setting the count to 1 keeps a paused round
                // from being treated as a missed reply.
                yield return new WaitForSecondsRealtime(2.0f);
                isWaitingToLive = false;
                yesOpponentLiveCount = 1;
            }
            // Stops the heartbeat once the client is back on the room-ID input.
            if (instance.screenClientInput.activeSelf)
            {
                isWaitingToLive = false;
                yesOpponentLiveCount = 1;
                break;
            }
        }
    }
    /// <summary>
    /// Counts boltTimer down once per real second while startTimer is set and no disconnect has
    /// been recorded. At zero it calls Disconnected(null), which skips the inactivity branch and
    /// reports that the opponent left. Example: from 30 this happens after about 30 seconds.
    /// </summary>
    IEnumerator starTheTimer()
    {
        Debug.Log("==============starTheTimer called in startTimer==========" + startTimer);
        Debug.Log("==============starTheTimer called in isDisconnectedCalled==========" + isDisconnectedCalled);
        while (startTimer && !isDisconnectedCalled)
        {
            yield return new WaitForSecondsRealtime(1.0f);
            boltTimer--;
            boltTimerLabel.text = "" + boltTimer;
            if (boltTimer <= 0)
            {
                boltTimer = 0;
                boltTimerLabel.text = "" + boltTimer;
                Disconnected(null);
                startTimer = false;
            }
        }
    }

    /// <summary>
    /// Freezes gameplay by moving the current action into preAction and setting action to -1. It
    /// skips that when action is already -1, so a second pause can't overwrite the saved action
    /// with -1. It also stops the heartbeat enumerator, which resumeTheGame starts again.
    /// </summary>
    public void pauseTheGame()
    {
        Debug.Log("=============pauseTheGame=========================");
        Debug.Log("=============pausedTheGame=========================1111" + MainMenuUI.instance.MainGameController.preAction + "::" + MainMenuUI.instance.MainGameController.action);
        // Marking the opponent as live keeps the heartbeat from treating this pause as a missed
        // reply.
        yesOpponentLiveCount = 1;
        isWaitingToLive = false;

        if (MainMenuUI.instance.obj_GameScreen.activeSelf)
        {
            if (MainMenuUI.instance.MainGameController.action != -1)
            {
                MainMenuUI.instance.MainGameController.preAction = MainMenuUI.instance.MainGameController.action;
                MainMenuUI.instance.MainGameController.action = -1;
            }
        }
        isPaused = true;
        try
        {
            if (pauseDetector != null)
            {
                StopCoroutine(pauseDetector);
            }

        }
        catch (Exception)
        {
        }
        Debug.Log("=============pausedTheGame=========================" + MainMenuUI.instance.MainGameController.preAction + "::" + MainMenuUI.instance.MainGameController.action);
    }
    /// <summary>
    /// Invoked 1.5 s after a resume. It zeroes the pause timestamp unless a re-join countdown is
    /// running, which needs that timestamp kept.
    /// </summary>
    void resetTheTime()
    {
        if (!startTimer)
        {
            timeAtPause = 0;
        }
    }
    /// <summary>
    /// Undoes pauseTheGame. On the game screen it restores the saved action and hides the toss and
    /// pre-game screens, then closes the popups. A pause of 30 seconds or more ends the game as an
    /// inactivity loss; otherwise the same heartbeat enumerator is started again. Finally it sets
    /// timeScale back to 1.
    /// </summary>
    public void resumeTheGame()
    {
        Debug.Log("=============resumeTheGame=========================" + isPaused);
        // Scheduled before the 30-second check below, so timeAtPause is still set when that check
        // reads it.
        Invoke("resetTheTime", 1.5f);
        if (isPaused)
        {
            Debug.Log("MainMenuUI.instance.obj_GameScreen.activeSelf=====" + MainMenuUI.instance.obj_GameScreen.activeSelf);
            if (MainMenuUI.instance.obj_GameScreen.activeSelf)
            {
                MainMenuUI.instance.MainGameController.action = MainMenuUI.instance.MainGameController.preAction;
                // In TrickShot mode, a saved action below 1 is raised to 1.
                if (MainMenuUI.instance.MainGameController.action < 1 && CONTROLLER.gameMode == "TrickShot")
                {
                    MainMenuUI.instance.MainGameController.action = 1;
                }
                MainMenuUI.instance.Obj_TossWonScreen.SetActive(false);
                Debug.Log("multiplayer9....");
                MainMenuUI.instance.obj_MultiPlayerSelection.SetActive(false);
                Debug.Log("obj_MultiPlayerSelection..1");
                MultiPlayerScript.instance.obj_TossDeclarationPage.SetActive(false);
                MainMenuUI.instance.MultiplayerTossScreen.SetActive(false);
                MainMenuUI.instance.obj_LossResultScreen.SetActive(false);
            }
            MainMenuUI.instance.obj_PopUp.popUpTxt.text = string.Empty;
            MainMenuUI.instance.obj_PopUp.CloseThePopup();
            rejoinPopupLocalMulti.SetActive(false);
        }
        yesOpponentLiveCount = 1;
        isWaitingToLive = false;
        isPaused = false;
        if (timeAtPause > 0 && ((MainMenuUI.GetCurrentMilli() - timeAtPause) / 1000) >= 30) //30sec
        {
            MainMenuUI.instance.obj_PopUp.ShowThePopup("The game has ended. You have lost the game due to your inactivity for over 30 seconds.", 0);
            isExitNow = true;
            isDisconnectedCalled = true;
        }
        else
        {

            if (pauseDetector != null)
            {
                // Starting the same enumerator again continues the heartbeat from its last yield
                // instead of from the top.
                StartCoroutine(pauseDetector);
            }

        }
        Debug.Log("=============resumeTheGame========================" + MainMenuUI.instance.MainGameController.preAction + "::" + MainMenuUI.instance.MainGameController.action);
        Time.timeScale = 1.0f;
        Debug.Log("000 Time.timescale is 1");

    }
    /// <summary>
    /// Sends profile text as a server-to-clients or client-to-server Bolt event, chosen by role.
    /// When neither role flag is set, such as after reset, nothing is sent.
    /// </summary>
    void sendProfileData(string data)
    {
        if (isServer)
        {
            ServerToClientsProfilePicture sendingServerToClients = ServerToClientsProfilePicture.Create();
            sendingServerToClients.pictureData = data;
            sendingServerToClients.Send();
        }
        else if (isClient)
        {

            ClientsToServerProfilePicture sendingClientsToServer = ClientsToServerProfilePicture.Create();
            sendingClientsToServer.pictureData = data;
            sendingClientsToServer.Send();
        }
    }

    /// <summary>
    /// Sends game messages through the carrom Bolt events in the direction set by the role flags;
    /// with no role set, nothing is sent.
    /// </summary>
    public void sendMsg(string data)
    {
        if (isServer)
        {
            CarromServerToClients sendingServerToClients = CarromServerToClients.Create();
            sendingServerToClients.carromdata = data;
            sendingServerToClients.Send();
        }
        else if (isClient)
        {
            CarromClientsToServer sendingClientsToServer = CarromClientsToServer.Create();
            sendingClientsToServer.carromdata = data;
            sendingClientsToServer.Send();
        }
    }


    /// <summary>
    /// Role flags shared through static state; the heartbeat loop, the send methods and
    /// actionToExitButton all read them, and reset clears them.
    /// </summary>
    public static bool isMultiplayer = false, isServer = false, isClient = false;
    UdpEndPoint udpEndPoint;
    public GameObject screenCreatedRoom, screenClientInput;
    public UIInput inputField;
    /// <summary>
    /// Device address cached at start and on each reconnect; forceToClose sets it to "0" to mark
    /// the network as lost.
    /// </summary>
    public static String ipAddress;
    public UIPopupList popupList;

    public static PhotonBoltScript instance;
    /// <summary>
    /// Slot of the five-slot room-ID history most recently written or matched; checkAndAddItem
    /// moves on from it when every slot is full.
    /// </summary>
    public static int lastPlayedBoltAddressIndex;
    public UILabel rejoinMsg, rejoinTitle, boltTimerLabel, yourIpAddress, yourIpAddress1, sharableIpAddress;
    string sharableIp;
    public GameObject onlineMultiplayerSearching;
    /// <summary>
    /// Seconds left on the re-join countdown; starTheTimer decrements it and the heartbeat resets
    /// it to 30.
    /// </summary>
    public float boltTimer;

    /// <summary>
    /// Pause timestamp in milliseconds, compared with MainMenuUI.GetCurrentMilli to detect 30
    /// seconds of inactivity; zero means no pause is being tracked.
    /// </summary>
    public static double timeAtPause = 0;
    public GameObject rejoinPopupLocalMulti;
    public static int selectedIndex = 0;
    /// <summary>
    /// 0 shows the manual room-ID tab and 1 the discovered-hosts tab.
    /// </summary>
    int joinRoomTab = 0;
    /// <summary>
    /// Enumerators kept so reset and pauseTheGame can stop them, and so resumeTheGame can resume
    /// the heartbeat from where it stopped.
    /// </summary>
    public IEnumerator pauseDetector;
    public IEnumerator timerEnumerator;
    public bool isExitNow, isForceToClose;
    /// <summary>
    /// Set to zero when a probe goes out; anything above zero after the wait counts as the opponent
    /// being live.
    /// </summary>
    public int yesOpponentLiveCount;
    public bool isWaitingToLive, startTimer;
    public static bool isOpponentPaused = false, isDisconnectedCalled = false, isPaused = false;

}
