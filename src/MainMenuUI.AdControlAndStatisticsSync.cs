using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;
using UnityEngine.SocialPlatforms;
#if UNITY_ANDROID || UNITY_IOS || UNITY_WSA_10_0
using Facebook.Unity;
using CodeStage.AntiCheat.ObscuredTypes;

public partial class MainMenuUI : MonoBehaviour
{

	IEnumerator GetAdControl()
	{
		if (CONTROLLER.isGetAdControlCalled == false) {
			WWWForm newForm = new WWWForm ();
			string url = "GetAdControl";
			newForm.AddField ("action", url);
			newForm.AddField ("userid", "0");
			WWW www = new WWW ("https://www.boardgameserver.example/mini2/unity/unity.php", newForm);
			yield return www;
			if (!string.IsNullOrEmpty (www.error)) {
			} else {
				SimpleJSON.JSONNode N = SimpleJSON.JSONNode.Parse (www.text);

				string getAdControlStatus = (string)N [url] ["status"];
				if (getAdControlStatus.Equals ("1")) {
					if (CONTROLLER.isGetAdControlCalled == false) {
						string getAdControlResultControl = (string)N [url] ["controls"];

						string[] getAdControlResultControlSplit = getAdControlResultControl.Split (char.Parse ("|"));

						CONTROLLER.mopubBannerAd = false;
						CONTROLLER.mopubInterstialAd = false;

						CONTROLLER.fbMainMenuAd1 = false;
						CONTROLLER.fbMainMenuAd2 = false;
						CONTROLLER.fbMainMenuAd3 = false;

						CONTROLLER.fbQuickPlayAD = false;

						CONTROLLER.fbCoinSelectionAD = false;
						CONTROLLER.fbStrikerSelectionAD1 = false;
						CONTROLLER.fbStrikerSelectionAD2 = false;
						CONTROLLER.fbStrikerSelectionAD3 = false;
						CONTROLLER.fbStrikerSelectionAD4 = false;
						CONTROLLER.fbStrikerSelectionAD5 = false;
						CONTROLLER.fbStrikerSelectionAD6 = false;
						CONTROLLER.fbBoardSelectionAD1 = false;
						CONTROLLER.fbBoardSelectionAD2 = false;
						CONTROLLER.fbBoardSelectionAD3 = false;
						CONTROLLER.fbBoardSelectionAD4 = false;

						CONTROLLER.ServerVersion = 0;
						CONTROLLER.isForcedUpdate = false;
						CONTROLLER.isGameForcedUpdate = false;

						CONTROLLER.isGetAdControlCalled = true;

						if (getAdControlResultControlSplit.Length >= 19) {
							if (getAdControlResultControlSplit [0] == "1") {
								CONTROLLER.fbMainMenuAd1 = true;
							}
							if (getAdControlResultControlSplit [1] == "1") {
								CONTROLLER.fbMainMenuAd2 = true;
							}
							if (getAdControlResultControlSplit [2] == "1") {
								CONTROLLER.fbMainMenuAd3 = true;
							}
							if (getAdControlResultControlSplit [3] == "1") {
								CONTROLLER.fbQuickPlayAD = true;
							}			
							if (getAdControlResultControlSplit [4] == "1") {
								CONTROLLER.fbCoinSelectionAD = true;
							}
							if (getAdControlResultControlSplit [5] == "1") {
								CONTROLLER.fbStrikerSelectionAD1 = true;
							}
							if (getAdControlResultControlSplit [6] == "1") {
								CONTROLLER.fbStrikerSelectionAD2 = true;
							}	
							if (getAdControlResultControlSplit [7] == "1") {
								CONTROLLER.fbStrikerSelectionAD3 = true;
							}
							if (getAdControlResultControlSplit [8] == "1") {
								CONTROLLER.fbStrikerSelectionAD4 = true;
							}	
							if (getAdControlResultControlSplit [9] == "1") {
								CONTROLLER.fbStrikerSelectionAD5 = true;
							}
							if (getAdControlResultControlSplit [10] == "1") {
								CONTROLLER.fbStrikerSelectionAD6 = true;
							}
							if (getAdControlResultControlSplit [11] == "1") {
								CONTROLLER.mopubBannerAd = true;
							}
							if (getAdControlResultControlSplit [12] == "1") {
								CONTROLLER.mopubInterstialAd = true;
								Singleton<AdIntegrate>.instance.RequestInterestialAd ();
							}
							if (getAdControlResultControlSplit.Length > 14) {
								CONTROLLER.AdCoinsValue = int.Parse (getAdControlResultControlSplit [14]);
							}
							CONTROLLER.ServerVersion = int.Parse (getAdControlResultControlSplit [13]);

							if (getAdControlResultControlSplit [15] != null && getAdControlResultControlSplit [15] == "1" && CONTROLLER.TargetPlatform == "android") {
								//show forced update
								CONTROLLER.isForcedUpdate = true;
								if (N [url] ["update_text"] != null) {
									CONTROLLER.isForcedUpdateString = (string)N [url] ["update_text"];
								}
							}
							if (getAdControlResultControlSplit [16] != null && getAdControlResultControlSplit [16] == "1" && CONTROLLER.TargetPlatform == "ios") {
								//show forced update
								CONTROLLER.isForcedUpdate = true;
								if (N [url] ["update_text"] != null) {
									CONTROLLER.isForcedUpdateString = (string)N [url] ["update_text"];
								}
							}
							if (CONTROLLER.ServerVersion > 50 && CONTROLLER.isForcedUpdate == true) {
								CONTROLLER.isGameForcedUpdate = true;
							}
							if (getAdControlResultControlSplit [17] != null) {
								CONTROLLER.adServingCount = int.Parse (getAdControlResultControlSplit [17]);
							}
							if (getAdControlResultControlSplit [18] != null && getAdControlResultControlSplit [18] == "1") {
								CONTROLLER.adServingForSp = true;
							}	
							if (getAdControlResultControlSplit.Length > 19 && getAdControlResultControlSplit [19] != null && getAdControlResultControlSplit [19] == "1") {
								CONTROLLER.adServingForMp = true;
							}
							CONTROLLER.isOnAvaiableGreedy = false;
							if (getAdControlResultControlSplit.Length > 20 && getAdControlResultControlSplit [20] != null && getAdControlResultControlSplit [20] == "1") {
								CONTROLLER.isOnAvaiableGreedy = true;
							}	

							if (getAdControlResultControlSplit.Length > 21) {
								if (getAdControlResultControlSplit [21] != null && getAdControlResultControlSplit [21] == "1") {
									CONTROLLER.fbBoardSelectionAD1 = true;
								}
							}
							if (getAdControlResultControlSplit.Length > 22) {
								if (getAdControlResultControlSplit [22] != null && getAdControlResultControlSplit [22] == "1") {
									CONTROLLER.fbBoardSelectionAD2 = true;
								}
							}
							if (getAdControlResultControlSplit.Length > 23) {
								if (getAdControlResultControlSplit [23] != null && getAdControlResultControlSplit [23] == "1") {
									CONTROLLER.fbBoardSelectionAD3 = true;
								}
							}
							if (getAdControlResultControlSplit.Length > 24) {
								if (getAdControlResultControlSplit [24] != null && getAdControlResultControlSplit [24] == "1") {
									CONTROLLER.fbBoardSelectionAD4 = true;
								}
							}
						}
					}
				}
			}
		}
	}

