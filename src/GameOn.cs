/*
 * Fetches the state of the GameON tournament from a server and applies it to the main menu.
 * gameonDetails posts the player's id, platform, country and name, then parses the JSON reply. It
 * branches on the reply's status to show or hide the contest panel, set countdown targets and
 * labels in the static CONTROLLER and MainMenuUI, and record whether the player may play. Banner
 * and prize images load in coroutines that gameonDetails starts, and each won prize becomes a row
 * added to an NGUI grid by showListofPrizesWon. Reply data is kept in this component's public
 * fields and in PlayerPrefs, which hold the last banner URLs and the server clock offset.
 */
using System.Text;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public class GameOn : MonoBehaviour {
	/// <summary>
	/// Static handle to the active component, set in Awake; gameonDetails reads its availability
	/// flag through it, so Awake must have run before the coroutine does.
	/// </summary>
	public static GameOn instanse;
	/// <summary>
	/// Raw user_regi value from the last reply; "2", "3" and "4" block play, and any other value,
	/// including null, allows it.
	/// </summary>
	public string userRegisterStatus = string.Empty;
	public UILabel 		gameonContentHead;
	public UILabel 		gameonContentDesc;

	/// <summary>
	/// Image URLs from the last reply; the matching PlayerPrefs keys keep the previous values so
	/// each call can compare the old URL with the new one.
	/// </summary>
	public string tileUrl = string.Empty, tileUrlId = string.Empty;
	public string internalurl = string.Empty, internalurlId = string.Empty;
	public string message = string.Empty;
	public string startDate = string.Empty, endDate = string.Empty;
	public string startTime = string.Empty, endTime = string.Empty;

	public string remainingTime = string.Empty;

    /// <summary>
    /// False when the server's registration code blocks the player, or always after a status 4
    /// reply; message then holds the server's text for the player.
    /// </summary>
    public bool canuserPlayGameon = true;
	/// <summary>
	/// Drives the OK button: true for statuses 1 and 4, false for 2 and 3.
	/// </summary>
	public bool gameonAvailableToPlay = true;

	/// <summary>
	/// Holds -1 until a reply is parsed; the prize branches react only to 0, 1 and 2, so any other
	/// value leaves the won flag and prize rows untouched.
	/// </summary>
	private int gameonPrizeStatus = -1;
	private string gameonPrizeWonText = string.Empty;
	public GameObject gameonClaimPrize;
	/// <summary>
	/// Rows added to myGrid in order; a row's position here is the index that loadPrizeImage uses
	/// to find it again.
	/// </summary>
	public List<GameObject> uiGridItems = new List<GameObject>();
	public UILabel claimPrizeText;
	/// <summary>
	/// Template for prize rows; showListofPrizesWon activates it only while cloning it, so clones
	/// start active and the template stays hidden.
	/// </summary>
	public GameObject contentPrefab3;
	public UIGrid myGrid;
	public UIScrollView scrollviewComponent;

	/// <summary>
	/// Runs before Start on every object, which makes instanse available as soon as the scene
	/// loads.
	/// </summary>
	void Awake()
	{
		GameOn.instanse = this;
	}

	// Use this for initialization
	void Start ()
    {
	

	}
	
	// Update is called once per frame
	void Update ()
    {

    }

    /// <summary>
    /// Coroutine that runs one request cycle: build the form, wait for the reply, then apply it by
    /// status. Statuses 1 and 2 are tested by separate ifs, and 3, 4 and 0 form one chain, so a
    /// reply whose status is none of these changes nothing. A transport error hides the contest
    /// panel.
    /// </summary>
    public IEnumerator gameonDetails()
	{
        // PlayerPrefs.GetString returns an empty string when COUNTRY_NAME was never saved, so the
        // country field is then sent empty.
        MainMenuUI.instance.countryname = PlayerPrefs.GetString("COUNTRY_NAME");
        WWWForm form = new WWWForm();
		form.AddField("action", "GameON");
		// A missing id is sent as -1, whether it is null, empty or the literal text "null".
		if(CONTROLLER.solviraUserID == null  || CONTROLLER.solviraUserID == string.Empty || CONTROLLER.solviraUserID == "null")
		{
			form.AddField("user_id", -1);
		}
		else
		{
			form.AddField("user_id", CONTROLLER.solviraUserID);
		}
		form.AddField("device_type", CONTROLLER.TargetPlatform);
		form.AddField ("bv", 50);
		form.AddField("country", MainMenuUI.instance.countryname);
		// The same three empty cases are checked for the name, which is then sent as "none".
		if(CONTROLLER.UserName == null  || CONTROLLER.UserName == string.Empty || CONTROLLER.UserName == "null")
		{
			form.AddField("username", "none");
		}
		else
		{
			form.AddField("username", CONTROLLER.UserName);
		}
		// Posting a WWWForm makes this a POST, and the yield suspends the coroutine until the
		// reply or an error arrives.
		WWW download = new WWW("https://203.0.113.40/Gameon/GORC2019/unity/unitytophpjson.php", form); //gameon live
		yield return download;
        Debug.Log("Form==gameonDetails==" + download.text);
        Debug.Log("Form==gameonDetails==1"+ CONTROLLER.solviraUserID + CONTROLLER.TargetPlatform + MainMenuUI.instance.countryname + CONTROLLER.UserName);
		// On any transport error the contest panel is hidden. The landing scroll view and its
		// table are then reset so the remaining rows close the gap.
		if(!string.IsNullOrEmpty(download.error))
		{
            Debug.Log("Form==gameonDetails==23");
			if(MainMenuUI.instance.gameOnContest.activeSelf == true)
			{
				MainMenuUI.instance.gameOnContest.SetActive(false);
				MainMenuUI.instance.obj_LandingPage.transform.Find("00_MainScrollView").GetComponent<UIScrollView>().ResetPosition();
				// repositionNow makes the table lay its children out again on its next update;
				// without it the table would keep a hole where the panel was.
				MainMenuUI.instance.obj_LandingPage.transform.Find("00_MainScrollView").transform.GetChild(1).gameObject.GetComponent<UITable>().repositionNow = true;
			}
		}
		else
		{
            Debug.Log("Form==gameonDetails==232");
            var response = JSON.Parse(download.text);
			// Selects the branch below: 1 counts down to the end, 2 counts down to the start, 3 is
			// a finished tournament, 4 is running but closed to this player, and 0 means no
			// tournament.
			int status = response["GameON"]["status"].AsInt;

			if (status == 1) {
					// Status 1: the tournament is running. The panel is shown and the layout reset
					// only if it was hidden, so repeat calls do not move the scroll view.
					if(MainMenuUI.instance.gameOnContest.activeSelf == false)
					{
						MainMenuUI.instance.gameOnContest.SetActive(true);
						MainMenuUI.instance.obj_LandingPage.transform.Find("00_MainScrollView").GetComponent<UIScrollView>().ResetPosition();
						MainMenuUI.instance.obj_LandingPage.transform.Find("00_MainScrollView").transform.GetChild(1).gameObject.GetComponent<UITable>().repositionNow = true;
					}
				// user_regi is read as a string and compared as text further down, not as a
				// number.
				userRegisterStatus = (string)response ["GameON"] ["user_regi"];			
						gameonPrizeStatus = response ["GameON"] ["prize_won"].AsInt;
						Debug.Log ("gameonprizesrytaus===" + gameonPrizeStatus);
						string tileUrl = (string)response ["GameON"] ["tile_url"];
						Debug.Log ("gameonprizesrytaus===" + tileUrl);
						this.tileUrl = tileUrl;
						string internalurl = (string)response ["GameON"] ["internal_url"];
						this.internalurl = internalurl;
						startDate = (string)response ["GameON"] [("start_date")];
						endDate = (string)response ["GameON"] ["end_date"];
						// The banner shows the two date strings joined by " - ", for example "12 -
						// 15" when start_date is "12" and end_date is "15".
						MainMenuUI.instance.gameonHomepagebannerText.text = startDate + " - " + endDate;
						startTime = (string)response ["GameON"] ["start_time"];
						endTime = (string)response ["GameON"] ["end_time"];
						// The end time becomes the countdown target. int.Parse throws if end_time
						// is absent or not a whole number, and that stops the coroutine before the
						// rest of this block runs.
						CONTROLLER.gameonStartOrEndTime = (int.Parse (endTime));
						Debug.Log ("gameonStartOrEndTime====16361363613" + CONTROLLER.gameonStartOrEndTime);
						CONTROLLER.gameon_Rc_forceUpdateCheck = response ["GameON"] ["update"].AsInt;
						CONTROLLER.gameon_Rc_Servermaint = response ["GameON"] ["server_maintenance"].AsInt;
						// Maintenance outranks a forced update: when both flags are 1, only the
						// maintenance message is read and update_msg is not stored.
						if (CONTROLLER.gameon_Rc_Servermaint == 1) {
							CONTROLLER.gameon_Rc_message = (string)response ["GameON"] ["server_maintenance_msg"];
						} else if (CONTROLLER.gameon_Rc_forceUpdateCheck == 1) {
							CONTROLLER.gameon_Rc_Updatemessage = (string)response ["GameON"] ["update_msg"];
						}
						gameonContentHead.text = (string)response ["GameON"] ["text"] ["title"];
						gameonContentDesc.text = (string)response ["GameON"] ["text"] ["content"];
						Debug.Log ("gameonTester.k====");
						// Both branches download the same address. When the saved URL equals the
						// new one the saved copy is used; otherwise the new one is saved first.
						// The key therefore only records the last URL seen, and every call still
						// starts a fresh download.
						if (PlayerPrefs.HasKey ("gameontileurl")) {
							Debug.Log ("gameonTester.k====");
							string whatgamelastime = PlayerPrefs.GetString ("gameontileurl");
							if (whatgamelastime != tileUrl) {
								Debug.Log ("gameonTester.k====");
								PlayerPrefs.SetString ("gameontileurl", tileUrl);
								StartCoroutine (LoadTileurlImage (tileUrl));
							} else {
								Debug.Log ("gameonTester.k====");
								string savedimgurl = PlayerPrefs.GetString ("gameontileurl");
								StartCoroutine (LoadTileurlImage (savedimgurl));
							}
						} else {
							Debug.Log ("gameonTester.k====");
							PlayerPrefs.SetString ("gameontileurl", tileUrl);
							StartCoroutine (LoadTileurlImage (tileUrl));
						}

						// Same pattern for the prize image, under its own PlayerPrefs key.
						if (PlayerPrefs.HasKey ("gameoninternalurl")) {
							string whatgamelastime = PlayerPrefs.GetString ("gameoninternalurl");
							if (whatgamelastime != internalurl) {
								PlayerPrefs.SetString ("gameoninternalurl", internalurl);
								StartCoroutine (LoadInternaleurlImage (internalurl));
							} else {
								string savedimgurl = PlayerPrefs.GetString ("gameoninternalurl");
								StartCoroutine (LoadInternaleurlImage (savedimgurl));
							}
						} else {
							PlayerPrefs.SetString ("gameoninternalurl", internalurl);
							StartCoroutine (LoadInternaleurlImage (internalurl));
						}
						CONTROLLER.gameonTournamentEnd = false;
						MainMenuUI.instance.tagText = "ENDS IN ";

						// Codes "2", "3" and "4" all block play and store the server's user_msg.
						// Every other value re-enables play, even after an earlier reply blocked
						// it.
						if (userRegisterStatus == "2") {
							canuserPlayGameon = false;
							message = (string)response ["GameON"] ["user_msg"];
						} else if (userRegisterStatus == "3") {
							canuserPlayGameon = false;
							message = (string)response ["GameON"] ["user_msg"];
						} else if (userRegisterStatus == "4") {
							canuserPlayGameon = false;
							message = (string)response ["GameON"] ["user_msg"];
						} else {
							canuserPlayGameon = true;
						}
						gameonAvailableToPlay = true;
						//we need server time from server not from local
						int serverTime = response ["GameON"] ["server_time"].AsInt;
						//shift server time by 19800 seconds (5.30 hrs)
						double sessions = (serverTime + 19800) - GlobalTimer.instanse.getCurrentTimeStamp ();
						// The offset is stored as text under the name of the GameOnTime enum
						// value. Example: server_time 1000 and a local timestamp of 21000 give
						// 1000 + 19800 - 21000 = -200.
						PlayerPrefs.SetString (GlobalTimer.SESSIONS.GameOnTime.ToString (), sessions.ToString ());
						Debug.Log ("GlobalTimer.SESSIONS.GameOnTime.ToString()" + GlobalTimer.SESSIONS.GameOnTime.ToString ());

						// gameonAvailableToPlay was set just above, so for status 1 the button is
						// always turned on here. The prize branches below may turn it on again but
						// never off.
						if (instanse.gameonAvailableToPlay) {

							MainMenuUI.instance.gameonOkButton.SetActive (true);
						}
						else
						{
							MainMenuUI.instance.gameonOkButton.SetActive (false);
						}
					
						// Only 0 clears the previous-won flag. Both 1 and 2 set it to true, and
						// any other value leaves it as it was.
						if (gameonPrizeStatus == 0) { //not won
							CONTROLLER.gameonUserPreviousWonStatus = false;
						} else if (gameonPrizeStatus == 1) { // won
							gameonClaimPrize.SetActive (true);
							MainMenuUI.instance.gameonOkButton.SetActive (true);
							CONTROLLER.gameonUserPreviousWonStatus = true;
							string prizeWonText = (string)response ["GameON"] ["prize_won_msg"];
							// Each prize in prize_list gets its own grid row. All rows share the
							// one prize_won_msg, which is written to claimPrizeText on every call.
							int count = response ["GameON"] ["prize_list"].Count;
							string[] prizeId = new string[count];
							string[] imageUrl = new string[count];
							string[] claimStattus = new string[count];
							string[] prizeInfo = new string[count];
							// The four arrays are filled only to pass the current entry on; each
							// iteration adds one row at once rather than building the list first.
							for (int i = 0; i < count; i++) {
								prizeId [i] = (string)response ["GameON"] ["prize_list"] [i] ["prize_id"];
								imageUrl [i] = (string)response ["GameON"] ["prize_list"] [i] ["image"];
								claimStattus [i] = (string)response ["GameON"] ["prize_list"] [i] ["status"];
								prizeInfo [i] = (string)response ["GameON"] ["prize_list"] [i] ["prize_info"];
								showListofPrizesWon (prizeWonText, prizeId [i], imageUrl [i], claimStattus [i], prizeInfo [i]);
							}
						} else if (gameonPrizeStatus == 2) { // lost
							
							string PrizeText = (string)response ["GameON"] ["prize_won_msg"];
							MainMenuUI.instance.gameonOkButton.SetActive (true);
							CONTROLLER.gameonUserPreviousWonStatus = true;
							// In status 1 the popup appears only while the GameON homepage is
							// active. Statuses 2 to 4 instead test that the landing page is
							// inactive.
							if(MainMenuUI.instance.gameOnHomepage.activeSelf)
							{
								MainMenuUI.instance.obj_PopUp.ShowThePopup (PrizeText, 0);
								Debug.Log ("alertsserverCalled..1");
								if (MainMenuUI.instance.obj_PopUp != null) {
									// Marks the popup as opened from here; this flag is set only
									// after ShowThePopup has been called.
									MainMenuUI.instance.obj_PopUp.isfromGameonPopup = true;
								}
							}
						}
					
				}


			// Status 2: the tournament has not begun. Fields are read as in status 1, but the
			// countdown target is start_time and play is not yet available.
			if (status == 2) {
					if(MainMenuUI.instance.gameOnContest.activeSelf == false)
					{
						MainMenuUI.instance.gameOnContest.SetActive(true);
						MainMenuUI.instance.obj_LandingPage.transform.Find("00_MainScrollView").GetComponent<UIScrollView>().ResetPosition();
						MainMenuUI.instance.obj_LandingPage.transform.Find("00_MainScrollView").transform.GetChild(1).gameObject.GetComponent<UITable>().repositionNow = true;
					}
				userRegisterStatus = (string)response ["GameON"] ["user_regi"];			
						gameonPrizeStatus = response ["GameON"] ["prize_won"].AsInt;

						string tileUrl = (string)response ["GameON"] ["tile_url"];
						Debug.Log ("gameonprizesrytaus===" + tileUrl);
						this.tileUrl = tileUrl;
						string internalurl = (string)response ["GameON"] ["internal_url"];
						this.internalurl = internalurl;
						startDate = (string)response ["GameON"] [("start_date")];
						endDate = (string)response ["GameON"] ["end_date"];
						MainMenuUI.instance.gameonHomepagebannerText.text = startDate + " - " + endDate;
						startTime = (string)response ["GameON"] ["start_time"];
						endTime = (string)response ["GameON"] ["end_time"];
						// Counts down to start_time, so int.Parse here throws on a start_time that
						// is not a whole number.
						CONTROLLER.gameonStartOrEndTime = (int.Parse (startTime));
						CONTROLLER.gameon_Rc_forceUpdateCheck = response ["GameON"] ["update"].AsInt;
						CONTROLLER.gameon_Rc_Servermaint = response ["GameON"] ["server_maintenance"].AsInt;
						if (CONTROLLER.gameon_Rc_Servermaint == 1) {
							CONTROLLER.gameon_Rc_message = (string)response ["GameON"] ["server_maintenance_msg"];
						} else if (CONTROLLER.gameon_Rc_forceUpdateCheck == 1) {
							CONTROLLER.gameon_Rc_Updatemessage = (string)response ["GameON"] ["update_msg"];
						}
						gameonContentHead.text = (string)response ["GameON"] ["text"] ["title"];
						gameonContentDesc.text = (string)response ["GameON"] ["text"] ["content"];

						if (PlayerPrefs.HasKey ("gameontileurl")) {
							Debug.Log ("gameonTester.k====");
							string whatgamelastime = PlayerPrefs.GetString ("gameontileurl");
							if (whatgamelastime != tileUrl) {
								Debug.Log ("gameonTester.k====");
								PlayerPrefs.SetString ("gameontileurl", tileUrl);
								StartCoroutine (LoadTileurlImage (tileUrl));
							} else {
								Debug.Log ("gameonTester.k====");
								string savedimgurl = PlayerPrefs.GetString ("gameontileurl");
								StartCoroutine (LoadTileurlImage (savedimgurl));
							}
						} else {
							Debug.Log ("gameonTester.k====");
							PlayerPrefs.SetString ("gameontileurl", tileUrl);
							StartCoroutine (LoadTileurlImage (tileUrl));
						}

						if (PlayerPrefs.HasKey ("gameoninternalurl")) {
							string whatgamelastime = PlayerPrefs.GetString ("gameoninternalurl");
							if (whatgamelastime != internalurl) {
								PlayerPrefs.SetString ("gameoninternalurl", internalurl);
								StartCoroutine (LoadInternaleurlImage (internalurl));
							} else {
								string savedimgurl = PlayerPrefs.GetString ("gameoninternalurl");
								StartCoroutine (LoadInternaleurlImage (savedimgurl));
							}
						} else {
							PlayerPrefs.SetString ("gameoninternalurl", internalurl);
							StartCoroutine (LoadInternaleurlImage (internalurl));
						}

						CONTROLLER.gameonTournamentEnd = false;
						// Label prefix for the countdown; status 1 uses "ENDS IN " and status 3
						// uses a single space.
						MainMenuUI.instance.tagText = "STARTS IN ";

						if (userRegisterStatus == "2") {
							canuserPlayGameon = false;
							message = (string)response ["GameON"] ["user_msg"];
						} else if (userRegisterStatus == "3") {
							canuserPlayGameon = false;
							message = (string)response ["GameON"] ["user_msg"];
						} else if (userRegisterStatus == "4") {
							canuserPlayGameon = false;
							message = (string)response ["GameON"] ["user_msg"];
						} else {
							canuserPlayGameon = true;
						}
						// Not available before the start, so the check below hides the OK button
						// unless a prize branch turns it back on.
						gameonAvailableToPlay = false;

						//we need server time from server not from local
						int serverTime = response ["GameON"] ["server_time"].AsInt;
						//shift server time by 19800 seconds (5.30 hrs)
						double sessions = (serverTime + 19800) - GlobalTimer.instanse.getCurrentTimeStamp ();
						PlayerPrefs.SetString (GlobalTimer.SESSIONS.GameOnTime.ToString (), sessions.ToString ());
						Debug.Log ("GlobalTimer.SESSIONS.GameOnTime.ToString()" + GlobalTimer.SESSIONS.GameOnTime.ToString ());

						if (instanse.gameonAvailableToPlay) {

							MainMenuUI.instance.gameonOkButton.SetActive (true);
						}
						else
						{
							MainMenuUI.instance.gameonOkButton.SetActive (false);
						}
					
						if (gameonPrizeStatus == 0) { //not won
							CONTROLLER.gameonUserPreviousWonStatus = false;
						} else if (gameonPrizeStatus == 1) { // won
							gameonClaimPrize.SetActive (true);
							MainMenuUI.instance.gameonOkButton.SetActive (true);
							CONTROLLER.gameonUserPreviousWonStatus = true;
							string prizeWonText = (string)response ["GameON"] ["prize_won_msg"];
							int count = response ["GameON"] ["prize_list"].Count;
							string[] prizeId = new string[count];
							string[] imageUrl = new string[count];
							string[] claimStattus = new string[count];
							string[] prizeInfo = new string[count];

							for (int i = 0; i < count; i++) {
								prizeId [i] = (string)response ["GameON"] ["prize_list"] [i] ["prize_id"];
								imageUrl [i] = (string)response ["GameON"] ["prize_list"] [i] ["image"];
								claimStattus [i] = (string)response ["GameON"] ["prize_list"] [i] ["status"];
								prizeInfo [i] = (string)response ["GameON"] ["prize_list"] [i] ["prize_info"];
								showListofPrizesWon (prizeWonText, prizeId [i], imageUrl [i], claimStattus [i], prizeInfo [i]);
							}
						} else if (gameonPrizeStatus == 2) { // lost
							
							string PrizeText = (string)response ["GameON"] ["prize_won_msg"];
							MainMenuUI.instance.gameonOkButton.SetActive (true);
							CONTROLLER.gameonUserPreviousWonStatus = true;
							// The lost-prize popup is shown only when the landing page is not
							// active.
							if(!MainMenuUI.instance.obj_LandingPage.activeSelf)
							{
								MainMenuUI.instance.obj_PopUp.ShowThePopup (PrizeText, 0);
								Debug.Log ("alertsserverCalled..1");
								if (MainMenuUI.instance.obj_PopUp != null) {
									MainMenuUI.instance.obj_PopUp.isfromGameonPopup = true;
								}
							}
						}

				}


			// Status 3: the tournament has finished. start_date and end_date are not read, so
			// those fields keep their values from any earlier reply, while the banner text and
			// countdown are cleared.
			if (status == 3) {
					if(MainMenuUI.instance.gameOnContest.activeSelf == false)
					{
						MainMenuUI.instance.gameOnContest.SetActive(true);
						MainMenuUI.instance.obj_LandingPage.transform.Find("00_MainScrollView").GetComponent<UIScrollView>().ResetPosition();
						MainMenuUI.instance.obj_LandingPage.transform.Find("00_MainScrollView").transform.GetChild(1).gameObject.GetComponent<UITable>().repositionNow = true;
					}
				userRegisterStatus = (string)response ["GameON"] ["user_regi"];
				gameonPrizeStatus = response ["GameON"] ["prize_won"].AsInt;
				string tileUrl = (string)response ["GameON"] ["tile_url"];
				Debug.Log ("gameonprizesrytaus===" + tileUrl);
				this.tileUrl = tileUrl;
				string internalurl = (string)response ["GameON"] ["internal_url"];
				this.internalurl = internalurl;
				MainMenuUI.instance.gameonHomepagebannerText.text = string.Empty;
				startTime = (string)response ["GameON"] ["start_time"];
				endTime = (string)response ["GameON"] ["end_time"];
				// Zero target together with gameonTournamentEnd true marks the contest as over for
				// code that reads CONTROLLER.
				CONTROLLER.gameonStartOrEndTime = 0;
				CONTROLLER.gameon_Rc_forceUpdateCheck = response ["GameON"] ["update"].AsInt;
				CONTROLLER.gameon_Rc_Servermaint = response ["GameON"] ["server_maintenance"].AsInt;
				if (CONTROLLER.gameon_Rc_Servermaint == 1) {
					CONTROLLER.gameon_Rc_message = (string)response ["GameON"] ["server_maintenance_msg"];
				} else if (CONTROLLER.gameon_Rc_forceUpdateCheck == 1) {
					CONTROLLER.gameon_Rc_Updatemessage = (string)response ["GameON"] ["update_msg"];
				}
				gameonContentHead.text = (string)response ["GameON"] ["text"] ["title"];
				gameonContentDesc.text = (string)response ["GameON"] ["text"] ["content"];
				
				if (PlayerPrefs.HasKey ("gameontileurl")) {
					Debug.Log ("gameonTester.k====");
					string whatgamelastime = PlayerPrefs.GetString ("gameontileurl");
					if (whatgamelastime != tileUrl) {
						Debug.Log ("gameonTester.k====");
						PlayerPrefs.SetString ("gameontileurl", tileUrl);
						StartCoroutine (LoadTileurlImage (tileUrl));
					} else {
						Debug.Log ("gameonTester.k====");
						string savedimgurl = PlayerPrefs.GetString ("gameontileurl");
						StartCoroutine (LoadTileurlImage (savedimgurl));
					}
				} else {
					Debug.Log ("gameonTester.k====");
					PlayerPrefs.SetString ("gameontileurl", tileUrl);
					StartCoroutine (LoadTileurlImage (tileUrl));
				}
				
				if (PlayerPrefs.HasKey ("gameoninternalurl")) {
					string whatgamelastime = PlayerPrefs.GetString ("gameoninternalurl");
					if (whatgamelastime != internalurl) {
						PlayerPrefs.SetString ("gameoninternalurl", internalurl);
						StartCoroutine (LoadInternaleurlImage (internalurl));
					} else {
						string savedimgurl = PlayerPrefs.GetString ("gameoninternalurl");
						StartCoroutine (LoadInternaleurlImage (savedimgurl));
					}
				} else {
					PlayerPrefs.SetString ("gameoninternalurl", internalurl);
					StartCoroutine (LoadInternaleurlImage (internalurl));
				}
				
				CONTROLLER.gameonTournamentEnd = true;
				MainMenuUI.instance.tagText = " ";

						if (userRegisterStatus == "2") {
							canuserPlayGameon = false;
							message = (string)response ["GameON"] ["user_msg"];
						} else if (userRegisterStatus == "3") {
							canuserPlayGameon = false;
							message = (string)response ["GameON"] ["user_msg"];
						} else if (userRegisterStatus == "4") {
							canuserPlayGameon = false;
							message = (string)response ["GameON"] ["user_msg"];
						} else {
							canuserPlayGameon = true;
						}
						gameonAvailableToPlay = false;
						// Only status 3 clears the tournament duration label.
						MainMenuUI.instance.tournDurationGameon.text = string.Empty;

						//we need server time from server not from local
						int serverTime = response ["GameON"] ["server_time"].AsInt;
						//shift server time by 19800 seconds (5.30 hrs)
						double sessions = (serverTime + 19800) - GlobalTimer.instanse.getCurrentTimeStamp ();
						PlayerPrefs.SetString (GlobalTimer.SESSIONS.GameOnTime.ToString (), sessions.ToString ());
						Debug.Log ("GlobalTimer.SESSIONS.GameOnTime.ToString()" + GlobalTimer.SESSIONS.GameOnTime.ToString ());

						if (instanse.gameonAvailableToPlay) {
							MainMenuUI.instance.gameonOkButton.SetActive (true);
						}
						else
						{
							MainMenuUI.instance.gameonOkButton.SetActive (false);
						}
					
						if (gameonPrizeStatus == 0) { //not won
							CONTROLLER.gameonUserPreviousWonStatus = false;
						} else if (gameonPrizeStatus == 1) { // won

							gameonClaimPrize.SetActive (true);
							MainMenuUI.instance.gameonOkButton.SetActive (true);
							CONTROLLER.gameonUserPreviousWonStatus = true;
							string prizeWonText = (string)response ["GameON"] ["prize_won_msg"];
							// The count is logged both before and inside the loop, so an empty
							// prize_list logs once and adds no rows.
							int count = response ["GameON"] ["prize_list"].Count;
							Debug.Log ("gameonPrizecount===" + count);
							string[] prizeId = new string[count];
							string[] imageUrl = new string[count];
							string[] claimStattus = new string[count];
							string[] prizeInfo = new string[count];

						for (int i = 0; i < count; i++) {
							Debug.Log ("gameonPrizecount===1" + count);
							prizeId [i] = (string)response ["GameON"] ["prize_list"] [i] ["prize_id"];
							imageUrl [i] = (string)response ["GameON"] ["prize_list"] [i] ["image"];
							claimStattus [i] = (string)response ["GameON"] ["prize_list"] [i] ["status"];
							prizeInfo [i] = (string)response ["GameON"] ["prize_list"] [i] ["prize_info"];
							showListofPrizesWon (prizeWonText, prizeId [i], imageUrl [i], claimStattus [i], prizeInfo [i]);
						}
						} else if (gameonPrizeStatus == 2) { // lost

							string PrizeText = (string)response ["GameON"] ["prize_won_msg"];
							MainMenuUI.instance.gameonOkButton.SetActive (true);
							CONTROLLER.gameonUserPreviousWonStatus = true;
							if(!MainMenuUI.instance.obj_LandingPage.activeSelf)
							{
								MainMenuUI.instance.obj_PopUp.ShowThePopup (PrizeText, 0);
								Debug.Log ("alertsserverCalled..1");
								if (MainMenuUI.instance.obj_PopUp != null) {
									MainMenuUI.instance.obj_PopUp.isfromGameonPopup = true;
								}
							}
						}
			}
			else if (status == 4) {
					// Status 4: the tournament is running but this player may not play. play is
					// forced off whatever user_regi says, yet availability is true, so the OK
					// button stays visible.
					if(MainMenuUI.instance.gameOnContest.activeSelf == false)
					{
						MainMenuUI.instance.gameOnContest.SetActive(true);
						MainMenuUI.instance.obj_LandingPage.transform.Find("00_MainScrollView").GetComponent<UIScrollView>().ResetPosition();
						MainMenuUI.instance.obj_LandingPage.transform.Find("00_MainScrollView").transform.GetChild(1).gameObject.GetComponent<UITable>().repositionNow = true;
					}
				userRegisterStatus = (string)response ["GameON"] ["user_regi"];			
						gameonPrizeStatus = response ["GameON"] ["prize_won"].AsInt;
						string tileUrl = (string)response ["GameON"] ["tile_url"];
						Debug.Log ("gameonprizesrytaus===" + tileUrl);
						this.tileUrl = tileUrl;
						string internalurl = (string)response ["GameON"] ["internal_url"];
						this.internalurl = internalurl;
						startDate = (string)response ["GameON"] [("start_date")];
						endDate = (string)response ["GameON"] ["end_date"];
						MainMenuUI.instance.gameonHomepagebannerText.text = startDate + " - " + endDate;
						startTime = (string)response ["GameON"] ["start_time"];
						endTime = (string)response ["GameON"] ["end_time"];
						// No countdown is set for this status, unlike statuses 1 and 2.
						CONTROLLER.gameonStartOrEndTime = 0;
						gameonContentHead.text = (string)response ["GameON"] ["text"] ["title"];
						gameonContentDesc.text = (string)response ["GameON"] ["text"] ["content"];

						// Here the update and maintenance flags are read after the title labels,
						// unlike the other branches; the same precedence applies.
						CONTROLLER.gameon_Rc_forceUpdateCheck = response ["GameON"] ["update"].AsInt;
						CONTROLLER.gameon_Rc_Servermaint = response ["GameON"] ["server_maintenance"].AsInt;
						if (CONTROLLER.gameon_Rc_Servermaint == 1) {
							CONTROLLER.gameon_Rc_message = (string)response ["GameON"] ["server_maintenance_msg"];
						} else if (CONTROLLER.gameon_Rc_forceUpdateCheck == 1) {
							CONTROLLER.gameon_Rc_Updatemessage = (string)response ["GameON"] ["update_msg"];
						}

						if (PlayerPrefs.HasKey ("gameontileurl")) {
							Debug.Log ("gameonTester.k====");
							string whatgamelastime = PlayerPrefs.GetString ("gameontileurl");
							if (whatgamelastime != tileUrl) {
								Debug.Log ("gameonTester.k====");
								PlayerPrefs.SetString ("gameontileurl", tileUrl);
								StartCoroutine (LoadTileurlImage (tileUrl));
							} else {
								Debug.Log ("gameonTester.k====");
								string savedimgurl = PlayerPrefs.GetString ("gameontileurl");
								StartCoroutine (LoadTileurlImage (savedimgurl));
							}
						} else {
							Debug.Log ("gameonTester.k====");
							PlayerPrefs.SetString ("gameontileurl", tileUrl);
							StartCoroutine (LoadTileurlImage (tileUrl));
						}

						if (PlayerPrefs.HasKey ("gameoninternalurl")) {
							string whatgamelastime = PlayerPrefs.GetString ("gameoninternalurl");
							if (whatgamelastime != internalurl) {
								PlayerPrefs.SetString ("gameoninternalurl", internalurl);
								StartCoroutine (LoadInternaleurlImage (internalurl));
							} else {
								string savedimgurl = PlayerPrefs.GetString ("gameoninternalurl");
								StartCoroutine (LoadInternaleurlImage (savedimgurl));
							}
						} else {
							PlayerPrefs.SetString ("gameoninternalurl", internalurl);
							StartCoroutine (LoadInternaleurlImage (internalurl));
						}

						// user_regi is still stored above, but message is not updated in this
						// branch, so it keeps any earlier text.
						canuserPlayGameon = false;
						gameonAvailableToPlay = true;
						CONTROLLER.gameonTournamentEnd = false;

						//we need server time from server not from local
						int serverTime = response ["GameON"] ["server_time"].AsInt;
						//shift server time by 19800 seconds (5.30 hrs)
						double sessions = (serverTime + 19800) - GlobalTimer.instanse.getCurrentTimeStamp ();
						PlayerPrefs.SetString (GlobalTimer.SESSIONS.GameOnTime.ToString (), sessions.ToString ());
						Debug.Log ("GlobalTimer.SESSIONS.GameOnTime.ToString()" + GlobalTimer.SESSIONS.GameOnTime.ToString ());

						if (instanse.gameonAvailableToPlay) {

							MainMenuUI.instance.gameonOkButton.SetActive (true);
						}
						else
						{
							MainMenuUI.instance.gameonOkButton.SetActive (false);
						}
					
						if (gameonPrizeStatus == 0) { //not won
							CONTROLLER.gameonUserPreviousWonStatus = false;
						} else if (gameonPrizeStatus == 1) { // won

							gameonClaimPrize.SetActive (true);
							MainMenuUI.instance.gameonOkButton.SetActive (true);
							CONTROLLER.gameonUserPreviousWonStatus = true;
							string prizeWonText = (string)response ["GameON"] ["prize_won_msg"];
							int count = response ["GameON"] ["prize_list"].Count;
							string[] prizeId = new string[count];
							string[] imageUrl = new string[count];
							string[] claimStattus = new string[count];
							string[] prizeInfo = new string[count];
							
							
							for (int i = 0; i < count; i++) {
								prizeId [i] = (string)response ["GameON"] ["prize_list"] [i] ["prize_id"];
								imageUrl [i] = (string)response ["GameON"] ["prize_list"] [i] ["image"];
								claimStattus [i] = (string)response ["GameON"] ["prize_list"] [i] ["status"];
								prizeInfo [i] = (string)response ["GameON"] ["prize_list"] [i] ["prize_info"];
								showListofPrizesWon (prizeWonText, prizeId [i], imageUrl [i], claimStattus [i], prizeInfo [i]);
							}
						} else if (gameonPrizeStatus == 2) { // lost

							string PrizeText = (string)response ["GameON"] ["prize_won_msg"];
							MainMenuUI.instance.gameonOkButton.SetActive (true);
							CONTROLLER.gameonUserPreviousWonStatus = true;
							if(!MainMenuUI.instance.obj_LandingPage.activeSelf)
							{
								MainMenuUI.instance.obj_PopUp.ShowThePopup (PrizeText, 0);
								Debug.Log ("alertsserverCalled..1");
								if (MainMenuUI.instance.obj_PopUp != null) {
									MainMenuUI.instance.obj_PopUp.isfromGameonPopup = true;
								}
							}
						}
				}
			//no gameon today.
			else if (status == 0) {
					// Status 0: hide the panel if it is showing, reset the landing layout, and end
					// the coroutine. No CONTROLLER or PlayerPrefs state is changed.
					if(MainMenuUI.instance.gameOnContest.activeSelf == true)
					{
						MainMenuUI.instance.gameOnContest.SetActive(false);
						MainMenuUI.instance.obj_LandingPage.transform.Find("00_MainScrollView").GetComponent<UIScrollView>().ResetPosition();
						MainMenuUI.instance.obj_LandingPage.transform.Find("00_MainScrollView").transform.GetChild(1).gameObject.GetComponent<UITable>().repositionNow = true;
					}
					yield break;
				}
		}
	}

	/// <summary>
	/// Downloads one prize picture and hands it to the grid row at index. The row is looked up only
	/// after the download finishes, so index must still point at the same row by then.
	/// </summary>
	public IEnumerator loadPrizeImage(string url, int index)
	{
		// The 4x4 size is only a starting point; LoadImageIntoTexture resizes the texture to the
		// downloaded image.
		Texture2D ProfilePic2D 		= new Texture2D (4, 4, TextureFormat.ARGB32, false);
		WWW www = new WWW (url);
		yield return www;
		if(www.isDone)
		{
			// On any error nothing is applied, so the row keeps whatever picture the prefab had.
			if (www.error == null || www.error == string.Empty)
			{
				www.LoadImageIntoTexture(ProfilePic2D);
				GameonClaimPrize gc = uiGridItems [index].GetComponent<GameonClaimPrize>();
				gc.UpdateGameonPrizePic (ProfilePic2D);
			}	
		}
	}

	/// <summary>
	/// Adds one prize row: clone the template under the grid, record it in uiGridItems, fill its
	/// text, and start the image download if a URL is given. The grid and scroll view are then told
	/// to lay out again.
	/// </summary>
	public void showListofPrizesWon(string msg, string id, string url, string claimStatus, string prizeinfo)
	{
		claimPrizeText.text = msg;
		NGUITools.SetActive(contentPrefab3, true);
		GameObject newObject3 = NGUITools.AddChild(myGrid.gameObject, contentPrefab3);
		uiGridItems.Add (newObject3);
		Debug.Log (uiGridItems.Count);
		GameonClaimPrize item3 = newObject3.GetComponent<GameonClaimPrize> ();
		item3.GameonUpdateContent (id, claimStatus, prizeinfo);

		// URLs of five characters or fewer are treated as missing, so a null or short value leaves
		// the row without a downloaded picture.
		if (url != null && url.Length > 5) {
			// uiGridItems.Count - 1 is the index of the row just added. With two rows already
			// present the new row is at 2, and the download lands on it even if later rows are
			// added first.
			StartCoroutine(loadPrizeImage (url, uiGridItems.Count - 1));
		} 
		// The template is hidden again right after cloning, so it never shows in the grid itself.
		NGUITools.SetActive(contentPrefab3, false);
		myGrid.repositionNow = true;

		// Resetting the scroll view after each row scrolls the list back to its start as it grows.
		scrollviewComponent.ResetPosition();
	}

	/// <summary>
	/// Downloads the banner image into the homepage banner texture. The second banner label is
	/// cleared when the download ends, whether or not it succeeded.
	/// </summary>
	public IEnumerator LoadTileurlImage(string url)
	{
		Texture2D ProfilePic2D 		= new Texture2D (4, 4, TextureFormat.ARGB32, false);
		WWW www = new WWW (url);
		yield return www;
		if(www.isDone)
		{
			if (www.error == null || www.error == string.Empty)
			{
				www.LoadImageIntoTexture(ProfilePic2D);
				MainMenuUI.instance.gameonHomepageBanner.mainTexture  = ProfilePic2D;
			}	
		}
		MainMenuUI.instance.gameonHomepagebannerText1.text = string.Empty;
	}
	/// <summary>
	/// Same download pattern for the prize image on the homepage; on error the current texture is
	/// left in place and no label is touched.
	/// </summary>
	public IEnumerator LoadInternaleurlImage(string url)
	{
		Texture2D ProfilePic2D 		= new Texture2D (4, 4, TextureFormat.ARGB32, false);
		WWW www = new WWW (url);
		yield return www;
		if(www.isDone)
		{
			if (www.error == null || www.error == string.Empty)
			{
				www.LoadImageIntoTexture(ProfilePic2D);
				MainMenuUI.instance.gameonHomepagePrizeTexture.mainTexture  = ProfilePic2D;
			}	
		}
	}

	/// <summary>
	/// Picks the countdown target by comparing the current time with startDate and endDate, both
	/// parsed as whole numbers. Example: time 500 with start "600" gives "STARTS IN " and target
	/// 600; time 700 gives "ENDS IN " with endDate as the target. Times after endDate still take
	/// the else branch.
	/// </summary>
	private void gameonBannerUpdate()
	{
		int newTime = CONTROLLER.currentTime;
		Debug.Log("systemCurr-time" + newTime+ "/"+ startDate + "/"  + endDate);
		// int.Parse throws unless both dates hold whole numbers; status 1 and 2 replies fill these
		// fields.
		int startDateInt = int.Parse(startDate);
		int endDateInt = int.Parse(endDate);
		if(newTime < startDateInt)
		{
			CONTROLLER.gameonTournamentEnd = false;
			CONTROLLER.gameonStartOrEndTime = startDateInt;
			MainMenuUI.instance.tagText = "STARTS IN ";
			MainMenuUI.instance.gameonHomepagebannerText1.text = string.Empty;
		}
		else
		{
			CONTROLLER.gameonTournamentEnd = false;
			CONTROLLER.gameonStartOrEndTime = endDateInt;
			MainMenuUI.instance.tagText = "ENDS IN ";
			MainMenuUI.instance.gameonHomepagebannerText1.text = string.Empty;
		}
	}

	/// <summary>
	/// Runs both calls in its first step and then ends, so starting it as a coroutine adds no
	/// waiting; the loading object is hidden right after the tournament is entered.
	/// </summary>
	public IEnumerator gameonEnterTournament()
	{
		MainMenuUI.instance.enterGameOnTournament();
		MainMenuUI.instance.gameOnLoading.SetActive(false);
		yield break;
	}
}
