/*
 * Runs the friends panel, which has three tabs: friends, active players and recently played
 * players. It also handles search results, a two-column invite grid and friend add/remove
 * requests. Each network coroutine posts a WWWForm with an "action" field to the game server,
 * parses the JSON reply with SimpleJSON into parallel string arrays, and calls an add method once
 * per entry. That add method clones a prefab row under a UIGrid, fills its FriendsListItem, and
 * starts an image download that finds its row by position in the matching GameObject list.
 * selectedIndex decides whether an add method reveals its tab's list view, and Update keeps only
 * one list view visible and spins loading sprites. The static addIntoRecentlyPlayed keeps a
 * ten-slot, newest-first opponent history in PlayerPrefs, which getTheRecentlyPlayedFriendsList
 * reads back.
 */
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// The public GameObject, UIGrid, UILabel and UIToggle fields are never assigned in this class, so
/// they must be set from outside before Start runs. Start already uses nofriendstoShow, and every
/// list method uses the views and grids.
/// </summary>
public class FriendsListScript : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start and null before then. Other code reads it as FriendsListScript.instance,
    /// and GetStatisticsFromServer reads GAMESWON through it.
    /// </summary>
    public static FriendsListScript instance = null;
    public GameObject inviteAllFriendsButton;
    /// <summary>
    /// Holds the "addfriendClose" PlayerPrefs value. 1 means the add-friend tutorial was dismissed
    /// by closeTheAddFriendTutorialandShowprofile, and any other value (0 when the key is absent)
    /// shows the tutorial again.
    /// </summary>
    private int addfriendClose;
    private bool hideAddFriendsTutorialPermanent;
    public GameObject AddFriendTutorial;
    /// <summary>
    /// While this is true, Update rotates loadingSprite1 on every row of uiGridItems each frame. It
    /// is set by addBuddyInToFriendsList, and nothing in this class sets it back to false.
    /// </summary>
    private bool loadingSpriteFriends;
    private bool loadingSpriteRandom;
    /// <summary>
    /// Same as loadingSpriteFriends, but for the recently played rows. addInToRecentlyFriendsList
    /// sets it when it starts an image download.
    /// </summary>
    private bool loadingSpriteRecent; 
    public GameObject inviteFacebookContent;
    /// <summary>
    /// These flags only record which overlay is open. The show and hide methods below set them, and
    /// other code can read them.
    /// </summary>
    public bool playersProfileactive = false;
    public bool invitePanelactive = false;
    public bool searchFriendPanelactive = false;
    /// <summary>
    /// The grid under which addBuddyInToFriendsList and addInvitableInToFriendsList clone their
    /// rows. Both kinds of row share the uiGridItems list.
    /// </summary>
    public UIGrid myGrid;
    public UIGrid searchFriendGrid;
    /// <summary>
    /// inviteGrid1 and inviteGrid2 are the two columns of the invite panel. inviteAllFriendsAtOnce
    /// compares its grid argument with inviteGrid1 to pick the column prefab.
    /// </summary>
    public UIGrid inviteGrid1;
    public UIGrid inviteGrid2;
    public UIGrid searchInviteGrid1;
    public UIGrid searchInviteGrid2;
    public UIScrollView scrollviewComponent;
    public UIScrollView inviteScrollviewComponent;
    public UIScrollView searchFriendScrollviewComponent;
    public GameObject contentPrefab;
    public GameObject contentPrefab2;
    public GameObject contentPrefab3;
    public GameObject loadingPopupInvite;
    public GameObject loadingPopup;
    public GameObject listView;
    public GameObject loadingAddFriend;
    public UILabel loadingAddFriendText;
    public GameObject inviteButton;
    public GameObject listViewInvites;
    public GameObject nofriendstoShow;
    public GameObject fbConnectBtn;
    public GameObject noRecentlyPlayedPlayers;
    public UILabel loadingPopupLabel;
    /// <summary>
    /// Toggle k is written by inviteAllFriendsAtOnce. inviteAllFriends reads entry i for row i of
    /// uiIniteFriendsGridItems, so the array must be at least as long as the invite list. It must
    /// also be as long as fbManager.invitefriendsList, which onClickSelectAll walks.
    /// </summary>
    public UIToggle[] invitableFriendsToggle;
    /// <summary>
    /// The same pairing as invitableFriendsToggle, but for inviteSearchGridItems, which
    /// searchInviteAllFriends fills.
    /// </summary>
    public UIToggle[] searckInvitableFriendsToggle;
    public UIToggle toggleOnSelectAll;
    public GameObject inviteFriendspanel;
    public GameObject ADDfriendspanel;
    private UIGrid invitegrid;
    private UIToggle checkboxToggle;
    private UIToggle searchCheckboxToggle;
    public GameObject inviteContentPrefabColumn1;
    public GameObject inviteContentPrefabColumn2;
    public GameObject searchInviteContentPrefabColumn1;
    public GameObject searchInviteContentPrefabColumn2;
    public GameObject searchFriendlistPrefab;
    private const float defaultDelay = 2;
    public UILabel ADDfriendNameSearch;
    public UILabel userInputUniqueID;
    /// <summary>
    /// Starts as "0". GetStatisticsFromServer overwrites it with "Wins - W of P", for example won
    /// "12" and played "30" gives "Wins - 12 of 30".
    /// </summary>
    public string GAMESWON = "0";
    /// <summary>
    /// Selects the tab: 0 is friends, 1 is active players and 2 is recently played. An add method
    /// only reveals its own list view when this matches its tab, so a reply arriving after the user
    /// switched tabs still adds rows but leaves them hidden.
    /// </summary>
    public int selectedIndex;
    public GameObject showUniqueField;

    /// <summary>
    /// Blocks repeated calls to findAndShowTheFriendsList. That method clears the flag when it
    /// starts, a 3-second Invoke sets it back, and failure paths and the active-players coroutine
    /// reset it at once.
    /// </summary>
    public bool actiondone = true;
    private string friendNWid;
    private string[] registeredUserNWid;
    /// <summary>
    /// These parallel arrays are indexed by position in the searchbuddy "details" reply.
    /// SearchByName fills index i before it calls SearchFriendList for i, which is why
    /// SearchFriendList can read searchbuddyXP[k].
    /// </summary>
    private string [] searchbuddyIds;
    private string[] searchbuddyName;
    private string[] searchbuddyUrl;
    private string[] searchbuddySignedBy;
    private string[] searchbuddyXP;
    private string[] searchbuddyNwid;

    /// <summary>
    /// The same layout for the SFBU unique-id search. buddyCount is shared by both searches and
    /// holds the count from the most recent reply.
    /// </summary>
    private string[] buddyIds;
    private string[] buddyName;
    private string[] buddyUrl;
    private string[] buddySignedBy;
    private string[] buddyXP;
    private string[] buddyNwid;
    private int buddyCount;

    private string[] registeredUserXP;
    /// <summary>
    /// Rows under myGrid. LoadPlayerImage and LoadInvitablePlayerImage find their row by position
    /// in this list, so that position has to stay the same until the download finishes.
    /// </summary>
    public System.Collections.Generic.List<GameObject> uiGridItems = new System.Collections.Generic.List<GameObject>();

    /// <summary>
    /// Rows of the invite panel, kept in step by position with invitableFriendsToggle.
    /// </summary>
    public System.Collections.Generic.List<GameObject> uiIniteFriendsGridItems = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// Rows of the search invite panel, kept in step by position with searckInvitableFriendsToggle.
    /// </summary>
    public System.Collections.Generic.List<GameObject> inviteSearchGridItems = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// Rows under searchFriendGrid from both name and unique-id searches. LoadSearchPlayerImage
    /// indexes into this list.
    /// </summary>
    public System.Collections.Generic.List<GameObject> uiSearchFriendsGridItems = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// inviteAllFriends refills this with the ids of checked rows, and inviteFriendsGamethroughFB
    /// copies it into recipient for the app request.
    /// </summary>
    public System.Collections.Generic.List<string> inviteFriendID = new System.Collections.Generic.List<string>();
    /// <summary>
    /// Set to the size of the "remains" array in the addfbbuddy reply. friendids holds those ids in
    /// reply order.
    /// </summary>
    public int friendCount = 0;
    public string[] friendids;
    /// <summary>
    /// The raw comma-separated id list from an "IDS$..." message, sent unchanged as the "pids"
    /// field.
    /// </summary>
    private string friendListData = string.Empty;
    private bool TGvalue;
    public GameObject noResultFound;
    public UILabel searchLabel;
    public GameObject search;
    /// <summary>
    /// searchFriend and searchRandom choose what seachChallengeFriend does: a name search for new
    /// friends, or an RFRP search of active players. Each switch sets one and clears the other.
    /// </summary>
    private bool searchFriend;
    private bool searchRandom;
    public UILabel status;
    public GameObject inviteButton1;
    /// <summary>
    /// Rebuilt from inviteFriendID on each invite. It is the recipient list passed to
    /// FB.AppRequest.
    /// </summary>
    public List<string> recipient;
    public UILabel inviteSearch;

    public UIToggle FriendBtn;
    public UIToggle RandomFrndBtn;
    public UIToggle RecentlyPlayedBtn;


    /// <summary>
    /// ids, name and url are filled from separate "IDS$", "NAMES$" and "URLS$" messages and are
    /// meant to line up by position. CheckIndex searches ids, and its result is used to read name.
    /// </summary>
    public string[]ids;
    public string[]name;
    public string[]url;
    /// <summary>
    /// FindRegisteredFriendsList sets these two statics. When signedBy is 0 they hold the first id
    /// in "remains" that also appears in ids, or null when there is none.
    /// </summary>
    public static string firstInvitableId;
    public static string firstInvitableName;
    /// <summary>
    /// Set to true by both random-list add methods. It is not read anywhere in this class.
    /// </summary>
    public bool forClearRandomFriendList = false;
    public int forClearRandomFriendListTimer =0;
    /// <summary>
    /// Parallel arrays for the active-players list. Both RFRP coroutines reallocate them for each
    /// reply, and addInToRandomFriendsList reads them at index k.
    /// </summary>
    private string[] randomIds;
    private string[] randomName;
    private string[] randomUrl;
    private string[] randomSignedBy;
    private string[] randomXP;
    private string[] randomNwid;
    private string[] randomLastLoggedOn;
    private string[] randomUniqueID;
    private string[] gamesWon;
    private string[] gamesPlayed;

    /// <summary>
    /// Created lazily with ten slots to match the PlayerPrefs history. Each slot number is used
    /// directly as the index, so filled entries can have gaps between them.
    /// </summary>
    private string[] recentlyIds;
    private string[] recentlyName;
    private string[] recentlyUrl;
    private string[] recentlySignedBy;
    private string[] recentlyXP;



    public GameObject randomListView;
    public GameObject recentlyPlayedListView;


    public UIGrid randomMyGrid;
    public UIGrid recentlyPlayedGrid;
    public UIScrollView randomScrollviewComponent;
    public UIScrollView recentlyPlayedScrollviewComponent;
    public GameObject randomContentPrefab;
    public GameObject recentlyPlayedContentPrefab;
    public System.Collections.Generic.List<GameObject> randomUiGridItems = new System.Collections.Generic.List<GameObject>();
    public System.Collections.Generic.List<String> TemprandomUiGridItems = new System.Collections.Generic.List<String>();
    private System.Collections.Generic.List<GameObject> recentlyUiGridItems = new System.Collections.Generic.List<GameObject>();


    /// <summary>
    /// Active players (1) is the default tab. The static instance becomes usable only after this
    /// runs.
    /// </summary>
    void Start()
    {
        selectedIndex = 1;

        nofriendstoShow.SetActive(false);
        instance = this;

    }

    /// <summary>
    /// The first branch that finds its view active wins, with priority random, then friends, then
    /// recent. For example, if the random and recent views are both active, recent is hidden. The
    /// friends branch leaves nofriendstoShow alone, so the empty-list message can appear beside the
    /// friends view.
    /// </summary>
    void Update()
    {
        if (randomListView.activeSelf)
        {
            listView.SetActive(false);
            nofriendstoShow.SetActive(false);
            recentlyPlayedListView.SetActive(false);
            noRecentlyPlayedPlayers.SetActive(false);
        }
        else if (listView.activeSelf)
        {
            randomListView.SetActive(false);
            recentlyPlayedListView.SetActive(false);
            noRecentlyPlayedPlayers.SetActive(false);
        }

        else if (recentlyPlayedListView.activeSelf)
        {
            listView.SetActive(false);
            nofriendstoShow.SetActive(false);
            randomListView.SetActive(false);
        }

        // Each loading sprite turns -200 degrees per second around z, scaled by Time.deltaTime,
        // which is about 3.3 degrees per frame at 60 fps. The per-row null test skips rows
        // destroyed with NGUITools.Destroy, since Unity makes destroyed objects compare equal to
        // null.
        if (loadingSpriteFriends && uiGridItems != null)
        {
            for (int i = 0; i < uiGridItems.Count; i++)
            {
                if (uiGridItems[i] != null)
                {
                    FriendsListItem fliTemp = uiGridItems[i].GetComponent<FriendsListItem>();
                    fliTemp.loadingSprite1.transform.Rotate(0, 0, -(200) * Time.deltaTime);
                }
            }
        }

        if (loadingSpriteRecent && recentlyUiGridItems != null)
        {
            for (int i = 0; i < recentlyUiGridItems.Count; i++)
            {
                if (recentlyUiGridItems[i] != null)
                {
                    FriendsListItem fliTemp = recentlyUiGridItems[i].GetComponent<FriendsListItem>();
                    fliTemp.loadingSprite1.transform.Rotate(0, 0, -(200) * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the 3-second reset in
    /// findAndShowTheFriendsList.
    /// </summary>
    private void actionDoneForFriendlist()
    {
        actiondone = true;
    }



    /// <summary>
    /// The search mode switches to friend search before the debounce check, so these first lines
    /// run even when a call is blocked.
    /// </summary>
    public void findAndShowTheFriendsList()
    {
        searchLabel.text = "FIND NEW FRIENDS...";
        searchFriend = true;
        searchRandom = false;

        search.SetActive(true);
        // Only one load can start per 3 seconds. actiondone stays false until the scheduled Invoke
        // sets it back, unless the no-internet path below resets it sooner.
        if (actiondone)
        {
            Invoke("actionDoneForFriendlist", 3f);
            actiondone = false;
            inviteButton.SetActive(true);
            selectedIndex = 0;
            StopCoroutine(getTheRegisteredRandomFriendsList());
            fbConnectBtn.SetActive(false);
            nofriendstoShow.SetActive(false);
            FriendBtn.value = true;
            RandomFrndBtn.value = false;

            randomListView.SetActive(false);
            listView.SetActive(false);
            recentlyPlayedListView.SetActive(false);

            noRecentlyPlayedPlayers.SetActive(false);
            nofriendstoShow.SetActive(false);








            // Old rows are destroyed and the list replaced before loading, so rows from an earlier
            // load do not pile up in myGrid.
            if (uiGridItems != null)
            {
                foreach (GameObject o in uiGridItems)
                {
                    NGUITools.Destroy(o);
                }
                uiGridItems.Clear();
            }

            uiGridItems = null;
            uiGridItems = new System.Collections.Generic.List<GameObject>();

            if (MainMenuUI.instance.checkTheInternet())
            {

                // When GoogleRealTime.isSigned is false, nothing else happens after the views are
                // hidden, and no loading popup is shown.
                if (GoogleRealTime.isSigned)
                {
                    // uiGridItems was just recreated empty above, so its Count is 0 here and this
                    // is the branch taken.
                    if (uiGridItems != null && uiGridItems.Count <= 1)
                    {
                        randomListView.SetActive(false);
                        listView.SetActive(false);
                        nofriendstoShow.SetActive(false);
                        loadingPopup.SetActive(true);
                        loadingPopupLabel.text = "Loading Friends List...";

                        // The callback method name goes in as a string, so it must stay equal to
                        // receiveTheFriendList. That method then receives the IDS, NAMES and URLS
                        // strings.
                        if (CONTROLLER.signedBy == 0)
                        {
                            Debug.Log("findFriends aaa");
                            MainMenuUI.instance.googlePlayScript.findFriends("FriendsList", "receiveTheFriendList");
                            inviteFacebookContent.SetActive(false);
                        }
                        else if (CONTROLLER.signedBy == 1)
                        {
                            inviteFacebookContent.SetActive(true);
                            MainMenuUI.instance.fbManager.CallFBLoginForFriendsList();
                        }
                        else if (CONTROLLER.signedBy == 2)
                        {
                            randomListView.SetActive(false);
                            listView.SetActive(false);
                            recentlyPlayedListView.SetActive(false);
                            nofriendstoShow.SetActive(false);
                            noRecentlyPlayedPlayers.SetActive(false);
                            Debug.Log("FB isLoggedIn ::" + MainMenuUI.instance.fbManager.isLoggedIn());
                            if (MainMenuUI.instance.fbManager.isLoggedIn())
                            {
                                inviteFacebookContent.SetActive(true);
                                instance.loadingPopup.SetActive(true);
                                instance.loadingPopupLabel.text = "Loading ...";
                                instance.connectToFBFromCustomLogin();
                            }
                            else
                            {
                                inviteFacebookContent.SetActive(false);
                                loadingPopup.SetActive(false);
                                StartCoroutine(MainMenuUI.instance.fbManager.buddyList());
                            }
                        }
                    }

                   else if (selectedIndex == 0)
                    {
                        listView.SetActive(true);
                        randomListView.SetActive(false);
                        recentlyPlayedListView.SetActive(false);
                        noRecentlyPlayedPlayers.SetActive(false);
                    }
                }
            }
            else
            {
                MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                actiondone = true;
            }
        }


    }

    /// <summary>
    /// Handles the search button. It shows the add-friend loading overlay first, then routes the
    /// query by searchFriend or searchRandom. An empty label only restores the placeholder text for
    /// the current mode.
    /// </summary>
    public void seachChallengeFriend()
    {
        loadingAddFriend.SetActive(true);
        loadingAddFriendText.text = "Loading...";
        if (searchFriend)
        {


            // In friend mode, a non-empty query opens the add-friends panel and runs searchfriend,
            // which posts the searchbuddy action.
            if (searchLabel.text != string.Empty)
            {
                ADDfriendspanel.SetActive(true);
                searchFriendPanelactive = true;
                searchfriend();
            }
            else
                searchLabel.text = "FIND NEW FRIENDS...";

        }
        else if (searchRandom)
        {
            // In active-players mode, the label text is sent as the RFRP "sname" filter, and the
            // results replace the random list.
            if (searchLabel.text != string.Empty)
            {
                StartCoroutine(getTheRegisteredSearchFriendsList(searchLabel.text));


            }
            else
                searchLabel.text = "FIND ACTIVE FRIENDS...";
        }


    }
    /// <summary>
    /// Puts the placeholder back when the field is cleared, choosing its text from searchFriend.
    /// </summary>
    public void onChangeSeachChallengeFriend()
    {
        if (searchLabel.text == string.Empty)
        {
            if (searchFriend)
                searchLabel.text = "FIND NEW FRIENDS...";
            else
                searchLabel.text = "FIND ACTIVE FRIENDS...";
        }
    }

    /// <summary>
    /// Closes the search panel and shows the friends view again. It resets the name field to
    /// "Search", the value searchfriend treats as empty, and destroys every search row.
    /// </summary>
    public void hideADDfriendspanel()
    {
        searchLabel.text = "FIND NEW FRIENDS...";
        Debug.Log("showprofileout......");
        searchFriendPanelactive = false;
        ADDfriendspanel.SetActive(false);
        listView.SetActive(true);
        ADDfriendNameSearch.text = "Search";
        if (uiSearchFriendsGridItems != null)
        {
            foreach (GameObject o in uiSearchFriendsGridItems)
            {
                NGUITools.Destroy(o);
            }
            uiSearchFriendsGridItems.Clear();
        }
    }

    /// <summary>
    /// Runs a name search and replaces the previous results.
    /// </summary>
    public void searchfriend()
    {

        loadingAddFriend.SetActive(true);
        // "Search" marks an untouched field. Real text there becomes the query, and otherwise the
        // label text is copied into the field. For example, a field holding "abc" sets searchLabel
        // to "abc" and searches for "abc".
        if (ADDfriendNameSearch.text != "Search")
            searchLabel.text = ADDfriendNameSearch.text;
        else
            ADDfriendNameSearch.text = searchLabel.text;
        Debug.Log("friendname..." + ADDfriendNameSearch.text);

        // The old result rows are destroyed and the list emptied before the request, so the new
        // result rows start at index 0. That keeps each row's position equal to its details index
        // k.
        if (uiSearchFriendsGridItems != null)
        {
            foreach (GameObject o in uiSearchFriendsGridItems)
            {
                NGUITools.Destroy(o);
            }
            uiSearchFriendsGridItems.Clear();
        }

        StartCoroutine(SearchByName(searchLabel.text));
    }

    /// <summary>
    /// Posts the searchbuddy action with userid, searchname and platform. signedBy 0 sends "gp", 1
    /// sends "fb" and 2 sends "cl". Any other value sends no platform field at all.
    /// </summary>
    IEnumerator SearchByName(string name)
    {
        Debug.Log("search friend....enter");
        WWWForm form = new WWWForm();
        form.AddField("action", "searchbuddy");
        form.AddField("userid", CONTROLLER.solviraUserID);
        form.AddField("searchname", name);
        if (CONTROLLER.signedBy == 0)
        {
            form.AddField("platform", "gp");
        }
        else if (CONTROLLER.signedBy == 1)
        {
            form.AddField("platform", "fb");
        }
        else if (CONTROLLER.signedBy == 2)
        {
            form.AddField("platform", "cl");
        }
        WWW download = new WWW("https://game-server.example/minicarrom2/unity/unity.php", form);
        yield return download;
        Debug.Log("Form==searchbuddy==" + download.text);
        // A transport error only shows a toast. No rows change, and the loading overlay keeps
        // showing its text.
        if (!string.IsNullOrEmpty(download.error))
        {
            MainMenuUI.instance.objNative.Call("showTheToast", new object[1] { "Oops Server Down..." });
        }
        else
        {
            var info = JSONNode.Parse(download.text);
            int status = info["searchbuddy"]["status"].AsInt;
            // With status 1, the six arrays are sized to the details count. Each entry is copied
            // out and its row is added straight away, with the loop index as k. Any other status
            // writes "No Result Found" to the overlay label and shows a toast.
            if (status == 1)
            {
                buddyCount = info["searchbuddy"]["details"].Count;
                searchbuddyIds = new string[buddyCount];
                searchbuddyName = new string[buddyCount];
                searchbuddyUrl = new string[buddyCount];
                searchbuddySignedBy = new string[buddyCount];
                searchbuddyXP = new string[buddyCount];
                searchbuddyNwid = new string[buddyCount];

                for (int i = 0; i < buddyCount; i++)
                {
                    searchbuddyIds[i] = (string)info["searchbuddy"]["details"][i]["id"];
                    searchbuddyNwid[i] = (string)info["searchbuddy"]["details"][i]["nwid"];
                    searchbuddyName[i] = (string)info["searchbuddy"]["details"][i]["name"];
                    searchbuddyUrl[i] = (string)info["searchbuddy"]["details"][i]["image"];
                    searchbuddySignedBy[i] = (string)info["searchbuddy"]["details"][i]["platform"];
                    searchbuddyXP[i] = (string)info["searchbuddy"]["details"][i]["xp"];
                    instance.SearchFriendList(searchbuddyNwid[i], i, 1, searchbuddyName[i], searchbuddyIds[i], searchbuddyUrl[i], searchbuddySignedBy[i]);
                }
            }
            else
            {
                loadingAddFriendText.text = "No Result Found";
                MainMenuUI.instance.objNative.Call("showTheToast", new object[1] { "No Result Found" });
            }
        }

    }

    /// <summary>
    /// Builds one search result row. k must index the searchbuddy arrays because the XP is read
    /// from searchbuddyXP[k] rather than passed in.
    /// </summary>
    public void SearchFriendList(string nwid, int k, int buttonType, string friendName, string id, string url, string FsignedBy)
    {
        loadingAddFriend.SetActive(false);
        Debug.Log("invitefriendsIN1...");
        loadingPopup.SetActive(false);
        if (selectedIndex == 0)
        {
            listViewInvites.SetActive(true);
        }
        // The template is switched on only while it is cloned and switched off again below. This
        // way the clone starts active and the template itself stays hidden.
        NGUITools.SetActive(searchFriendlistPrefab, true);
        GameObject gList = NGUITools.AddChild(searchFriendGrid.gameObject, searchFriendlistPrefab);
        uiSearchFriendsGridItems.Add(gList);
        FriendsListItem fli = gList.GetComponent<FriendsListItem>();
        if (CONTROLLER.signedBy == 0)
        {
            fli.UpdateContent(friendName, k, friendName, buttonType, id, FsignedBy, searchbuddyXP[k]);
            fli.UpdateNWID(nwid);
        }
        else
        {
            fli.UpdateContent(friendName, k, friendName, buttonType, id, FsignedBy, searchbuddyXP[k]);
            fli.UpdateNWID(nwid);
        }

        // buttonType 0 shows "CHALLENGE" and any other value shows "INVITE". SearchByName always
        // passes 1.
        if (buttonType == 0)
        {
            fli.UpdateGameStatus("CHALLENGE");
        }
        else
        {
            fli.UpdateGameStatus("INVITE");
        }
        // Only urls longer than 5 characters are downloaded. The row is located by Count - 1,
        // which is the position of the row just added.
        if (url != null && url.Length > 5)
        {
            StartCoroutine(LoadSearchPlayerImage(url, uiSearchFriendsGridItems.Count - 1));
        }
        NGUITools.SetActive(searchFriendlistPrefab, false);
        // repositionNow makes NGUI lay the grid out again, and ResetPosition scrolls the view back
        // to its start.
        searchFriendGrid.repositionNow = true;
        searchFriendScrollviewComponent.ResetPosition();
    }

    /// <summary>
    /// Hides the unique-id field, destroys the current search rows, and starts the SFBU request
    /// with the typed id.
    /// </summary>
    public void searchUniqueID()
    {
        Debug.Log("friendname1..." + userInputUniqueID.text);
        showUniqueField.SetActive(false);
        if (uiSearchFriendsGridItems != null)
        {
            foreach (GameObject o in uiSearchFriendsGridItems)
            {
                NGUITools.Destroy(o);
            }
        }
        StartCoroutine(searchByUniqueID());
    }

    /// <summary>
    /// Shows the unique-id input and hides the friends view while the user types.
    /// </summary>
    public void showUniqueSearchField()
    {
        showUniqueField.SetActive(true);
        listView.SetActive(false);
    }

    /// <summary>
    /// Posts action SFBU, with the typed text in the "gpid" field and the same platform codes as
    /// the name search. Transport errors are dropped silently. A status other than 1 shows
    /// noResultFound.
    /// </summary>
    public IEnumerator searchByUniqueID()
    {
        WWWForm form = new WWWForm();
        form.AddField("action", "SFBU");
        form.AddField("userid", CONTROLLER.solviraUserID);
        form.AddField("gpid", userInputUniqueID.text);
       
        if (CONTROLLER.signedBy == 0)
        {
            form.AddField("platform", "gp");
        }
        else if (CONTROLLER.signedBy == 1)
        {
            form.AddField("platform", "fb");
        }
        else if (CONTROLLER.signedBy == 2)
        {
            form.AddField("platform", "cl");
        }
        WWW download = new WWW("https://game-server.example/minicarrom2/unity/unity.php", form);
        yield return download;
        Debug.Log("Form==searchbuddybyuID==" + download.text);
        if (!string.IsNullOrEmpty(download.error))
        {
        }
        else
        {
            var info = JSONNode.Parse(download.text);
            int status = info["SFBU"]["status"].AsInt;
            if (status == 1)
            {
                buddyCount = info["SFBU"]["details"].Count;
                buddyIds = new string[buddyCount];
                buddyName = new string[buddyCount];
                buddyUrl = new string[buddyCount];
                buddySignedBy = new string[buddyCount];
                buddyXP = new string[buddyCount];
                buddyNwid = new string[buddyCount];

                for (int i = 0; i < buddyCount; i++)
                {
                    // The buddy arrays are filled in full for index i before SearchFriendListUID
                    // reads buddyXP[i].
                    buddyIds[i] = (string)info["SFBU"]["details"][i]["id"];
                    buddyNwid[i] = (string)info["SFBU"]["details"][i]["nwid"];
                    buddyName[i] = (string)info["SFBU"]["details"][i]["name"];
                    buddyUrl[i] = (string)info["SFBU"]["details"][i]["image"];
                    buddySignedBy[i] = (string)info["SFBU"]["details"][i]["platform"];
                    buddyXP[i] = (string)info["SFBU"]["details"][i]["xp"];
                    instance.SearchFriendListUID(buddyNwid[i], i, 1, buddyName[i], buddyIds[i], buddyUrl[i], buddySignedBy[i]);
                }
            }
            else
            {
                noResultFound.SetActive(true);
            }
        }
    }

    /// <summary>
    /// This works like SearchFriendList but reads the buddy arrays. When signedBy is 0 it uses the
    /// UpdateContent overload without XP and sets no NWID. It also leaves loadingAddFriend as it
    /// is.
    /// </summary>
    public void SearchFriendListUID(string nwid, int k, int buttonType, string friendName, string id, string url, string FsignedBy)
    {
        Debug.Log("invitefriendsIN1...");
        loadingPopup.SetActive(false);
        if (selectedIndex == 0)
        {
            listViewInvites.SetActive(true);
        }
        NGUITools.SetActive(searchFriendlistPrefab, true);
        GameObject gList = NGUITools.AddChild(searchFriendGrid.gameObject, searchFriendlistPrefab);
        uiSearchFriendsGridItems.Add(gList);
        FriendsListItem fli = gList.GetComponent<FriendsListItem>();
        if (CONTROLLER.signedBy == 0)
        {
            fli.UpdateContent(friendName, k, friendName, buttonType, id, FsignedBy);
        }
        else
        {
            fli.UpdateContent(friendName, k, friendName, buttonType, id, FsignedBy, buddyXP[k]);
            fli.UpdateNWID(nwid);
        }

        if (buttonType == 0)
        {
            fli.UpdateGameStatus("CHALLENGE");
        }
        else
        {
            fli.UpdateGameStatus("INVITE");
        }
        if (url != null && url.Length > 5)
        {
            StartCoroutine(LoadSearchPlayerImage(url, uiSearchFriendsGridItems.Count - 1));
        }
        NGUITools.SetActive(searchFriendlistPrefab, false);
        searchFriendGrid.repositionNow = true;
        searchFriendScrollviewComponent.ResetPosition();
    }

    /// <summary>
    /// Opens the invite panel. The first time, or whenever the invite list is empty, it shows a
    /// loading popup and asks the Graph API for up to 50 invitable friends with 128x128 pictures.
    /// The fbManager callback fills the grid. Later openings reuse the rows and only show the
    /// invite-all button again.
    /// </summary>
    public void showInviteFriendspanel1()
    {
        invitePanelactive = true;
        Debug.Log("showprofilein......");
        inviteFriendspanel.SetActive(true);
        inviteAllFriendsButton.SetActive(false);
        if (uiIniteFriendsGridItems == null || uiIniteFriendsGridItems.Count == 0)
        {
            loadingPopupInvite.SetActive(true);
            FB.API("/me/invitable_friends?limit=50&fields=id,name,picture.width(128).height(128)", HttpMethod.GET, MainMenuUI.instance.fbManager.getinviteFriendsPanelListCallback1);
        }            
        else
            inviteAllFriendsButton.SetActive(true);
    }

    /// <summary>
    /// signedBy 0 and 2 both open the share-text flow instead of the Graph request. Every other
    /// value sends the invitable-friends request with the callback that does not have the 1 suffix.
    /// </summary>
    public void showInviteFriendspanel()
    {
        if (CONTROLLER.signedBy == 0)
        {
            MainMenuUI.instance.share_Invite.shareText();
        }
        else if (CONTROLLER.signedBy == 2)
        {
            MainMenuUI.instance.share_Invite.shareText();
        }
        else
        {
            FB.API("/me/invitable_friends?limit=50&fields=id,name,picture.width(128).height(128)", HttpMethod.GET, MainMenuUI.instance.fbManager.getinviteFriendsPanelListCallback);
        }
        Debug.Log("showInviteFriendspanel==ll");
    }

    public void hideInviteFriendspanel()
    {
        invitePanelactive = false;
        Debug.Log("showprofileout......");
        inviteFriendspanel.SetActive(false);
    }

    /// <summary>
    /// Hides all four list views before starting the login, so no stale list shows while the login
    /// completes.
    /// </summary>
    public void connectToFBFromCustomLogin()
    {
        StopCoroutine(getTheRegisteredRandomFriendsList());
        randomListView.SetActive(false);
        listView.SetActive(false);
        recentlyPlayedListView.SetActive(false);
        noRecentlyPlayedPlayers.SetActive(false);
        Debug.Log("CallFB Login");
        MainMenuUI.instance.fbManager.CallFBLoginForFriendsList();
    }

    /// <summary>
    /// Leaves the friends panel and tries to enter the challenge-a-friend mode selection.
    /// </summary>
    public void BackBtn()
    {
        // Each of the five toggles gets group 0 before value is set to false, so each is cleared
        // on its own rather than as a group member. Group 1 is given back only on the success path
        // below.
        MainMenuUI.instance.CAFBW.group = 0;
        MainMenuUI.instance.CAFBW.value = false;
        MainMenuUI.instance.CAFFS.group = 0;
        MainMenuUI.instance.CAFFS.value = false;
        MainMenuUI.instance.CAFTS.group = 0;
        MainMenuUI.instance.CAFTS.value = false;
        MainMenuUI.instance.CAFTN.group = 0;
        MainMenuUI.instance.CAFTN.value = false;
        MainMenuUI.instance.CAFBZ.group = 0;
        MainMenuUI.instance.CAFBZ.value = false;

        if (MainMenuUI.instance.mpScript != null)
        {
            MainMenuUI.instance.mpScript.BettingAssets.SetActive(false);
            MainMenuUI.instance.mpScript.BettingOkBtn.gameObject.SetActive(false);
        }

        if (MainMenuUI.instance.checkTheInternet())
        {
            MainMenuUI.instance.MainGameController.TrickShotScript.UserPoints = 0;
            MainMenuUI.instance.MainGameController.TrickShotScript.AiPoints = 0;

            // A forced update takes priority. Sign-in is checked next, and then the coin balance.
            if (!CONTROLLER.isGameForcedUpdate)
            {
                if (GoogleRealTime.isSigned)
                {
                    // int.Parse throws if coinsValue is not a whole number. At least 100 coins are
                    // needed: "99" opens the store popup, and "100" moves on to the challenge mode
                    // selection.
                    if (int.Parse(CONTROLLER.coinsValue) >= 100)
                    {
                        CONTROLLER.isCAF = true;
                        MainMenuUI.instance.obj_LandingPage.SetActive(false);
                        MainMenuUI.instance.BackFromChallengeMode();
                        CONTROLLER.CurrentPage = MainMenuUI.instance.obj_ChalengeFriendModeSelection;
                        CONTROLLER.PreviousPage = MainMenuUI.instance.obj_LandingPage;
                        MainMenuUI.instance.CAFBW.group = 01;
                        MainMenuUI.instance.CAFFS.group = 01;
                        MainMenuUI.instance.CAFTS.group = 01;
                        MainMenuUI.instance.CAFTN.group = 01;
                        MainMenuUI.instance.CAFBZ.group = 01;
                    }
                    else
                    {
                        MainMenuUI.instance.StorePopup.SetActive(true);
                    }
                }
                else
                {
                    MainMenuUI.instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                }
            }
            else
            {
                MainMenuUI.instance.obj_PopUp.ShowThePopup(CONTROLLER.isForcedUpdateString, 0);
            }
        }
        else
        {
            MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
        }
        // Analytics events are sent only when online. The panel below is hidden in every case,
        // including after an error popup.
        if (MainMenuUI.instance.checkTheInternet())
        {
            Analytics.gua.sendEventHit("Click", "ChallengeAFriend", null, -1);
            AnalyticsController.Instance.LogEvent("ChallengeAFriend-", "Click");
        }
        MainMenuUI.instance.friendsListUi.SetActive(false);
    }

    /// <summary>
    /// Each message has the form "PREFIX$a,b,c". Only "IDS" starts the server lookup, for example
    /// "IDS$11,22" gives ids ["11","22"] and sends "11,22" as pids. name must be filled before that
    /// lookup's reply is processed, because FindRegisteredFriendsList reads name at the index
    /// CheckIndex finds.
    /// </summary>
    public void receiveTheFriendList(string data)
    {
        fbConnectBtn.SetActive(false);
        Debug.Log("receiveTheFriendList===" + data);
        if (data.StartsWith("IDS"))
        {
            string[] friendlist = data.Split('$');
            ids = friendlist[1].Split(',');
            string strngIds = friendlist[1];
            friendListData = strngIds;
            StartCoroutine(FindRegisteredFriendsList());

        }
        else if (data.StartsWith("NAMES"))
        {
            string[] friendlist = data.Split('$');
            name = friendlist[1].Split(',');
        }
        else if (data.StartsWith("URLS") && data.Contains("$"))
        {
            // Requiring "$" means the split yields at least two parts, so friendlist[1] exists.
            string[] friendlist = data.Split('$');
            if (friendlist.Length > 0)
            {
                url = friendlist[1].Split(',');
            }
        }
    }


    /// <summary>
    /// The 4x4 texture is only a placeholder. LoadImageIntoTexture resizes it to the downloaded
    /// image. On error the row keeps its current picture.
    /// </summary>
    public IEnumerator LoadPlayerImage(string url, int index)
    {
        Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        WWW www = new WWW(url);

        yield return www;

        if (www.isDone)
        {
            if (www.error == null || www.error == string.Empty)
            {
                www.LoadImageIntoTexture(ProfilePic2D);
                FriendsListItem fli = uiGridItems[index].GetComponent<FriendsListItem>();
                fli.UpdatePic(ProfilePic2D);



            }
        }
    }

    /// <summary>
    /// Used for the contentPrefab3 rows that addInvitableInToFriendsList adds. Those rows live in
    /// uiGridItems beside the buddy rows, so index is their position in that shared list.
    /// </summary>
    public IEnumerator LoadInvitablePlayerImage(string url, int index)
    {
        Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        WWW www = new WWW(url);

        yield return www;

        if (www.isDone)
        {
            if (www.error == null || www.error == string.Empty)
            {
                www.LoadImageIntoTexture(ProfilePic2D);
                FriendsListItem fli = uiGridItems[index].GetComponent<FriendsListItem>();
                fli.UpdatePic(ProfilePic2D);
            }
        }
    }

    /// <summary>
    /// Fills pictures in the invite panel, indexing into uiIniteFriendsGridItems.
    /// </summary>
    public IEnumerator LoadinvitePlayerImage(string url, int index)
    {
        Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        WWW www = new WWW(url);

        yield return www;

        if (www.isDone)
        {
            if (www.error == null || www.error == string.Empty)
            {
                www.LoadImageIntoTexture(ProfilePic2D);
                FriendsListItem fli = uiIniteFriendsGridItems[index].GetComponent<FriendsListItem>();
                fli.UpdatePic(ProfilePic2D);
            }
        }
    }

    /// <summary>
    /// Fills pictures in the search invite panel, indexing into inviteSearchGridItems.
    /// </summary>
    public IEnumerator LoadSearchInvitePlayerImage(string url, int index)
    {
        Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        WWW www = new WWW(url);

        yield return www;

        if (www.isDone)
        {
            if (www.error == null || www.error == string.Empty)
            {
                www.LoadImageIntoTexture(ProfilePic2D);
                FriendsListItem fli = inviteSearchGridItems[index].GetComponent<FriendsListItem>();
                fli.UpdatePic(ProfilePic2D);
            }
        }
    }

    /// <summary>
    /// Fills pictures in search results, indexing into uiSearchFriendsGridItems.
    /// </summary>
    public IEnumerator LoadSearchPlayerImage(string url, int index)
    {
        Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        WWW www = new WWW(url);

        yield return www;

        if (www.isDone)
        {
            if (www.error == null || www.error == string.Empty)
            {
                www.LoadImageIntoTexture(ProfilePic2D);
                FriendsListItem fli = uiSearchFriendsGridItems[index].GetComponent<FriendsListItem>();
                fli.UpdatePic(ProfilePic2D);
            }
        }
    }





    /// <summary>
    /// Sends the device friend ids as "pids" with the addfbbuddy action. The platform is "gp" when
    /// signedBy is 0 and "fb" for every other value.
    /// </summary>
    public IEnumerator FindRegisteredFriendsList()
    {
        Debug.Log("gmailfriends..1");
        inviteButton.SetActive(true);
        WWWForm form = new WWWForm();
        form.AddField("action", "addfbbuddy");
        form.AddField("userid", CONTROLLER.solviraUserID);
        form.AddField("pids", friendListData);
        if (CONTROLLER.signedBy == 0)
        {
            form.AddField("platform", "gp");
        }
        else
        {
            form.AddField("platform", "fb");
        }
        WWW download = new WWW("https://game-server.example/minicarrom2/unity/unity.php", form);
        yield return download;
        Debug.Log("Form====" + download.text);
        // On a transport error the debounce is released and a toast is shown. The invite button
        // and loading popup are hidden only if the friends tab is still selected.
        if (!string.IsNullOrEmpty(download.error))
        {
            actiondone = true;
            Debug.Log("receivedFrien No friends to show");
            MainMenuUI.instance.objNative.Call("showTheToast", new object[1] { "Oops Server Down..." });
            if (selectedIndex == 0)
            {
                inviteButton.SetActive(false);
                loadingPopup.SetActive(false);
            }
               
        }
        else
        {
            var info = JSONNode.Parse(download.text);

            int status = info["addfbbuddy"]["status"].AsInt;

            // The first "remains" id that CheckIndex also finds in ids becomes the invite
            // candidate. For example, with ids ["11","22","33"] and remains ["44","22","33"], "44"
            // returns -1, and "22" returns 1, so first is "22" and firstName is name[1].
            if (status == 1)
            {
                Debug.Log("gmailfriends..2");
                friendCount = info["addfbbuddy"]["remains"].Count;
                Debug.Log("friendCount====" + friendCount);
                registeredUserXP = new string[friendCount];
                string first = null;
                string firstName = null;
                friendids=new string[friendCount];
                for (int i = 0; i < friendCount; i++)
                {

                    string nwid = (string)info["addfbbuddy"]["remains"][i];
                    friendids[i] = nwid;

                    int index=(CheckIndex(nwid));
                    if(index >-1 && first==null)
                    {
                        first=ids[index];
                        firstName=name[index];
                    }
                }
                // The buddy list load starts whether or not a candidate was found. The statics are
                // then cleared so that no value from an earlier reply survives.
                StartCoroutine(MainMenuUI.instance.fbManager.buddyList());
                firstInvitableId = null;
                firstInvitableName = null;
                // When signedBy is 0, the invite button is hidden if no remains id matched. Other
                // platforms hide the connect button and loading popup, and on tabs other than
                // friends they also hide the invite button and the empty-list message.
                if (CONTROLLER.signedBy == 0)
                {
                    if (firstInvitableId == null || firstInvitableName == null)
                    {
                        firstInvitableId = first;
                        firstInvitableName = firstName;
                        if (firstInvitableId == null || firstInvitableName == null)
                        {
                            inviteButton.SetActive(false);
                        }
                    }
                }
                else
                {
                    if (CONTROLLER.signedBy == 0)
                    {
                        inviteButton.SetActive(false);
                    }
                    
                    fbConnectBtn.SetActive(false);
                    loadingPopup.SetActive(false);
                    if (selectedIndex == 0)
                    {

                    }
                    else
                    {
                        inviteButton.SetActive(false);
                        nofriendstoShow.SetActive(false);
                    }
                }

            }
            else
            {
                Debug.Log("gmailfriends..3");
                StartCoroutine(MainMenuUI.instance.fbManager.buddyList());
                actiondone = true;
            }
        }
    }

    /// <summary>
    /// Linear search returning the first exact match in ids, or -1 when there is none. ids must
    /// already have been set by an "IDS" message.
    /// </summary>
    public int CheckIndex(string givenId)
    {
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i].Equals(givenId))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Adds one buddy row to myGrid from the values passed in. Unlike the random-list rows, it
    /// reads nothing from this class's arrays.
    /// </summary>
    public void addBuddyInToFriendsList(string nwid, int k, int buttonType, string friendName, string id, string url, int playerProfileButtonType, string XP, string lastSeen, string uniqueID, string userWon, string oppResult, int matchState, string matchesPlayed, string matchesWon, string FsignedBy)
    {
        loadingPopup.SetActive(false);
        if (selectedIndex == 0)
        {
            listView.SetActive(true);
        }
        NGUITools.SetActive(contentPrefab2, true);
        GameObject gList = NGUITools.AddChild(myGrid.gameObject, contentPrefab2);
        uiGridItems.Add(gList);
        Debug.Log(uiGridItems.Count);
        FriendsListItem fli = gList.GetComponent<FriendsListItem>();
        if (CONTROLLER.signedBy == 0)
        {
            fli.UpdateContent(friendName, k, friendName, buttonType, id, FsignedBy, XP);
            fli.UpdateplayerProfileButtonType(playerProfileButtonType);
            fli.UpdateNWID(nwid);
            fli.Updatelastseen(lastSeen);
            fli.uniqueID(uniqueID, matchesWon, matchesPlayed);
            fli.matcheStatistics(userWon, oppResult);
        }
        else
        {
            fli.UpdateContent(friendName, k, friendName, buttonType, id, FsignedBy, XP);
            fli.UpdateplayerProfileButtonType(playerProfileButtonType);
            fli.UpdateNWID(nwid);
            fli.Updatelastseen(lastSeen);
            fli.uniqueID(uniqueID, matchesWon, matchesPlayed);
            fli.matcheStatistics(userWon, oppResult);
        }

        // The row button shows "CHALLENGE" for 0 and "INVITE" for anything else. The profile
        // button shows "CHALLENGE" for both 1 and 2 and "ADD AS FRIEND" for 0, and any other value
        // leaves it unset.
        if (buttonType == 0)
        {
            fli.UpdateGameStatus("CHALLENGE");
        }
        else
        {
            fli.UpdateGameStatus("INVITE");
        }

        if (playerProfileButtonType == 2)
        {
            fli.PlayerProfileButtonStatus("CHALLENGE");
        }
        else if (playerProfileButtonType == 1)
        {
            fli.PlayerProfileButtonStatus("CHALLENGE");
        }
        else if (playerProfileButtonType == 0)
        {
            fli.PlayerProfileButtonStatus("ADD AS FRIEND");
        }

        // matchState 0 means leading, 1 means no matches, and 2 means trailing. Any other value
        // shows "STALEMATE".
        if (matchState == 0)
        {
            fli.matchstate("YOU ARE LEADING!");
        }
        else if (matchState == 1)
        {
            fli.matchstate("NO MATCHES PLAYED YET");
        }
        else if (matchState == 2)
        {
            fli.matchstate("YOU ARE TRAILING BEHIND");
        }
        else
        {
            fli.matchstate("STALEMATE");
        }
        if (url != null && k < url.Length)
        {
            // Starting a download turns on loadingSprite for every row in the list, not only the
            // new one. It also sets loadingSpriteFriends so that Update begins spinning them.
            StartCoroutine(LoadPlayerImage(url, uiGridItems.Count - 1));
            if (uiGridItems.Count>0) {
                for (int i = 0; i < uiGridItems.Count; i++) {
                    Debug.Log ("uiIniteFriendsGridItems...");
                    {
                        Debug.Log("uiIniteFriendsGridItems1...");
                        FriendsListItem fli1 = uiGridItems[i].GetComponent<FriendsListItem>();
                        fli1.loadingSprite.SetActive (true);
                    }
                }
            loadingSpriteFriends=true;
            }
        }
        NGUITools.SetActive(contentPrefab2, false);
        myGrid.repositionNow = true;
        scrollviewComponent.ResetPosition();
    }

    /// <summary>
    /// Adds an invitable (not yet registered) friend row to the same myGrid and uiGridItems as the
    /// buddy rows. The platform string is fixed to "gp" or "fb" by signedBy, and non-"gp" rows also
    /// receive the url through the two-argument UpdateContent.
    /// </summary>
    public void addInvitableInToFriendsList(int k, int buttonType, string friendName, string id, string url)
    {
        loadingPopup.SetActive(false);
        if (selectedIndex == 0)
        {
            listView.SetActive(true);
        }
        NGUITools.SetActive(contentPrefab3, true);
        GameObject gList = NGUITools.AddChild(myGrid.gameObject, contentPrefab3);
        uiGridItems.Add(gList);
        Debug.Log(uiGridItems.Count);
        FriendsListItem fli = gList.GetComponent<FriendsListItem>();
        if (CONTROLLER.signedBy == 0)
        {
            fli.UpdateContent(friendName, k, friendName, buttonType, id, "gp");
        }
        else
        {
            fli.UpdateContent(friendName, k, friendName, buttonType, id, "fb");
            fli.UpdateContent(url, buttonType);
        }

        // buttonType 5 shows "INVITE SENT", 0 shows "CHALLENGE", and any other value shows
        // "INVITE".
        if (buttonType == 0)
        {
            fli.UpdateGameStatus("CHALLENGE");
        }
        else if (buttonType == 5)
        {
            fli.UpdateGameStatus("INVITE SENT");
        }
        else
        {
            fli.UpdateGameStatus("INVITE");
        }
        if (url != null && url.Length > 5)
        {
            StartCoroutine(LoadInvitablePlayerImage(url, uiGridItems.Count - 1));
        }
        NGUITools.SetActive(contentPrefab3, false);
        myGrid.repositionNow = true;
        scrollviewComponent.ResetPosition();
    }

    /// <summary>
    /// Copies the select-all state onto the first N toggles, where N is
    /// fbManager.invitefriendsList.Count. No ids are collected here. inviteFriendID is only
    /// emptied, and inviteAllFriends reads the toggles when the invite is sent.
    /// </summary>
    public void onClickSelectAll()
    {
        Debug.Log("toggleOnSelectAll==="+toggleOnSelectAll.value);
        inviteFriendID.Clear();
        for (int i = 0; i < MainMenuUI.instance.fbManager.invitefriendsList.Count; i++)
        {
            invitableFriendsToggle[i].value = toggleOnSelectAll.value;
        }
    }

    /// <summary>
    /// Builds an active-player row from its arguments alone, without the random arrays. k is fixed
    /// at 0, the platform at "gp", and matches played at "0", and uniqueID is used as both the id
    /// and the NWID.
    /// </summary>
    public void addInToRandomFriendsListTemp(string name, int buttonType, int playerProfileButtonType, string lastSeen, string uniqueID, string gamesWon, string xp, string url)
    {
        forClearRandomFriendList = true;
        loadingPopup.SetActive(false);
        listView.SetActive(false);
        if (selectedIndex == 1)
        {
            randomListView.SetActive(true);
        }
        NGUITools.SetActive(randomContentPrefab, true);
        GameObject gList = NGUITools.AddChild(randomMyGrid.gameObject, randomContentPrefab);
        randomUiGridItems.Add(gList);
        string fname = name;
        Debug.Log(randomUiGridItems.Count);
        FriendsListItem fli = gList.GetComponent<FriendsListItem>();

        fli.UpdateContent(fname, 0, fname, buttonType, uniqueID, "gp", xp);
        fli.UpdateNWID(uniqueID);
        fli.UpdateplayerProfileButtonType(playerProfileButtonType);
        fli.Updatelastseen(lastSeen);
        fli.uniqueID(uniqueID, gamesWon, "0");

        if (buttonType == 0)
        {
            fli.UpdateGameStatus("JOIN");
        }
        else
        {
            fli.UpdateGameStatus("INVITE");
        }

        // Random rows use different profile labels from friend rows: 2 shows "FACEBOOKFRIEND", 1
        // shows "UNFRIEND" and 0 shows "ADD AS FRIEND".
        if (playerProfileButtonType == 2)
        {
            fli.PlayerProfileButtonStatus("FACEBOOKFRIEND");
        }
        else if (playerProfileButtonType == 1)
        {
            fli.PlayerProfileButtonStatus("UNFRIEND");
        }
        else if (playerProfileButtonType == 0)
        {
            fli.PlayerProfileButtonStatus("ADD AS FRIEND");
        }

        if (url != null && url.Length > 1 && url != null)
        {
            // The value "notfound" and the empty string are skipped. Only urls longer than 10
            // characters that start with "http" are downloaded.
            if (url.Equals("notfound") || url.Equals(string.Empty))
            {
            }
            else if (url.Length > 10 && url.StartsWith("http"))
            {
                StartCoroutine(LoadRandomPlayerImage(url, randomUiGridItems.Count - 1));
                if (randomUiGridItems.Count > 0)
                {
                    for (int i = 0; i < randomUiGridItems.Count; i++)
                    {
                        Debug.Log("uiIniteFriendsGridItems...");
                        {
                            Debug.Log("uiIniteFriendsGridItems1...");
                            FriendsListItem fli1 = randomUiGridItems[i].GetComponent<FriendsListItem>();
                            fli1.loadingSprite.SetActive(true);
                        }
                    }
                    loadingSpriteRandom=true;
                }
            }
        }
        NGUITools.SetActive(randomContentPrefab, false);
        randomMyGrid.repositionNow = true;
        randomScrollviewComponent.ResetPosition();
    }

    /// <summary>
    /// Adds one row to the invite column given by grid. The row prefab's second child (GetChild(1))
    /// must carry the UIToggle used as its checkbox. That toggle is stored at index k, and
    /// inviteAllFriends pairs toggle i with row i, so k must equal the new row's position in
    /// uiIniteFriendsGridItems.
    /// </summary>
    public void inviteAllFriendsAtOnce(UIGrid grid, int k, int buttonType, string friendName, string id, string url)
    {
        status.text = string.Empty;
        Debug.Log("invitefriendsIN1...");
        loadingPopup.SetActive(false);
        inviteAllFriendsButton.SetActive(true);
        if (selectedIndex == 0)
        {
            listViewInvites.SetActive(true);
        }
        GameObject inviteContent;
        // Any grid other than inviteGrid1 gets the second column's prefab.
        if (grid==inviteGrid1)
            inviteContent = inviteContentPrefabColumn1;
        else
            inviteContent = inviteContentPrefabColumn2;
        NGUITools.SetActive(inviteContent, true);
        GameObject gList = NGUITools.AddChild(grid.gameObject, inviteContent);
        uiIniteFriendsGridItems.Add(gList);
        GameObject checkbox = gList.transform.GetChild(1).gameObject;
        checkboxToggle = checkbox.GetComponent<UIToggle> ();
        invitableFriendsToggle [k] = checkboxToggle;
        FriendsListItem fli = gList.GetComponent<FriendsListItem>();
        if (CONTROLLER.signedBy == 0)
        {
            fli.UpdateContent(friendName, k, friendName, buttonType, id, "gp");
        }
        else
        {
            fli.UpdateContent(friendName, k, friendName, buttonType, id, "fb");
            fli.UpdateContent(url, buttonType);
        }

        if (buttonType == 0)
        {
            fli.UpdateGameStatus("CHALLENGE");
        }
        else
        {
            fli.UpdateGameStatus("INVITE");
        }
        if (url != null && url.Length > 5)
        {
            StartCoroutine(LoadinvitePlayerImage(url, uiIniteFriendsGridItems.Count - 1));
        }
        NGUITools.SetActive(inviteContent, false);
        grid.repositionNow = true;
        inviteScrollviewComponent.ResetPosition();

    }

    /// <summary>
    /// The search-results counterpart of inviteAllFriendsAtOnce. It writes to inviteSearchGridItems
    /// and searckInvitableFriendsToggle, and it resets the same inviteScrollviewComponent.
    /// </summary>
    public void searchInviteAllFriends(UIGrid grid, int k, int buttonType, string friendName, string id, string url)
    {
        status.text = string.Empty;
        Debug.Log("invitefriendsIN1...");
        loadingPopup.SetActive(false);
        if (selectedIndex == 0)
        {
            listViewInvites.SetActive(true);
        }
        GameObject inviteContent;
        if (grid==searchInviteGrid1)
            inviteContent = searchInviteContentPrefabColumn1;
        else
            inviteContent = searchInviteContentPrefabColumn2;
        NGUITools.SetActive(inviteContent, true);
        GameObject gList = NGUITools.AddChild(grid.gameObject, inviteContent);
        inviteSearchGridItems.Add(gList);
        GameObject checkbox = gList.transform.GetChild(1).gameObject;
        searchCheckboxToggle = checkbox.GetComponent<UIToggle> ();
        searckInvitableFriendsToggle [k] = searchCheckboxToggle;
        FriendsListItem fli = gList.GetComponent<FriendsListItem>();
        if (CONTROLLER.signedBy == 0)
        {
            fli.UpdateContent(friendName, k, friendName, buttonType, id, "gp");
        }
        else
        {
            fli.UpdateContent(friendName, k, friendName, buttonType, id, "fb");
            fli.UpdateContent(url, buttonType);
        }

        if (buttonType == 0)
        {
            fli.UpdateGameStatus("CHALLENGE");
        }
        else
        {
            fli.UpdateGameStatus("INVITE");
        }
        if (url != null && url.Length > 5)
        {
            StartCoroutine(LoadSearchInvitePlayerImage(url, inviteSearchGridItems.Count - 1));
        }
        NGUITools.SetActive(inviteContent, false);
        grid.repositionNow = true;
        inviteScrollviewComponent.ResetPosition();

    }

    /// <summary>
    /// Collects the ids of checked rows from the invite list and from the search results, then
    /// sends one request. Toggle i is paired with row i, so both collections must have been filled
    /// in row order. inviteFriendID is emptied first, so only the rows checked now are sent.
    /// </summary>
    public void inviteAllFriends()
    {
        inviteFriendID.Clear();
        if (uiIniteFriendsGridItems.Count > 0)
        {
            for (int i = 0; i < uiIniteFriendsGridItems.Count; i++)
            {
                Debug.Log("uiIniteFriendsGridItems...");
                // Reading toggle i for row i depends on inviteAllFriendsAtOnce having been given k
                // values equal to each row's position.
                if (invitableFriendsToggle [i].value)
                {
                    Debug.Log("uiIniteFriendsGridItems1...");
                    FriendsListItem fli = uiIniteFriendsGridItems[i].GetComponent<FriendsListItem>();
                    inviteFriendID.Add(fli.getId());
                }
            }
        }
        if (inviteSearchGridItems.Count > 0)
        {
            for (int i = 0; i < inviteSearchGridItems.Count; i++)
            {
                Debug.Log ("inviteSearchGridItems..." + inviteSearchGridItems.Count + i);
                Debug.Log ("inviteSearchGridItems1..." + (searckInvitableFriendsToggle [i].value));
                // The search rows are added after the main invite rows, so an id checked in both
                // panels is added twice.
                if (searckInvitableFriendsToggle [i].value)
                {
                    Debug.Log("inviteSearchGridItems1...");
                    FriendsListItem fli = inviteSearchGridItems[i].GetComponent<FriendsListItem>();
                    inviteFriendID.Add(fli.getId());
                    Debug.Log("inviteSearchGridItems2..." + fli.getId());

                }
            }
        }
        Debug.Log("inviteSearchGridItems3..." + inviteFriendID);

        inviteFriendsGamethroughFB();
    }

    public void showAllInviteFriends()
    {

    }

    /// <summary>
    /// When inviteFriendID exists, recipient is replaced with a new copy of it, otherwise recipient
    /// keeps its previous value. The message and title differ only by the trailing "!" between the
    /// two branches.
    /// </summary>
    public void inviteFriendsGamethroughFB()
    {
        string title;
        string msg;
        if (inviteFriendID!= null)
        {
            title = "Challenge me at Real Carrom";
            msg = "Im waiting";
            recipient = new List<string>();
            recipient.AddRange(inviteFriendID);
        }
        else
        {
            title = "Challenge me at Real Carrom!";
            msg = "Im waiting!";
        }
        FB.AppRequest(msg, recipient, null, null, null, null, title, AppRequestCallback);
    }

    /// <summary>
    /// Handles the app-request result. Only a non-empty RawResult with no error and no cancel shows
    /// the success toast and posts the referral. The local string status hides the status UILabel
    /// field, so nothing in this method changes that label.
    /// </summary>
    void AppRequestCallback(IAppRequestResult result)
    {
        Debug.Log("==============inviteTheAppCallback response================");
        string status = string.Empty;

        if (result == null)
        {
            status = "Null Response\n";
            Debug.Log(string.Empty + status);
            return;
        }

        status = null;



        if (!String.IsNullOrEmpty(result.Error))
        {
            status = "Error Response:\n" + result.Error;
            Debug.Log(string.Empty + status);
        }
        else if (result.Cancelled)
        {

            status = "Cancelled Response:\n" + result.RawResult;
            Debug.Log(string.Empty + status);
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
            status = "Success Response:\n" + result.RawResult;
            Debug.Log("invitemultiplefriendsatonce..." + status);
            MainMenuUI.instance.objNative.Call("showTheToast", new object[1] { "Your invite successfully sent!" });
            string data = result.RawResult;
            StartCoroutine(referFriend(data));
        }
        else
        {
            status = "Empty Response\n";
            Debug.Log(string.Empty + status);
        }
    }

    /// <summary>
    /// Sends the raw app-request response JSON as "to" and the user id as "from" with the
    /// referfriend action. The reply is only logged, and transport errors are ignored.
    /// </summary>
    public IEnumerator referFriend(string recepientJson)
    {
        WWWForm form = new WWWForm();
        form.AddField("action", "referfriend");
        form.AddField("to", recepientJson);
        form.AddField("from", CONTROLLER.solviraUserID);
        WWW download = new WWW("https://game-server.example/minicarrom2/unity/unity.php", form);
        yield return download;
        Debug.Log("Form==referfriend==" + download.text);
        if (!string.IsNullOrEmpty(download.error))
        {
        }
        else
        {
            var info = JSONNode.Parse(download.text);
            int status = info["referfriend"]["status"].AsInt;
            if (status == 1)
            {
                Debug.Log("500 coins added to the invite sender");
            }
        }
    }

    /// <summary>
    /// Destroys and empties the friends, invite, random and recent row lists. The search result
    /// lists and the search invite list are left as they are.
    /// </summary>
    public void clearScroll()
    {
        if (uiGridItems != null)
        {
            foreach (GameObject o in uiGridItems)
            {
                NGUITools.Destroy(o);
            }
            uiGridItems.Clear();
        }
        if (uiIniteFriendsGridItems != null)
        {
            foreach (GameObject o in uiIniteFriendsGridItems)
            {
                NGUITools.Destroy(o);
            }
            uiIniteFriendsGridItems.Clear();
        }
        if (randomUiGridItems != null)
        {
            foreach (GameObject o in randomUiGridItems)
            {
                NGUITools.Destroy(o);
            }
            randomUiGridItems.Clear();
        }
        if (recentlyUiGridItems != null)
        {
            foreach (GameObject o in recentlyUiGridItems)
            {
                NGUITools.Destroy(o);
            }
            recentlyUiGridItems.Clear();
        }
    }

    /// <summary>
    /// Only prepares the active-players tab: it selects tab 1, hides every view, shows the loading
    /// popup with its label, and destroys the old random rows. It makes no request itself, so
    /// getTheRegisteredRandomFriendsList has to be started for rows to appear.
    /// </summary>
    public void getTheRegisteredRandomFriendsListt()
    {
        selectedIndex = 1;
        StopCoroutine(FindRegisteredFriendsList());
        nofriendstoShow.SetActive(false);
        listView.SetActive(false);
        randomListView.SetActive(false);
        recentlyPlayedListView.SetActive(false);

        noRecentlyPlayedPlayers.SetActive(false);
        fbConnectBtn.SetActive(false);
        loadingPopup.SetActive(true);
        search.SetActive(false);
        loadingPopupLabel.text = "Loading Active Players List...";
        if (selectedIndex == 1)
        {
            if (randomUiGridItems != null)
            {
                foreach (GameObject o in randomUiGridItems)
                {
                    NGUITools.Destroy(o);
                }
                randomUiGridItems.Clear();
                loadingPopup.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Loads active players with the RFRP action using userid, region and platform. It also
    /// switches the search field to active-player mode.
    /// </summary>
    public IEnumerator getTheRegisteredRandomFriendsList()
    {

        // PlayerPrefs.GetInt returns 0 for a missing key, so the tutorial shows until
        // closeTheAddFriendTutorialandShowprofile stores 1.
        addfriendClose = PlayerPrefs.GetInt("addfriendClose");
        Debug.Log("addfriendclosealex.r.." + addfriendClose);
        if (addfriendClose == 1)
        {
            AddFriendTutorial.SetActive(false);
        }
        else
        {
            AddFriendTutorial.SetActive(true);
        }
        // Releases the friends-tab debounce, so switching to this tab lets the friends list be
        // reloaded right away.
        actiondone = true;
        searchRandom = true;
        searchLabel.text = "FIND ACTIVE PLAYERS...";
        searchFriend = false;

        fbConnectBtn.SetActive(false);

        WWWForm form = new WWWForm();
        form.AddField("action", "RFRP");
        form.AddField("userid", CONTROLLER.solviraUserID);
        form.AddField("region", MainMenuUI.instance.connectRegion);
        
         
        if (CONTROLLER.signedBy == 0)
        {
            form.AddField("platform", "gp");
        }
        else if (CONTROLLER.signedBy == 1)
        {
            form.AddField("platform", "fb");
        }
        else if (CONTROLLER.signedBy == 2)
        {
            form.AddField("platform", "cl");
        }
       WWW download = new WWW("https://game-server.example/minicarrom2/unity/unity.php", form);
       yield return download;

       Debug.Log("Form==RFRP==" + download.text);
        if (!string.IsNullOrEmpty(download.error))
        {
            loadingPopup.SetActive(false);
        }
        else
        {
            var info = JSONNode.Parse(download.text);

            int status = info["RFRP"]["status"].AsInt;

            // With status 1, all ten arrays are reallocated to the "friends" count and the old
            // rows are destroyed. Each entry is copied in and its row is added at once. Every row
            // gets buttonType 0 and profile type 0, which show "JOIN" and "ADD AS FRIEND".
            if (status == 1)
            {
                int count = info["RFRP"]["friends"].Count;
                randomIds = new string[count];
                randomName = new string[count];
                randomUrl = new string[count];
                randomSignedBy = new string[count];
                randomXP = new string[count];
                randomNwid = new string[count];
                randomLastLoggedOn = new string[count];
                randomUniqueID = new string[count];
                gamesWon = new string[count];
                gamesPlayed = new string[count];
                if (randomUiGridItems != null)
                {
                    foreach (GameObject o in randomUiGridItems)
                    {
                        NGUITools.Destroy(o);
                    }
                    randomUiGridItems.Clear();
                }
                randomUiGridItems = null;
                randomUiGridItems = new System.Collections.Generic.List<GameObject>();
                for (int i = 0; i < count; i++)
                {
                    randomIds[i] = (string)info["RFRP"]["friends"][i]["id"];
                    randomNwid[i] = (string)info["RFRP"]["friends"][i]["nwid"];
                    randomName[i] = (string)info["RFRP"]["friends"][i]["name"];
                    randomUrl[i] = (string)info["RFRP"]["friends"][i]["image"];
                    randomSignedBy[i] = (string)info["RFRP"]["friends"][i]["platform"];
                    randomXP[i] = (string)info["RFRP"]["friends"][i]["xp"];
                    randomLastLoggedOn[i] = (string)info["RFRP"]["friends"][i]["lastLoggedOn"];
                    randomUniqueID[i] = (string)info["RFRP"]["friends"][i]["unique_id"];
                    gamesWon[i] = (string)info["RFRP"]["friends"][i]["matches_won"];
                    gamesPlayed[i]=(string)info["RFRP"]["friends"][i]["matches_played"];
                    addInToRandomFriendsList(i, 0, 0, randomLastLoggedOn[i], randomUniqueID[i], gamesWon[i], gamesPlayed[i]);

                }

            }
            else
            {
            loadingPopup.SetActive (false);


            }
        }
    }

    /// <summary>
    /// The same RFRP request with an extra "sname" filter. It shares the random arrays and rows
    /// with the unfiltered load, so whichever reply is processed last decides what the list shows.
    /// </summary>
    public IEnumerator getTheRegisteredSearchFriendsList(string input)
    {
        randomListView.SetActive(false);
        loadingPopup.SetActive(true);

        fbConnectBtn.SetActive(false);
        inviteButton.SetActive(false);

        WWWForm form = new WWWForm();
        form.AddField("action", "RFRP");

        form.AddField("userid", CONTROLLER.solviraUserID);
        form.AddField("region", MainMenuUI.instance.connectRegion);
        form.AddField("sname", input);
        if (CONTROLLER.signedBy == 0)
        {
            form.AddField("platform", "gp");
        }
        else if (CONTROLLER.signedBy == 1)
        {
            form.AddField("platform", "fb");
        }
        else if (CONTROLLER.signedBy == 2)
        {
            form.AddField("platform", "cl");
        }
        WWW download = new WWW("https://game-server.example/minicarrom2/unity/unity.php", form);
        yield return download;

        Debug.Log("Form==RFRP==" + download.text);
        if (!string.IsNullOrEmpty(download.error))
        {
            MainMenuUI.instance.objNative.Call("showTheToast", new object[1] { "Oops server down..." });
            loadingPopup.SetActive(false);
        }
        else
        {
            var info = JSONNode.Parse(download.text);

            int status = info["RFRP"]["status"].AsInt;

            // A filtered search with no match shows a toast. The existing random rows are left
            // unchanged in that case.
            if (status == 1)
            {
                int count = info["RFRP"]["friends"].Count;
                randomIds = new string[count];
                randomName = new string[count];
                randomUrl = new string[count];
                randomSignedBy = new string[count];
                randomXP = new string[count];
                randomNwid = new string[count];
                randomLastLoggedOn = new string[count];
                randomUniqueID = new string[count];
                gamesWon = new string[count];
                gamesPlayed = new string[count];
                if (randomUiGridItems != null)
                {
                    foreach (GameObject o in randomUiGridItems)
                    {
                        NGUITools.Destroy(o);
                    }
                    randomUiGridItems.Clear();
                }
                randomUiGridItems = null;
                randomUiGridItems = new System.Collections.Generic.List<GameObject>();
                for (int i = 0; i < count; i++)
                {
                    randomIds[i] = (string)info["RFRP"]["friends"][i]["id"];
                    randomNwid[i] = (string)info["RFRP"]["friends"][i]["nwid"];
                    randomName[i] = (string)info["RFRP"]["friends"][i]["name"];
                    randomUrl[i] = (string)info["RFRP"]["friends"][i]["image"];
                    randomSignedBy[i] = (string)info["RFRP"]["friends"][i]["platform"];
                    randomXP[i] = (string)info["RFRP"]["friends"][i]["xp"];
                    randomLastLoggedOn[i] = (string)info["RFRP"]["friends"][i]["lastLoggedOn"];
                    randomUniqueID[i] = (string)info["RFRP"]["friends"][i]["unique_id"];
                    gamesWon[i] = (string)info["RFRP"]["friends"][i]["matches_won"];
                    gamesPlayed[i]=(string)info["RFRP"]["friends"][i]["matches_played"];
                    addInToRandomFriendsList(i, 0, 0, randomLastLoggedOn[i], randomUniqueID[i], gamesWon[i], gamesPlayed[i]);

                }

            }
            else
            {
                loadingPopup.SetActive(false);
                MainMenuUI.instance.objNative.Call("showTheToast", new object[1] { "No Result Found" });

            }
        }
    }


    /// <summary>
    /// Builds active-player row k. The name, unique id, platform, XP, NWID and last-seen time come
    /// from the random arrays at k, and the uniqueID, gamesWon and gamesPlayed arguments go to
    /// uniqueID(). Each of those arrays must have entry k filled before this is called.
    /// </summary>
    public void addInToRandomFriendsList(int k, int buttonType, int playerProfileButtonType, string lastSeen, string uniqueID, string gamesWon, string gamesPlayed)
    {
        Debug.Log ("QWERTY Insidea random friend Request call");
        forClearRandomFriendList = true;
        loadingPopup.SetActive(false);
        listView.SetActive(false);
        if (selectedIndex == 1)
        {
            randomListView.SetActive(true);
        }
        NGUITools.SetActive(randomContentPrefab, true);
        GameObject gList = NGUITools.AddChild(randomMyGrid.gameObject, randomContentPrefab);
        randomUiGridItems.Add(gList);
        string fname = randomName[k];
        FriendsListItem fli = gList.GetComponent<FriendsListItem>();
        fli.UpdateContent(fname, k, fname, buttonType, randomUniqueID[k], randomSignedBy[k], randomXP[k]);
        fli.UpdateNWID(randomNwid[k]);
        fli.UpdateplayerProfileButtonType(playerProfileButtonType);
        fli.Updatelastseen(randomLastLoggedOn[k]);
        fli.uniqueID(uniqueID, gamesWon, gamesPlayed);

        if (buttonType == 0)
        {
            fli.UpdateGameStatus("JOIN");
        }
        else
        {
            fli.UpdateGameStatus("INVITE");
        }

        if (playerProfileButtonType == 2)
        {
            fli.PlayerProfileButtonStatus("FACEBOOKFRIEND");
        }
        else if (playerProfileButtonType == 1)
        {
            fli.PlayerProfileButtonStatus("UNFRIEND");
        }
        else if (playerProfileButtonType == 0)
        {
            fli.PlayerProfileButtonStatus("ADD AS FRIEND");
        }
        // The same url filter as the temporary row: "notfound" and the empty string are skipped,
        // and only "http" urls longer than 10 characters start a download.
        if (randomUrl != null && k < randomUrl.Length && randomUrl[k] != null)
        {
            if (randomUrl[k].Equals("notfound") || randomUrl[k].Equals(string.Empty))
            {
            }
            else if (randomUrl[k].Length > 10 && randomUrl[k].StartsWith("http"))
            {
                StartCoroutine(LoadRandomPlayerImage(randomUrl[k], randomUiGridItems.Count - 1));
                if (randomUiGridItems.Count > 0)
                {
                    for (int i = 0; i < randomUiGridItems.Count; i++)
                    {
                        Debug.Log("uiIniteFriendsGridItems...");
                        {
                            FriendsListItem fli1 = randomUiGridItems[i].GetComponent<FriendsListItem>();
                            fli1.loadingSprite.SetActive(true);
                        }
                    }
                loadingSpriteRandom=true;
                }
            }
        }
        NGUITools.SetActive(randomContentPrefab, false);
        randomMyGrid.repositionNow = true;
        randomScrollviewComponent.ResetPosition();

    }

    /// <summary>
    /// The null test skips a row destroyed while the download ran. index must still be within the
    /// current randomUiGridItems.
    /// </summary>
    public IEnumerator LoadRandomPlayerImage(string url, int index)
    {
        Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        WWW www = new WWW(url);

        yield return www;

        if (www.isDone)
        {
            if (www.error == null || www.error == string.Empty)
            {
                www.LoadImageIntoTexture(ProfilePic2D);
                if (randomUiGridItems != null && randomUiGridItems[index] != null)
                {
                    FriendsListItem fli = randomUiGridItems[index].GetComponent<FriendsListItem>();
                    fli.UpdatePic(ProfilePic2D);
                }
            }
        }
    }

    /// <summary>
    /// Read only by addIntoRecentlyPlayed, which does nothing while opponentId is null.
    /// </summary>
    public static string opponentId;
    public static string opponentName;
    public static string opponentImageUrl;
    public static string opponentSignedBy;
    public static string opponentXp;
    public static string opponentNwUserId;

    /// <summary>
    /// Keeps ten PlayerPrefs slots per field, keyed like "recentlyIds[3]", with the newest entry in
    /// slot 0.
    /// </summary>
    public static void addIntoRecentlyPlayed()
    {
        if (opponentId != null)
        {
            int size = 10;


            // Shifts slots 0 to 8 into 1 to 9, dropping slot 9. The loop runs downward so that
            // each slot is copied before it is overwritten. Missing keys become "None", or "0" for
            // XP.
            for (int i = (size - 1); i > 0; i--)
            {
                PlayerPrefs.SetString("recentlyIds[" + i + "]", PlayerPrefs.GetString("recentlyIds[" + (i - 1) + "]", "None"));
                PlayerPrefs.SetString("recentlyName[" + i + "]", PlayerPrefs.GetString("recentlyName[" + (i - 1) + "]", "None"));
                PlayerPrefs.SetString("recentlyUrl[" + i + "]", PlayerPrefs.GetString("recentlyUrl[" + (i - 1) + "]", "None"));
                PlayerPrefs.SetString("recentlySignedBy[" + i + "]", PlayerPrefs.GetString("recentlySignedBy[" + (i - 1) + "]", "None"));
                PlayerPrefs.SetString("recentlyXP[" + i + "]", PlayerPrefs.GetString("recentlyXP[" + (i - 1) + "]", "0"));
            }
            PlayerPrefs.SetString("recentlyIds[0]", opponentId);
            PlayerPrefs.SetString("recentlyName[0]", opponentName);
            PlayerPrefs.SetString("recentlyUrl[0]", opponentImageUrl);
            PlayerPrefs.SetString("recentlySignedBy[0]", opponentSignedBy);
            PlayerPrefs.SetString("recentlyXP[0]", opponentXp);



            // Removes the first older copy of this opponent by shifting the later slots up and
            // setting slot 9 to "None". For example, [A,B,C] with opponent B becomes [B,A,B,C]
            // after the shift and then [B,A,C,None,...].
            for (int i = 1; i < size; i++)
            {
                if (opponentId.Equals(PlayerPrefs.GetString("recentlyIds[" + i + "]")))
                {
                    for (int j = i; j < size - 1; j++)
                    {
                        PlayerPrefs.SetString("recentlyIds[" + j + "]", PlayerPrefs.GetString("recentlyIds[" + (j + 1) + "]", "None"));
                        PlayerPrefs.SetString("recentlyName[" + j + "]", PlayerPrefs.GetString("recentlyName[" + (j + 1) + "]", "None"));
                        PlayerPrefs.SetString("recentlyUrl[" + j + "]", PlayerPrefs.GetString("recentlyUrl[" + (j + 1) + "]", "None"));
                        PlayerPrefs.SetString("recentlySignedBy[" + j + "]", PlayerPrefs.GetString("recentlySignedBy[" + (j + 1) + "]", "None"));
                        PlayerPrefs.SetString("recentlyXP[" + j + "]", PlayerPrefs.GetString("recentlyXP[" + (j + 1) + "]", "0"));
                    }
                    PlayerPrefs.SetString("recentlyIds[" + (size - 1) + "]", "None");
                    PlayerPrefs.SetString("recentlyName[" + (size - 1) + "]", "None");
                    PlayerPrefs.SetString("recentlyUrl[" + (size - 1) + "]", "None");
                    PlayerPrefs.SetString("recentlySignedBy[" + (size - 1) + "]", "None");
                    PlayerPrefs.SetString("recentlyXP[" + (size - 1) + "]", "0");
                    break;
                }

            }

        }
    }

    /// <summary>
    /// Shows the recently played tab straight from PlayerPrefs, with no network request.
    /// </summary>
    public void getTheRecentlyPlayedFriendsList()
    {
        selectedIndex = 2;
        StopCoroutine(FindRegisteredFriendsList());
        StopCoroutine(getTheRegisteredRandomFriendsList());
        nofriendstoShow.SetActive(false);
        listView.SetActive(false);
        randomListView.SetActive(false);
        recentlyPlayedListView.SetActive(false);
        fbConnectBtn.SetActive(false);
        loadingPopup.SetActive(false);
        search.SetActive(false);

        int size = 10;
        // The arrays are created once with ten slots and reused. A slot that is skipped keeps any
        // value it held from an earlier visit.
        if (recentlyIds == null)
        {
            recentlyIds = new string[size];
            recentlyName = new string[size];
            recentlyUrl = new string[size];
            recentlySignedBy = new string[size];
            recentlyXP = new string[size];
        }
        if (recentlyUiGridItems != null)
        {
            foreach (GameObject o in recentlyUiGridItems)
            {
                NGUITools.Destroy(o);
            }
            recentlyUiGridItems.Clear();
        }
        recentlyUiGridItems = null;
        recentlyUiGridItems = new System.Collections.Generic.List<GameObject>();
        int recentCount = 0;
        // A slot is shown only if its id key exists and is not "None", and k is the slot number.
        // For example, if slots 0 and 2 are filled and slot 1 holds "None", rows are made for k 0
        // and 2, and recentCount ends at 2.
        for (int i = 0; i < size; i++)
        {
            if (PlayerPrefs.HasKey("recentlyIds[" + i + "]"))
            {
                recentlyIds[i] = PlayerPrefs.GetString("recentlyIds[" + i + "]", "None");
                if (!recentlyIds[i].Equals("None"))
                {
                    recentlyName[i] = PlayerPrefs.GetString("recentlyName[" + i + "]", "None");
                    recentlyUrl[i] = PlayerPrefs.GetString("recentlyUrl[" + i + "]", "None");
                    recentlySignedBy[i] = PlayerPrefs.GetString("recentlySignedBy[" + i + "]", "None");
                    recentlyXP[i] = PlayerPrefs.GetString("recentlyXP[" + i + "]", "0");


                    addInToRecentlyFriendsList(i, 0, 0);
                    recentCount = recentCount + 1;
                }
            }
        }
        // With no rows, the no-recent message appears, but only while this tab is still selected.
        if (recentCount == 0)
        {
            recentlyPlayedListView.SetActive(false);
            if (selectedIndex==2) {
                noRecentlyPlayedPlayers.SetActive(true);
                nofriendstoShow.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Builds recent row k from the recently arrays. getTheRecentlyPlayedFriendsList passes 0 and
    /// 0, which show "CHALLENGE" and "ADD AS FRIEND".
    /// </summary>
    private void addInToRecentlyFriendsList(int k, int buttonType, int playerProfileButtonType)
    {
        loadingPopup.SetActive(false);
        listView.SetActive(false);
        if (selectedIndex == 2)
        {
            recentlyPlayedListView.SetActive(true);
        }
        NGUITools.SetActive(recentlyPlayedContentPrefab, true);
        GameObject gList = NGUITools.AddChild(recentlyPlayedGrid.gameObject, recentlyPlayedContentPrefab);
        recentlyUiGridItems.Add(gList);
        string fname = recentlyName[k];
        FriendsListItem fli = gList.GetComponent<FriendsListItem>();
        fli.UpdateContent(fname, k, fname, buttonType, recentlyIds[k], recentlySignedBy[k], recentlyXP[k]);

        if (buttonType == 0)
        {
            fli.UpdateGameStatus("CHALLENGE");
        }
        else
        {
            fli.UpdateGameStatus("INVITE");
        }

        if (playerProfileButtonType == 2)
        {
            fli.PlayerProfileButtonStatus("FACEBOOKFRIEND");
        }
        else if (playerProfileButtonType == 1)
        {
            fli.PlayerProfileButtonStatus("UNFRIEND");
        }
        else if (playerProfileButtonType == 0)
        {
            fli.PlayerProfileButtonStatus("ADD AS FRIEND");
        }

        if (recentlyUrl != null && k < recentlyUrl.Length && recentlyUrl[k] != null)
        {
            // "None", the PlayerPrefs default for a missing url, is skipped along with "notfound"
            // and the empty string.
            if (recentlyUrl[k].Equals("notfound") || recentlyUrl[k].Equals(string.Empty) || recentlyUrl[k].Equals("None"))
            {
            }
            else if (recentlyUrl[k].Length > 10 && recentlyUrl[k].StartsWith("http"))
            {
                StartCoroutine(LoadRecentlyPlayedImage(recentlyUrl[k], recentlyUiGridItems.Count - 1));
                if (recentlyUiGridItems.Count > 0)
                {
                    for (int i = 0; i < recentlyUiGridItems.Count; i++)
                    {
                        Debug.Log("uiIniteFriendsGridItems...");
                        {
                            Debug.Log("uiIniteFriendsGridItems1...");
                            FriendsListItem fli1 = recentlyUiGridItems[i].GetComponent<FriendsListItem>();
                            fli1.loadingSprite.SetActive(true);
                        }
                    }
                    loadingSpriteRecent=true;
                }
            }
        }
        NGUITools.SetActive(recentlyPlayedContentPrefab, false);
        recentlyPlayedGrid.repositionNow = true;
        recentlyPlayedScrollviewComponent.ResetPosition();
    }

    /// <summary>
    /// The null test skips rows destroyed by a reload of the tab. index must still be within
    /// recentlyUiGridItems.
    /// </summary>
    public IEnumerator LoadRecentlyPlayedImage(string url, int index)
    {
        Texture2D ProfilePic2D = new Texture2D(4, 4, TextureFormat.ARGB32, false);
        WWW www = new WWW(url);

        yield return www;

        if (www.isDone)
        {
            if (www.error == null || www.error == string.Empty)
            {
                www.LoadImageIntoTexture(ProfilePic2D);
                if (recentlyUiGridItems != null && recentlyUiGridItems[index] != null)
                {
                    FriendsListItem fli = recentlyUiGridItems[index].GetComponent<FriendsListItem>();
                    fli.UpdatePic(ProfilePic2D);
                }
            }
        }
    }



    /// <summary>
    /// Starts the buddylist request. name is used only in the success toast.
    /// </summary>
    public void addAsFriend(string id, GameObject ob, string name)
    {
        StartCoroutine(AddFriendList(id, ob, name));
        
    }

    public void removeAsFriend(string id)
    {
        StartCoroutine(removeBuddy(id));

    }

    public void getStatistics(string id)
    {
        StartCoroutine(GetStatisticsFromServer(id));

    }


    /// <summary>
    /// Posts the buddylist action with friendid and the platform code. Transport errors are
    /// ignored.
    /// </summary>
    IEnumerator AddFriendList(string nwid, GameObject ob, string name)
    {
        Debug.Log("AddFriendList...");

        WWWForm form = new WWWForm();
        form.AddField("action", "buddylist");
        form.AddField("userid", CONTROLLER.solviraUserID);
        form.AddField("friendid", nwid);
        if (CONTROLLER.signedBy == 0)
        {
            form.AddField("platform", "gp");
        }
        else if (CONTROLLER.signedBy == 1)
        {
            form.AddField("platform", "fb");
        }
        else if (CONTROLLER.signedBy == 2)
        {
            form.AddField("platform", "cl");
        }

        WWW download = new WWW("https://game-server.example/minicarrom2/unity/unity.php", form);
        yield return download;
        Debug.Log("Form==buddylist==" + download.text);

        if (!(string.IsNullOrEmpty(download.error)))
        {
        }
        else
        {
            var info = JSONNode.Parse(download.text);
            int status = info["buddylist"]["status"].AsInt;
            // Success re-lays out both the random and search grids and shows a toast naming the
            // friend. Every other status is reported as "Already your friend!!!".
            if (status == 1)
            {
                randomMyGrid.repositionNow = true;
                searchFriendGrid.repositionNow = true;
                Debug.Log("friendadded....");
                MainMenuUI.instance.objNative.Call("showTheToast", new object[1] { "You Have Added " + name + " As Friend" });
            }
            else
            {
                MainMenuUI.instance.obj_PopUp.ShowThePopup("Already your friend!!!", 0);
            }
        }
    }

    /// <summary>
    /// Posts removebuddy for nwid. On success the row destroyed is
    /// UserProfile.instance.fromFriendListItem, not one looked up from nwid, so that field must
    /// point at the row being removed.
    /// </summary>
    IEnumerator removeBuddy(string nwid)
    {
        WWWForm form = new WWWForm();
        form.AddField("action", "removebuddy");
        form.AddField("userid", CONTROLLER.solviraUserID);
        form.AddField("friendid", nwid);
        if (CONTROLLER.signedBy == 0)
        {
            form.AddField("platform", "gp");
        }
        else if (CONTROLLER.signedBy == 1)
        {
            form.AddField("platform", "fb");
        }
        else if (CONTROLLER.signedBy == 2)
        {
            form.AddField("platform", "cl");
        }

        WWW download = new WWW("https://game-server.example/minicarrom2/unity/unity.php", form);
        yield return download;
        Debug.Log("Form==removebuddy==" + download.text);
        if (!(string.IsNullOrEmpty(download.error)))
        {
        }
        else
        {
            var info = JSONNode.Parse(download.text);
            int status = info["removebuddy"]["status"].AsInt;
            if (status == 1)
            {
                NGUITools.Destroy( UserProfile.instance.fromFriendListItem.gameObject);
                myGrid.repositionNow = true;
                Debug.Log("removebuddyendline..");
            }
        }
    }

    /// <summary>
    /// Runs only when GoogleRealTime.isSigned is true. The "userid" sent is the nwid argument, and
    /// transport errors are ignored.
    /// </summary>
    public IEnumerator GetStatisticsFromServer(string nwid)
    {

        if (GoogleRealTime.isSigned)
        {
            WWWForm updateStatisticsFormObject = new WWWForm();
            updateStatisticsFormObject.AddField("action", "GetStatistics");
            updateStatisticsFormObject.AddField("userid", nwid);

            WWW www = new WWW("https://game-server.example/minicarrom2/unity/unity.php", updateStatisticsFormObject);

            yield return www;

            if (!string.IsNullOrEmpty(www.error))
            { }
            else
            {
                var statisticsData = JSONNode.Parse(www.text);
                string statisticsDataStatus = (string)statisticsData["GetStatistics"]["status"];
                // The status is compared as the string "1", unlike the AsInt checks elsewhere.
                if (statisticsDataStatus.Equals("1"))
                {

                    string statistics = (string)statisticsData["GetStatistics"]["statistics"];
                    // "|"[0] is the '|' character. At least six fields are needed, assigned in
                    // order. For example, "3|0|5|1|2|4" sets the white slam count to "3", the
                    // black slam count to "0", and so on.
                    string[] statisticsValue = statistics.Split("|"[0]);

                    CONTROLLER.WHITESLAMCount = statisticsValue[0];
                    CONTROLLER.BLACKSLAMCount = statisticsValue[1];
                    CONTROLLER.ALLCORNERCount = statisticsValue[2];
                    CONTROLLER.KINGCORNERCount = statisticsValue[3];
                    CONTROLLER.COVERQUEENCount = statisticsValue[4];
                    CONTROLLER.WINSTREAKCount = statisticsValue[5];

                    string gameWon = (string)statisticsData["GetStatistics"]["matcheswon"];
                    string playerXp = (string)statisticsData["GetStatistics"]["xp"];
                    // The XP from this reply replaces CONTROLLER.xpValue, which is cast to
                    // ObscuredString. The wins text then goes into GAMESWON and onto the profile's
                    // gamesWon label.
                    CONTROLLER.xpValue = (CodeStage.AntiCheat.ObscuredTypes.ObscuredString)playerXp;
                    string gamesPlayed = (string)statisticsData["GetStatistics"]["matchesplayed"];
                    GAMESWON = "Wins - " + gameWon + " of " + gamesPlayed;
                    UserProfile.instance.gamesWon.text = "" + FriendsListScript.instance.GAMESWON;
                }
            }
        }

    }

    /// <summary>
    /// Hides the tutorial and opens the profile of the first random row only, because the loop
    /// returns when i reaches 1. If the list is empty, the loop body never runs, so
    /// "addfriendClose" is not saved and the tutorial shows again on the next load.
    /// </summary>
    public void closeTheAddFriendTutorialandShowprofile()
    {
        AddFriendTutorial.SetActive(false);
        for (int i = 0; i < randomUiGridItems.Count; i++)
        {
            Debug.Log("uiIniteFriendsGridItems...");
            {
                Debug.Log("uiIniteFriendsGridItems1...");
                if (i > 0)
            		return;
                FriendsListItem fli1 = randomUiGridItems[i].GetComponent<FriendsListItem>();
                fli1.showProfile();
                PlayerPrefs.SetInt("addfriendClose", 1);
            }
        }


    }
}