	IEnumerator SynchUserStatistics()
	{
		int retryCount = 10;

		if (googlePlayScript.isOfflineSynching) {
			achivementScript.screenLoading.SetActive (true);
			while (googlePlayScript.isOfflineSynching && retryCount > 0) {
				retryCount--;
				yield return new WaitForSeconds (2f);
			}
			yield return new WaitForSeconds (2f);
		}
		achivementScript.screenLoading.SetActive (false);
		if (GoogleRealTime.isSigned) {
			WWWForm newForm = new WWWForm ();
			newForm.AddField ("action", "GetStatistics");
			newForm.AddField ("userid", CONTROLLER.solviraUserID);
			WWW www = new WWW ("https://www.boardgameserver.example/mini2/unity/unity.php", newForm);
			yield return www;
			if (!string.IsNullOrEmpty (www.error)) {
			} else {
				SimpleJSON.JSONNode N = SimpleJSON.JSONNode.Parse (www.text);

				string GetStatisticsStatus = (string)N ["GetStatistics"] ["status"];
				if (GetStatisticsStatus.Equals ("1")) {
					string GetStatisticsResult = (string)N ["GetStatistics"] ["statistics"];
					string[] GetStatisticsResultSplit = GetStatisticsResult.Split (char.Parse ("|"));
					CONTROLLER.WHITESLAMCount = GetStatisticsResultSplit [0];
					CONTROLLER.BLACKSLAMCount = GetStatisticsResultSplit [1];
					CONTROLLER.ALLCORNERCount = GetStatisticsResultSplit [2];
					CONTROLLER.KINGCORNERCount = GetStatisticsResultSplit [3];
					CONTROLLER.COVERQUEENCount = GetStatisticsResultSplit [4];
					CONTROLLER.WINSTREAKCount = GetStatisticsResultSplit [5];

					string GetStatisticsmatcheswon = (string)N ["GetStatistics"] ["matcheswon"];
					string GetStatisticsxp = (string)N ["GetStatistics"] ["xp"];
					CONTROLLER.xpValue = GetStatisticsxp;
					string GetStatisticsmatchesplayed = (string)N ["GetStatistics"] ["matchesplayed"];
					CONTROLLER.GAMESWON = GetStatisticsmatcheswon + " (out of " + GetStatisticsmatchesplayed + ")";
					achivementScript.SetTheStatistics ();
					if (obj_Result.activeSelf) {
						googlePlayScript.submitTheAchievementIntoGoogle ();
					}
				}
			}

		}
	}


