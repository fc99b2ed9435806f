/*
 * Reports game restarts to analytics and builds the main menu's challenge alert list. The restart
 * reporter reads shared CONTROLLER flags and logs one event per mode plus at most one detailed
 * event. For alerts, alertMsgFromServer destroys the rows stored in alertGridItems and starts the
 * challengeAlerts coroutine. That coroutine posts the user id to the game server, parses the JSON
 * reply into parallel string arrays and calls alertList once for each alert it recognises.
 * alertList clones the hidden alertPrefab into the grid and records the clone, and because it only
 * appends, the old rows must be cleared before each fetch.
 */
using System;
using System.Collections;
using System.Globalization;
using SimpleJSON;
using UnityEngine;

public partial class MainMenuUI : MonoBehaviour
{
    /// <summary>
    /// Logs restart analytics from the global CONTROLLER state and logs nothing when there is no
    /// connection. A challenge-a-friend game logs one event and stops. Other games log a coarse
    /// event for home modes 1, 2 and 4, then walk an else-if chain where the first match logs one
    /// detailed event. For example, home mode 2, gameModeIndex 1, singleAndMultiplayerMode 1 and no
    /// multiplayer logs "TN_RESTART" and then "TN_SP_M_RESTART".
    /// </summary>
    void callRestartFirebaseEvent()
    {
      if (instance.checkTheInternet())
      {
        // Challenge-a-friend restarts skip every mode-specific event below, so they appear under
        // only one name.
        if (CONTROLLER.isFromChallengeAFriend == true)
        {
          AnalyticsController.Instance.FirebaselogEventNew("CAF_RESTART");
        }
        else
        {
          // Home mode 3 has no coarse event here, so it is reported only through its online branch
          // further down.
          if (CONTROLLER.homePagegameMode == 1)
          {
            AnalyticsController.Instance.FirebaselogEventNew("QP_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 2)
          {
            AnalyticsController.Instance.FirebaselogEventNew("TN_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 4)
          {
            AnalyticsController.Instance.FirebaselogEventNew("BZ_RESTART");
          }

          // Single and Multiplayer Analytics
          if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && CONTROLLER.isMultiPlayer == false && CONTROLLER.isFromChallengeAFriend == false)
          {
            AnalyticsController.Instance.FirebaselogEventNew("QP_SP_RESTART");
            AnalyticsController.Instance.FirebaselogEventParameter("Quick_play","Quick_play_Action","QP_SP_E_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && CONTROLLER.isMultiPlayer == false && CONTROLLER.isFromChallengeAFriend == false)
          {
            AnalyticsController.Instance.FirebaselogEventNew("QP_SP_RESTART");
            AnalyticsController.Instance.FirebaselogEventParameter("Quick_play","Quick_play_Action","QP_SP_M_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && CONTROLLER.isMultiPlayer == false && CONTROLLER.isFromChallengeAFriend == false)
          {
            AnalyticsController.Instance.FirebaselogEventNew("QP_SP_RESTART");
            AnalyticsController.Instance.FirebaselogEventParameter("Quick_play","Quick_play_Action","QP_SP_H_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer == true && CONTROLLER.isFromChallengeAFriend == false && PhotonBoltScript.isMultiplayer == true)
          {
            AnalyticsController.Instance.FirebaselogEventNew("QP_LM_RESTART");
            AnalyticsController.Instance.FirebaselogEventParameter("Quick_play","Quick_play_Action","QP_LM_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer == true && isLocalMultiplayer && CONTROLLER.isFromChallengeAFriend == false && PhotonBoltScript.isMultiplayer == true)
          { 
            AnalyticsController.Instance.FirebaselogEventNew("QP_LM_RESTART");
            AnalyticsController.Instance.FirebaselogEventParameter("Quick_play","Quick_play_Action","QP_LM_RESTART");
          }

          else if ((CONTROLLER.isMultiPlayer && CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 2) || (CONTROLLER.FakePlayer && CONTROLLER.homePagegameMode == 1 && CONTROLLER.singleAndMultiplayerMode == 2))
          {
            AnalyticsController.Instance.FirebaselogEventNew("QP_OM_RESTART");
            AnalyticsController.Instance.FirebaselogEventParameter("Quick_play","Quick_play_Action","QP_OM_RESTART");
          }


          else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && CONTROLLER.isMultiPlayer == false && CONTROLLER.isFromChallengeAFriend == false)
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","TN_SP_E_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && CONTROLLER.isMultiPlayer == false && CONTROLLER.isFromChallengeAFriend == false)
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","TN_SP_M_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && CONTROLLER.isMultiPlayer == false && CONTROLLER.isFromChallengeAFriend == false)
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","TN_SP_H_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer == true && CONTROLLER.isFromChallengeAFriend == false && PhotonBoltScript.isMultiplayer == true)
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","TN_LM_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer == true && isLocalMultiplayer && CONTROLLER.isFromChallengeAFriend == false && PhotonBoltScript.isMultiplayer == true)
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","TN_LM_RESTART");
          }

          else if ((CONTROLLER.isMultiPlayer && CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 2) || (CONTROLLER.FakePlayer && CONTROLLER.homePagegameMode == 2 && CONTROLLER.singleAndMultiplayerMode == 2))
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","TN_OM_RESTART");
          }

          else if ((CONTROLLER.isMultiPlayer && CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 2) || (CONTROLLER.FakePlayer && CONTROLLER.homePagegameMode == 3 && CONTROLLER.singleAndMultiplayerMode == 2))
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","TS_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 0 && CONTROLLER.singleAndMultiplayerMode == 1 && CONTROLLER.isMultiPlayer == false && CONTROLLER.isFromChallengeAFriend == false)
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","BZ_SP_E_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 1 && CONTROLLER.singleAndMultiplayerMode == 1 && CONTROLLER.isMultiPlayer == false && CONTROLLER.isFromChallengeAFriend == false)
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","BZ_SP_M_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.gameModeIndex == 2 && CONTROLLER.singleAndMultiplayerMode == 1 && CONTROLLER.isMultiPlayer == false && CONTROLLER.isFromChallengeAFriend == false)
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","BZ_SP_H_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 1 && CONTROLLER.isMultiPlayer == true && CONTROLLER.isFromChallengeAFriend == false && PhotonBoltScript.isMultiplayer == true)
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","BZ_LM_RESTART");
          }

          else if (CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 3 && CONTROLLER.localMultiplayerMode == 2 && CONTROLLER.isMultiPlayer == true && isLocalMultiplayer && CONTROLLER.isFromChallengeAFriend == false && PhotonBoltScript.isMultiplayer == true)
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","BZ_LM_RESTART");
          }

          else if ((CONTROLLER.isMultiPlayer && CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 2) || (CONTROLLER.FakePlayer && CONTROLLER.homePagegameMode == 4 && CONTROLLER.singleAndMultiplayerMode == 2))
          {
            AnalyticsController.Instance.FirebaselogEventParameter("Other_Modes","Other_Modes_Action","BZ_OM_RESTART");
          }
        }
      }
    }

  
