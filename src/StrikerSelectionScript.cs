/*
 * Shows the striker selection panel and temporarily unlocks the strikers listed in the offer index
 * array held by the main menu's Google Play script. OnEnable applies the trial state: it unlocks
 * each listed striker, shows its offer background and offer text, syncs coin holders with lock
 * icons, and schedules a scroll to the selected striker one second later. While the panel is up,
 * Update writes the time left on the offer into each visible offer label. OnDisable locks those
 * strikers again and hides every offer background. Each entry of the offer array is a one-based
 * striker number stored as a string.
 */
using UnityEngine;
using System;


using Facebook.Unity;
using UnityEngine.UI;




public class StrikerSelectionScript : MonoBehaviour {
	/// <summary>
	/// Countdown labels, indexed by striker number minus one, and cleared each time the panel
	/// opens.
	/// </summary>
	public UILabel[] offerExpiryTime;
	/// <summary>
	/// Coin price holders, one per entry of BuyStrike.Lock, shown only while that striker's lock is
	/// shown.
	/// </summary>
	public GameObject[] coinvalueHolder;
	/// <summary>
	/// Striker items inside the scroll view, whose local x positions decide where
	/// resetScrollViewToSelectedBoard scrolls.
	/// </summary>
	public GameObject[] strikers;
	public UIScrollView scrollView;
	public GameObject[] offerBg;
	/// <summary>
	/// Static handle to the latest instance, assigned in Awake so other scripts can reach it before
	/// Start.
	/// </summary>
	public static StrikerSelectionScript instanse;
	void Awake(){
		instanse = this;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The countdown runs only when an offer list exists and an expiry timestamp is set, with
        // -1 meaning none.
        if (MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex != null && CONTROLLER.strikerOfferUnlockExpiryTime != -1)
        {
            // Time left is the expiry minus the current game timestamp, both turned into dates by
            // MainMenuUI.getTime.
            TimeSpan t = MainMenuUI.instance.getTime(CONTROLLER.strikerOfferUnlockExpiryTime) - MainMenuUI.instance.getTime(GlobalTimer.instanse.getGameOnCurrentTimeStamp());
            // Once the offer has run out, nothing is rewritten, so each label keeps the last text
            // it was given.
            if (t.TotalSeconds > 0) {
                // The format starts at the largest non-zero unit: 1 day 3 hours 20 minutes shows
                // "01d:03h:20m", and 45 minutes 7 seconds shows "45m:07s".
                if (t.Days > 0)
                {
                    // The formatted text is also stored in the shared
                    // CONTROLLER.gameOnTournDuration field, overwriting any earlier value.
                    CONTROLLER.gameOnTournDuration = string.Format("{0:D2}d:{1:D2}h:{2:D2}m", t.Days, t.Hours, t.Minutes);
                    for (int i = 0; i < MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex.Length; i++)
                    {
                        // Entry 0 of the offer array is skipped here and in every other loop over
                        // it, so only entries from index 1 name strikers.
                        if (i != 0)
                        {
                            // Only strikers whose offer text is showing get the countdown, which
                            // leaves strikers that were already unlocked untouched.
                            if (MainMenuUI.instance.BuyStrike.StrikerTextValueForOffer[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].gameObject.activeSelf)
                            {
                                offerExpiryTime[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].text = CONTROLLER.gameOnTournDuration;
                            }

                        }
                    }

                }
                else if (t.Hours > 0)
                {
                    CONTROLLER.gameOnTournDuration = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", t.Hours, t.Minutes, t.Seconds);
                    for (int i = 0; i < MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex.Length; i++)
                    {
                        if (i != 0)
                        {
                            if (MainMenuUI.instance.BuyStrike.StrikerTextValueForOffer[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].gameObject.activeSelf)
                            {
                                offerExpiryTime[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].text = CONTROLLER.gameOnTournDuration;
                            }

                        }

                    }
                }
                else if (t.Minutes > 0)
                {
                    CONTROLLER.gameOnTournDuration = string.Format("{0:D2}m:{1:D2}s", t.Minutes, t.Seconds);
                    for (int i = 0; i < MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex.Length; i++)
                    {
                        if (i != 0)
                        {
                            if (MainMenuUI.instance.BuyStrike.StrikerTextValueForOffer[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].gameObject.activeSelf)
                            {
                                offerExpiryTime[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].text = CONTROLLER.gameOnTournDuration;
                            }

                        }
                    }
                }
                else
                {
                    CONTROLLER.gameOnTournDuration = string.Format("{0:D2}s", t.Seconds);
                    for (int i = 0; i < MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex.Length; i++)
                    {
                        if (i != 0)
                        {
                            if (MainMenuUI.instance.BuyStrike.StrikerTextValueForOffer[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].gameObject.activeSelf)
                            {
                                offerExpiryTime[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].text = CONTROLLER.gameOnTournDuration;
                            }

                        }
                    }
                }
            }
        }	
	}
	/// <summary>
	/// Eases the scroll view so the selected striker comes into view. With strikers 1 to 5 it adds
	/// 40, otherwise 650. For example, striker 3 at local x 300 gives a target x of -300 + 40 =
	/// -260.
	/// </summary>
	public void resetScrollViewToSelectedBoard()
	{
        Debug.Log("strikerresetScrollViewToSelectedBoard==" + BuyStriker.SelectedStriker);
        // A selected striker of 0 or below means no selection, so the view is left where it is.
        if (BuyStriker.SelectedStriker > 0)
		{
			int x = 0;
			if (BuyStriker.SelectedStriker == 1 || BuyStriker.SelectedStriker == 2 || BuyStriker.SelectedStriker == 3 || BuyStriker.SelectedStriker == 4 || BuyStriker.SelectedStriker == 5)
			{
				x = 40;
			}
			else
			{
				x = 650;
			}
			Debug.Log("scrollviewposition==="+MainMenuUI.instance.BuyStrike.selectedStrikerTemp);
			// Striker numbers are one-based, while the strikers array is zero-based.
			Vector3 pos  = strikers[BuyStriker.SelectedStriker -1].transform.localPosition;
			Debug.Log("scrollviewposition==="+-pos.x);
			// SpringPanel moves the panel toward the target with strength 50 and keeps the current
			// y.
			SpringPanel.Begin(scrollView.panel.cachedGameObject , new Vector3(-pos.x +x , scrollView.gameObject.transform.localPosition.y , 0) , 50f);
		}
	}
	/// <summary>
	/// Puts each striker named in the offer list into its trial state. It then clears the countdown
	/// labels, mirrors the lock icons onto the coin holders, and schedules the scroll reset.
	/// </summary>
	void setForOfferStriker()
    {
        if (MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex != null)
        {
            for (int i = 0; i < MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex.Length; i++)
            {
                Debug.Log("rrrrrrrrrrrrrrrrrrrrr=====wwwwww" + MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]);
                if (i != 0)
                {
                    // Strikers whose unlock marker is already active are owned, so they get no
                    // trial.
                    if (!MainMenuUI.instance.BuyStrike.UnlockObj[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].activeSelf)
                    {
                        Debug.Log("rrrrrrrrrrrrrrrrrrrrr=====wwwwww===1===" + MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]);
                        MainMenuUI.instance.BuyStrike.unlockASelectedStrikerOffer(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]);
                        offerBg[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].SetActive(true);
                        MainMenuUI.instance.BuyStrike.StrikerTextValue[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].text = "TRY NOW";
                        MainMenuUI.instance.BuyStrike.StrikerTextValueForOffer[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].gameObject.SetActive(true);
                        // The background is tinted grey with alpha 0.
                        offerBg[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].GetComponent<UITexture>().color = new Color32(175, 175, 175, 0);

                        // When several strikers qualify, the last one handled in the loop stays
                        // recorded as the offer selection.
                        MainMenuUI.instance.BuyStrike.tempSelectedstrikerForOffer = int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]);
                    }
                    
                }

            }
        }
        else
        {
            // With no offer list at all, the temporary selection falls back to striker 1.
            MainMenuUI.instance.BuyStrike.selectedStrikerTemp = 1;
        }
        for (int i = 0; i < offerExpiryTime.Length; i++)
        {
            // The labels are emptied here, and Update refills the visible ones on its next frame
            // while the offer is running.
            offerExpiryTime[i].text = string.Empty;
        }
		// This loop assumes coinvalueHolder has at least as many entries as BuyStrike.Lock.
		for(int i = 0 ; i<MainMenuUI.instance.BuyStrike.Lock.Length;i++)
		{
			if(MainMenuUI.instance.BuyStrike.Lock[i].activeSelf)
			{
				coinvalueHolder[i].SetActive(true);
			}
			else
			{
				coinvalueHolder[i].SetActive(false);
			}
		}
		// The one-second delay lets the panel finish opening before the scroll begins.
		Invoke("resetScrollViewToSelectedBoard",1f);
    }

	void OnEnable () {
        setForOfferStriker();
		
	}

    /// <summary>
    /// Undoes setForOfferStriker for every listed striker that is still showing offer text, then
    /// hides all offer backgrounds.
    /// </summary>
    void OnDisable()
    {
        if (MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex != null)
        {
            for (int i = 0; i < MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex.Length; i++)
            {
                if (i != 0)
                {
                    // The active offer text marks a striker as being in trial, so this check has
                    // to run before that text is hidden below.
                    if (MainMenuUI.instance.BuyStrike.StrikerTextValueForOffer[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].gameObject.activeSelf)
                    {
                        MainMenuUI.instance.BuyStrike.lockASelectedStriker(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]);
                        MainMenuUI.instance.BuyStrike.StrikerTextValue[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].text = "UNLOCKED";
                        MainMenuUI.instance.BuyStrike.StrikerTextValue[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].gameObject.SetActive(true);
                        MainMenuUI.instance.BuyStrike.StrikerTextValueForOffer[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[i]) - 1].gameObject.SetActive(false);
                    }                   
                }
            }
        }
        for (int i = 0; i < offerBg.Length; i++)
        {
            offerBg[i].SetActive(false);
        }
    }
}