	public IEnumerator SyncMatchResultFinal(ObscuredInt earnedxp)
	{
		if (CONTROLLER.FakePlayer) {
			FriendsListScript.opponentId = "none";
			FriendsListScript.opponentNwUserId = "none";
		}
		offlineEarnedXp (earnedxp);
		string statisticsString = CONTROLLER.WHITESLAM + "|" + CONTROLLER.BLACKSLAM + "|" + CONTROLLER.ALLCORNER + "|" + CONTROLLER.KINGCORNER + "|" + CONTROLLER.COVERQUEEN + "|" + CONTROLLER.WINSTREAK;
		if (CONTROLLER.signedBy == 0) {
			googlePlayScript.submitTheScore ();
		}
		bool syncIt = false;
		if (FriendsListScript.opponentNwUserId == null || FriendsListScript.opponentNwUserId == string.Empty||FriendsListScript.opponentId==string.Empty || FriendsListScript.opponentId == null) {
			FriendsListScript.opponentNwUserId = string.Empty;
			FriendsListScript.opponentId = string.Empty;
		}

		if (GoogleRealTime.isSigned  && CONTROLLER.solviraUserID != null && CONTROLLER.solviraUserID != string.Empty && CONTROLLER.solviraUserID != "null") {
			WWWForm newForm1 = new WWWForm ();
			string url1 = "MatchSyncNew";
			newForm1.AddField ("action", url1);
			newForm1.AddField ("userid", CONTROLLER.solviraUserID);
			newForm1.AddField ("opponentid", FriendsListScript.opponentNwUserId);
			newForm1.AddField ("oppnwid", FriendsListScript.opponentNwUserId);
			newForm1.AddField ("result", CONTROLLER.MATCHRESULT);
			string statistics = CONTROLLER.WHITESLAM + "|" + CONTROLLER.BLACKSLAM + "|" + CONTROLLER.ALLCORNER + "|" + CONTROLLER.KINGCORNER + "|" + CONTROLLER.COVERQUEEN + "|" + CONTROLLER.WINSTREAK;

			newForm1.AddField ("statistics", statistics);


			newForm1.AddField ("coins", CONTROLLER.coinsValue);
			newForm1.AddField ("xp", earnedxp.ToString());
			WWW www1 = new WWW ("https://www.boardgameserver.example/mini2/unity/unity.php", newForm1);
			yield return www1;
			if (!string.IsNullOrEmpty (www1.error)) {
				syncIt = true;
			} else {
				SimpleJSON.JSONNode N = SimpleJSON.JSONNode.Parse (www1.text);

				string MatchSyncNewstatus = (string)N ["MatchSyncNew"] ["status"];
				if (MatchSyncNewstatus.Equals ("1")) {
					StartCoroutine (UpdateCoinsInServer ());
					int j = 0;
					j = N ["MatchSyncNew"] ["list"].Count;
					if (j == 1) {
						particleAnim.SetActive (true);
						ps = particleAnim.GetComponent<ParticleSystem> ();
						ps.Play ();
						Invoke ("StopParticleEffectForSurpassedYourFriend", 0.8f);

						surpassedYourFriend.SetActive (true);
						for (int k = 0; k < j; k++) {
							buddyIds = (string)N ["MatchSyncNew"] ["list"] [k] ["id"];
							buddyName = (string)N ["MatchSyncNew"] ["list"] [k] ["name"];
							buddyUrl = (string)N ["MatchSyncNew"] ["list"] [k] ["image"];
							buddyXP = (string)N ["MatchSyncNew"] ["list"] [k] ["xp"];
							CONTROLLER.surpassedFriendname = buddyName;
							FriendsListItem buddy = buddyPrefab.GetComponent<FriendsListItem> ();
							FriendsListItem user = userPrefab.GetComponent<FriendsListItem> ();
							buddy.UpdateContent (buddyName, buddyXP);
							user.UpdateContent (CONTROLLER.UserName,CONTROLLER.xpValue);
							StartCoroutine (LoadBuddyImage (buddyUrl));
							StartCoroutine (LoadUserImage (CONTROLLER.UserImageUrl));
						}
					}
				} else {
					syncIt = true;
				}
			}
		} else {
			syncIt = true;
		}
		if (syncIt) {
			
			string strRes = DateTime.Now.ToString ("dd-MM-yyyy");
			string delimiter = "@";
			string delimitDate = "$";
			string appenStringResult = string.Empty;
			int syncWinCount = 0;
			int syncLoseCount = 0;
			int syncEarnedXP = 0;
			if (PlayerPrefs.HasKey ("MATCHRESULT")) {
				string previousString = PlayerPrefs.GetString ("MATCHRESULT");
				if (previousString.Contains (strRes)) {
					string[] splitDelimiter = previousString.Split (char.Parse (delimiter));
					for (byte dSplit = 0; dSplit < splitDelimiter.Length; dSplit++) {
						if (splitDelimiter [dSplit].Contains (strRes)) {
							string[] splitDelmtDate = splitDelimiter [dSplit].Split (char.Parse (delimitDate));
							string[] winLosecount = splitDelmtDate [1].Split (char.Parse ("|"));
							syncWinCount = int.Parse (winLosecount [0]);
							syncLoseCount = int.Parse (winLosecount [1]);
							syncEarnedXP = int.Parse (winLosecount [2])+(int)earnedxp;
							if (CONTROLLER.MATCHRESULT == "1") {
								syncWinCount++;
							} else {
								syncLoseCount++;
							}
							splitDelimiter [dSplit] = strRes + delimitDate + syncWinCount + "|" + syncLoseCount+"|"+syncEarnedXP;
						}
						 
						if (dSplit == 0) {
							appenStringResult = splitDelimiter [dSplit];
						} else {
							appenStringResult = appenStringResult + delimiter + splitDelimiter [dSplit];
						}

					}

				} else {
					syncEarnedXP = (int)earnedxp;
					if (CONTROLLER.MATCHRESULT == "1") {
						syncWinCount = 1;
					} else {
						syncLoseCount = 1;
					}
					appenStringResult = previousString + delimiter + strRes + delimitDate + syncWinCount + "|" + syncLoseCount+"|" + syncEarnedXP;
				}
			} else {
				syncEarnedXP = (int)earnedxp;
				if (CONTROLLER.MATCHRESULT == "1") {
					syncWinCount = 1;
				} else {
					syncLoseCount = 1;
				}
				appenStringResult = strRes + delimitDate + syncWinCount + "|" + syncLoseCount+"|" + syncEarnedXP;
			}
			PlayerPrefs.SetString ("MATCHRESULT", appenStringResult);


			// for Statistics
			string statisticsDates = string.Empty;
			int statWHITESLAM, statBLACKSLAM, statALLCORNER, statKINGCORNER, statCOVERQUEEN, statWINSTREAK;
			statWHITESLAM = statBLACKSLAM = statALLCORNER = statKINGCORNER = statCOVERQUEEN = statWINSTREAK = 0;
			if (PlayerPrefs.HasKey ("STATISTICS")) {
				string previousString = PlayerPrefs.GetString ("STATISTICS");
				if (previousString.Contains (strRes)) {
					string[] splitDelimiter = previousString.Split (char.Parse (delimiter));
					for (byte dSplit = 0; dSplit < splitDelimiter.Length; dSplit++) {
						if (splitDelimiter [dSplit].Contains (strRes)) {
							string[] splitDelmtDate = splitDelimiter [dSplit].Split (char.Parse (delimitDate));
							string[] splitStatistics = splitDelmtDate [1].Split (char.Parse ("|"));
							statWHITESLAM = int.Parse (splitStatistics [0]);
							statBLACKSLAM = int.Parse (splitStatistics [1]);
							statALLCORNER = int.Parse (splitStatistics [2]);
							statKINGCORNER = int.Parse (splitStatistics [3]);
							statCOVERQUEEN = int.Parse (splitStatistics [4]);
							statWINSTREAK = int.Parse (splitStatistics [5]);
							if (CONTROLLER.WHITESLAM == "1") {
								statWHITESLAM++;
							} 
							if (CONTROLLER.BLACKSLAM == "1") {
								statBLACKSLAM++;
							} 
							if (CONTROLLER.ALLCORNER == "1") {
								statALLCORNER++;
							} 
							if (CONTROLLER.KINGCORNER == "1") {
								statKINGCORNER++;
							} 
							if (CONTROLLER.COVERQUEEN == "1") {
								statCOVERQUEEN++;
							}
							if (CONTROLLER.WINSTREAK == "1") {
								statWINSTREAK++;
							}
							splitDelimiter [dSplit] = strRes + delimitDate + statWHITESLAM + "|" + statBLACKSLAM + "|" + statALLCORNER + "|" + statKINGCORNER + "|" + statCOVERQUEEN + "|" + statWINSTREAK;
						}
						if (dSplit == 0) {
							statisticsDates = splitDelimiter [dSplit];
						} else {
							statisticsDates = statisticsDates + delimiter + splitDelimiter [dSplit];
						}

					}

				} else {
					if (CONTROLLER.WHITESLAM == "1") {
						statWHITESLAM = 1;
					} 
					if (CONTROLLER.BLACKSLAM == "1") {
						statBLACKSLAM = 1;
					} 
					if (CONTROLLER.ALLCORNER == "1") {
						statALLCORNER = 1;
					} 
					if (CONTROLLER.KINGCORNER == "1") {
						statKINGCORNER = 1;
					} 
					if (CONTROLLER.COVERQUEEN == "1") {
						statCOVERQUEEN = 1;
					}
					if (CONTROLLER.WINSTREAK == "1") {
						statWINSTREAK = 1;
					}
					statisticsDates = previousString + delimiter + strRes + delimitDate + statWHITESLAM + "|" + statBLACKSLAM + "|" + statALLCORNER + "|" + statKINGCORNER + "|" + statCOVERQUEEN + "|" + statWINSTREAK;
				}
			} else {
				if (CONTROLLER.WHITESLAM == "1") {
					statWHITESLAM = 1;
				} 
				if (CONTROLLER.BLACKSLAM == "1") {
					statBLACKSLAM = 1;
				} 
				if (CONTROLLER.ALLCORNER == "1") {
					statALLCORNER = 1;
				} 
				if (CONTROLLER.KINGCORNER == "1") {
					statKINGCORNER = 1;
				} 
				if (CONTROLLER.COVERQUEEN == "1") {
					statCOVERQUEEN = 1;
				}
				if (CONTROLLER.WINSTREAK == "1") {
					statWINSTREAK = 1;
				}
				statisticsDates = strRes + delimitDate + statWHITESLAM + "|" + statBLACKSLAM + "|" + statALLCORNER + "|" + statKINGCORNER + "|" + statCOVERQUEEN + "|" + statWINSTREAK ;
			}
			PlayerPrefs.SetString ("STATISTICS", statisticsDates);
		}
	}
}
#endif