/// <summary>
/// Copies the configured challenge delay into delayForChallenge before the panel is shown, so
/// anything reading it while the panel is open sees the current setting.
/// </summary>
public void showChallengeAlerts()
    {
        delayForChallenge = CONTROLLER.delayChallenge;
        challengeAlertpanel.SetActive(true);
    }

    /// <summary>
    /// Adds one alert row to the grid. The type chooses the button label: 0 send challenge, 1 take
    /// up, 2 add friend, 3 re-challenge and 4 challenge now. Any other type keeps whatever label
    /// UpdateContent set.
    /// </summary>
    public void alertList(string name, string alertContent, string aID, int type, string friendId, string friendSignedBy,
                          string nwid, string GameType)
    {
        // The template is switched on only long enough to clone it, so the new child starts active
        // while the template itself stays hidden.
        NGUITools.SetActive(alertPrefab, true);
        GameObject alertInstance = NGUITools.AddChild(alertGrid.gameObject, alertPrefab);
        // Recorded so that alertMsgFromServer can destroy this row before the next fetch, since
        // rows are only ever appended here.
        alertGridItems.Add(alertInstance);
        ChallengeAlertItems alertItems = alertInstance.GetComponent<ChallengeAlertItems>();
        if (CONTROLLER.signedBy == 0)
        {
            alertItems.UpdateContent(name, alertContent, aID, type, friendId, friendSignedBy, nwid, GameType);
        }
        else
        {
            alertItems.UpdateContent(name, alertContent, aID, type, friendId, friendSignedBy, nwid, GameType);
        }

        if (type == 0)
        {
            alertItems.UpdateContent("SEND CHALLENGE");
        }

        if (type == 1)
        {
            alertItems.UpdateContent("TAKE UP!");
        }

        if (type == 2)
        {
            alertItems.UpdateContent("ADD AS FRIEND");
        }

        if (type == 3)
        {
            alertItems.UpdateContent("RE-CHALLENGE");
        }

        if (type == 4)
        {
            alertItems.UpdateContent("CHALLENGE NOW");
        }

        // Hides the template again, then asks the grid to lay out the new child and scrolls the
        // view back to its start.
        NGUITools.SetActive(alertPrefab, false);
        alertGrid.repositionNow = true;
        scrollviewComponent.ResetPosition();
    }


    //Alert list functionality
    public IEnumerator challengeAlerts()
    {
        WWWForm alerts = new WWWForm();
        alerts.AddField("action", "alerts");
        alerts.AddField("userid", CONTROLLER.solviraUserID);
        WWW alertDLwww = new WWW("https://game-server.example/unity/unity.php", alerts);
        yield return alertDLwww;
        if (string.IsNullOrEmpty(alertDLwww.error))
        {
            JSONNode alertVal = JSON.Parse(alertDLwww.text);
            int alertsReturnStatus = alertVal["alerts"]["status"].AsInt;
            if (alertsReturnStatus == 1)
            {
                // The badge count is the length of the server list, including entries whose ntype
                // and mtype pair matches none of the cases below and so gets no row.
                aCount = 0;
                aCount = alertVal["alerts"]["list"].Count;


                if (aCount == 0)
                {
                    noAlerts.text = "No Alerts To Show";
                    alertCircle.SetActive(false);
                    clearAll.SetActive(false);
                }
                else
                {
                    noAlerts.text = string.Empty;
                    alertCircle.SetActive(true);
                    clearAll.SetActive(true);
                }

                string alertIcount = aCount.ToString();
                alertCount.text = alertIcount;
                // Fresh parallel arrays, one slot per list entry, replace those from any earlier
                // fetch. Index i in every array describes the same alert.
                ntype = new string[aCount];
                mtype = new string[aCount];
                name = new string[aCount];
                aID = new string[aCount];
                friendID = new string[aCount];
                friendSignedBy = new string[aCount];
                currentTimeInServer = new string[aCount];
                friendsNwid = new string[aCount];
                ctype = new string[aCount];

                for (int i = 0; i < aCount; i++)
                {
                    ntype[i] = alertVal["alerts"]["list"][i]["ntype"];
                    mtype[i] = alertVal["alerts"]["list"][i]["mtype"];
                    name[i] = alertVal["alerts"]["list"][i]["name"];
                    aID[i] = alertVal["alerts"]["list"][i]["aid"];
                    friendID[i] = alertVal["alerts"]["list"][i]["friendid"];
                    friendSignedBy[i] = alertVal["alerts"]["list"][i]["friendsignedby"];
                    friendsNwid[i] = alertVal["alerts"]["list"][i]["friendnwid"];
                    currentTimeInServer[i] = alertVal["alerts"]["list"][i]["createdOn"];
                    ctype[i] = alertVal["alerts"]["list"][i]["ctype"];
                    // Each ntype and mtype pair maps to the row type passed to alertList. Friend
                    // added and friend signed up give type 0, a declined challenge gives type 3
                    // and a received challenge gives type 4.
                    if (ntype[i] == "1" && mtype[i] == "1") // you have been added as friend.
                    {
                        alertList(name[i], name[i] + " has added you as friend", aID[i], 0, friendID[i],
                                  friendSignedBy[i], friendsNwid[i], ctype[i]);
                    }

                    if (ntype[i] == "2" && mtype[i] == "3") //your challenge is declined.
                    {
                        alertList(name[i], name[i] + " has declined your challenge", aID[i], 3, friendID[i],
                                  friendSignedBy[i], friendsNwid[i], ctype[i]);
                    }

                    if (ntype[i] == "2" && mtype[i] == "1") //your have recieved a challenge.
                    {
                        // createdOn is read as Unix seconds with the invariant culture, so a
                        // decimal point parses the same on every device locale. A missing or
                        // non-numeric value makes double.Parse throw, which ends the coroutine
                        // partway through the list.
                        currentTimeInServer[i] = alertVal["alerts"]["list"][i]["createdOn"];
                        double serverTimeInDoubleFormat = double.Parse(currentTimeInServer[i],
                                                                       CultureInfo.InvariantCulture);
                        DateTime serverCurrentTime = new DateTime(1970, 1, 1).AddSeconds(serverTimeInDoubleFormat);

                        // Current time as seconds since 1970 UTC, turned back into a DateTime so
                        // both sides of the subtraction share the same epoch base.
                        double unixTimestamp = (System.DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
                        DateTime destination = new DateTime(1970, 1, 1).AddSeconds(unixTimestamp);

                        // Whole seconds elapsed since the challenge was created, with the fraction
                        // dropped by the int cast.
                        int diff = (int)(destination - serverCurrentTime).TotalSeconds;

                        // Only challenges from the last two minutes count as live. A challenge
                        // created 90 seconds ago gives diff 90 and shows "got", while 121 seconds,
                        // or a creation time in the future (diff at or below 0), shows "missed".
                        if (diff <= 120 && diff > 0)
                        {
                            alertList(name[i], "You got A challenge from " + name[i], aID[i], 4, friendID[i],
                                      friendSignedBy[i], friendsNwid[i], ctype[i]);
                        }

                        else
                        {
                            alertList(name[i], "You missed A challenge from " + name[i], aID[i], 4, friendID[i],
                                      friendSignedBy[i], friendsNwid[i], ctype[i]);
                        }
                    }

                    if (ntype[i] == "3" && mtype[i] == "1") // your friend is signedup
                    {
                        alertList(name[i], "Your friend " + name[i] + " has joined Real Carrom", aID[i], 0,
                                  friendID[i], friendSignedBy[i], friendsNwid[i], ctype[i]);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Refreshes the alert list by destroying the old rows first and then starting the fetch.
    /// Without this clear, each refresh would append duplicates, because alertList never removes
    /// rows.
    /// </summary>
    public void alertMsgFromServer()
    {
        if (alertGridItems != null)
        {
            foreach (GameObject alertGridItemsDestroy in alertGridItems)
            {
                NGUITools.Destroy(alertGridItemsDestroy);
                // The count text is blanked only when there was at least one old row. The
                // coroutine writes the new count only if the server answers with status 1.
                alertCount.text = string.Empty;
            }

            alertGridItems.Clear();
        }


        StartCoroutine(challengeAlerts());
    }

    /// <summary>
    /// Asks the ad agent to refresh its events, but only while a connection is available.
    /// </summary>
    public void RefreshAds()
    {
      if (checkTheInternet())
      {
        GreedyGame.Runtime.GreedyGameAgent.Instance.startEventRefresh();
      }
    }
}
