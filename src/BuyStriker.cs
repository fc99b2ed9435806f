/*
 * Runs the striker shop and selection screen. Each striker's state lives in the PlayerPrefs string
 * "StrikerMaterial" as '*'-terminated entries of the form "id|a|b": a "1" in the second field
 * means locked, and a "0" in the third field marks the current striker. SettinginitStrikerRef
 * migrates or creates that string at start-up, then SetTheStatusOfStrikers reads it to set each
 * row's labels, lock icon and buttons, and calls setTheGamePlayStriker to put the chosen striker's
 * atlas cell on the shared material. Purchases and free switches go through PurchaseTheStriker,
 * which rewrites the string and runs the status pass again. Temporary unlocks from rewarded videos
 * and offers change only the on-screen objects and are tracked through
 * CONTROLLER.temporaryStrikerIndex. The static SelectedStriker is shared by all of these methods,
 * and PurchaseTheStriker sets it back to -1 when it finishes.
 */
using UnityEngine;

/// <summary>
/// Per-row arrays (labels, lock icons, buttons, descriptions, video buttons) are indexed by striker
/// id minus one, so striker 1 is element 0. OffsetVal is the exception: it is indexed by the id
/// itself.
/// </summary>
public class BuyStriker : MonoBehaviour
{
    /// <summary>
    /// One label per striker row, showing BUY, UNLOCKED or CURRENT STRIKER depending on the state
    /// read from "StrikerMaterial".
    /// </summary>
    public UILabel[] StrikerTextValue, StrikerTextValueForOffer;

    /// <summary>
    /// Filled with texture offsets in SettinginitStrikerRef for indices 0 to 21, so the array must
    /// hold at least 22 elements.
    /// </summary>
    public Vector2[] OffsetVal;
    /// <summary>
    /// The material whose mainTexture and mainTextureOffset are set to show the chosen striker's
    /// atlas cell.
    /// </summary>
    public Material Model1;
    public Material Model2;
    public Material alphaModel1;
    /// <summary>
    /// Three atlases: element 0 is used for striker 1, element 1 for strikers 2 to 11, and element
    /// 2 for strikers 12 and above.
    /// </summary>
    public Texture2D[] picture;
    /// <summary>
    /// Read only at start-up from the "StrikerIndex" key, falling back to 1 when the key is
    /// missing.
    /// </summary>
    int StrikerIndexval;
    /// <summary>
    /// Row backgrounds: the current striker gets the "YELLOW" sprite and every other row gets
    /// "WHITE64X64".
    /// </summary>
    public UIButton[] renderer;

    public PopUPScript popup;
    public GameObject obj_popupPanel;
    public GameObject popupObj;
    public GameObject[] Lock;
    public UILabel strikername;
    public UILabel descp;
    public UILabel buytxt;
    public UISprite strikerImg;
    /// <summary>
    /// When true, PurchaseTheStriker skips both the coin check and the charge, so selecting an
    /// already unlocked striker is free. PurchaseTheStriker clears it at the end.
    /// </summary>
    bool isClickingUnlockedStriker;

    /// <summary>
    /// An active UnlockObj marks a row as usable. The temporary-unlock methods read its activeSelf
    /// as their only record of which rows are unlocked on screen, because those unlocks are never
    /// written to PlayerPrefs.
    /// </summary>
    public GameObject[] UnlockObj;
    public GameObject[] BuyBtn;
    public UILabel[] descrption;
    /// <summary>
    /// After a temporary unlock, each of these is shown exactly when the matching BuyBtn is shown.
    /// </summary>
    public GameObject[] watchVideoStriker;
    public static BuyStriker instance;

    /// <summary>
    /// The 1-based id of the striker being acted on. PurchaseTheStriker sets it to -1 when done,
    /// and SetTheStatusOfStrikers sets it to whichever row it finds marked current.
    /// </summary>
    public static int SelectedStriker;
    public int selectedStrikerTemp;
    /// <summary>
    /// The id chosen for a rewarded-video unlock, set by purchaseTheStrikerTemp or
    /// unlockASelectedStrikerOffer and later read by unlockASelectedStriker.
    /// </summary>
    public static int SelectedStrikerTemp;

    public int initialStrikerVal = 500;

    /// <summary>
    /// Hold -1 until a striker has been clicked. The offer copy is used to restore the previously
    /// highlighted offer background.
    /// </summary>
    public int tempSelectedstriker = -1, tempSelectedstrikerForOffer = -1;

    private void Awake()
    {
        // Exposes this component through the static field so other scripts can reach it.
        instance = this;
    }

    public void Dummy()
    {
        return;
    }


    /// <summary>
    /// Start-up pass. It first converts older saved data, syncing unlocked strikers to the server
    /// when online and signed in. It then makes sure "StrikerMaterial" exists, restores the saved
    /// striker index, fills the atlas offsets, applies the saved striker's texture, and finally
    /// runs the status pass.
    /// </summary>
    public void SettinginitStrikerRef()
    {
        if (PlayerPrefs.HasKey("StrikerMaterial"))
        {
            string striker = PlayerPrefs.GetString("StrikerMaterial");

            // Data saved with '&' as the separator is rewritten with '*' so that every later
            // Split('*') works on it.
            if (striker.Contains("&"))
            {
                striker = striker.Replace("&", "*");
                PlayerPrefs.SetString("StrikerMaterial", striker);
                // Only when online and signed in is each unlocked entry reported through
                // updateBoardsOrStrikers. Otherwise the flag set below postpones the sync to a
                // later start.
                if (MainMenuUI.instance.checkTheInternet() && GoogleRealTime.isSigned)
                {
                    // The "purchasedstrikers" key written here is consumed a few lines below,
                    // which copies it straight back into "StrikerMaterial".
                    PlayerPrefs.SetString("purchasedstrikers", striker);
                    string[] AllStrikers = striker.Split('*');
                    for (byte pp = 0; pp < AllStrikers.Length; pp++)
                    {
                        string[] play = AllStrikers[pp].Split('|');
                        // An entry must contain a '|' to have a lock field. A field of "0" means
                        // the striker is unlocked, so its id is sent.
                        if (play.Length > 1)
                        {
                            if (play[1].Equals("0"))
                            {
                                MainMenuUI.instance.updateBoardsOrStrikers("s", int.Parse(play[0]), striker);
                            }
                        }
                    }
                }
                else
                {
                    // Marks the sync as pending. The branch below retries on a later start, once
                    // the data already uses '*'.
                    PlayerPrefs.SetInt("StoreOldUserStrikers", 1);
                }
            }
            else
            {
                // Runs the postponed sync. The flag is removed only after a successful online and
                // signed-in pass, so an offline start keeps it for the next try.
                if (PlayerPrefs.HasKey("StoreOldUserStrikers"))
                {
                    if (MainMenuUI.instance.checkTheInternet() && GoogleRealTime.isSigned)
                    {
                        string[] AllStrikers = striker.Split('*');
                        for (byte pm = 0; pm < AllStrikers.Length; pm++)
                        {
                            string[] playus = AllStrikers[pm].Split('|');
                            if (playus.Length > 1)
                            {
                                if (playus[1].Equals("0"))
                                {
                                    MainMenuUI.instance.updateBoardsOrStrikers("s", int.Parse(playus[0]), striker);
                                }
                            }
                        }
                        PlayerPrefs.SetString("purchasedstrikers", striker);
                        PlayerPrefs.DeleteKey("StoreOldUserStrikers");
                        PlayerPrefs.Save();
                    }
                }
            }
        }
        // "purchasedstrikers" is always deleted after use. Its value replaces "StrikerMaterial"
        // only if it contains a '*'; otherwise the default layout is written instead.
        if (PlayerPrefs.HasKey("purchasedstrikers"))
        {
            string strikerType = PlayerPrefs.GetString("purchasedstrikers");

            if (strikerType.Contains("*"))
            {
                PlayerPrefs.SetString("StrikerMaterial", strikerType);
            }
            else
            {
                // Builds "1|0|0*2|1|1*...21|1|1*": striker 1 unlocked and current, strikers 2 to
                // 21 locked. That is 21 entries, and because of the trailing '*', Split('*')
                // yields 22 parts with an empty last one. This is why every loop over the parts
                // stops at Length - 1.
                string striker1 = "1|0|0*";

                for (int i = 2; i <= 21; i++)
                {
                    striker1 += i + "|1|1*";
                }
                PlayerPrefs.SetString("StrikerMaterial", striker1);
            }
            PlayerPrefs.DeleteKey("purchasedstrikers");
            PlayerPrefs.Save();
        }

        // Players with no saved data get the same default layout here.
        if (PlayerPrefs.HasKey("StrikerMaterial"))
        {
            
        }
        else
        {
            string striker1 = "1|0|0*";

            for (int i = 2; i <= 21; i++)
            {
                striker1 += i + "|1|1*";
            }
            PlayerPrefs.SetString("StrikerMaterial", striker1);
        }


        // The saved index may be -1 when it was stored after a purchase. In that case none of the
        // texture branches below match, and the material is left as it is.
        if (PlayerPrefs.HasKey("StrikerIndex"))
        {
            StrikerIndexval = PlayerPrefs.GetInt("StrikerIndex");
        }
        else
        {
            StrikerIndexval = 1;
        }
        
        // Each atlas is a grid of 0.2-wide by 0.5-tall cells, five across and two down. Ids 2 to
        // 11 walk the cells of picture[1], and ids 12 to 21 walk those of picture[2]. For example,
        // id 8 gives (0.2, 0.5) and id 14 gives (0.4, 0).
        OffsetVal[0] = new Vector2(0f, 0f);
        
        OffsetVal[1] = new Vector2(0f, 0f);
        OffsetVal[2] = new Vector2(0f, 0f);
        OffsetVal[3] = new Vector2(0.2f, 0f);
        OffsetVal[4] = new Vector2(0.4f, 0f);
        OffsetVal[5] = new Vector2(0.6f, 0f);
        OffsetVal[6] = new Vector2(0.8f, 0f);
        OffsetVal[7] = new Vector2(0f, 0.5f);
        OffsetVal[8] = new Vector2(0.2f, 0.5f);
        OffsetVal[9] = new Vector2(0.4f, 0.5f);
        OffsetVal[10] = new Vector2(0.6f, 0.5f);
        OffsetVal[11] = new Vector2(0.8f, 0.5f);


        OffsetVal[12] = new Vector2(0f, 0f);
        OffsetVal[13] = new Vector2(0.2f, 0f);
        OffsetVal[14] = new Vector2(0.4f, 0f);
        OffsetVal[15] = new Vector2(0.6f, 0f);
        OffsetVal[16] = new Vector2(0.8f, 0f);
        OffsetVal[17] = new Vector2(0, 0.5f);
        OffsetVal[18] = new Vector2(0.2f, 0.5f);
        OffsetVal[19] = new Vector2(0.4f, 0.5f);
        OffsetVal[20] = new Vector2(0.6f, 0.5f);
        OffsetVal[21] = new Vector2(0.8f, 0.5f);

        // Sets BUY on elements 1 to 19, which are strikers 2 to 20. SetTheStatusOfStrikers then
        // overwrites the labels according to each striker's saved state.
        for (int i = 1; i < 20; i++)
        {
            StrikerTextValue[i].text = "BUY";

        }
        
        // Picks the atlas from the saved id. For example, 14 is not 1 and not in 2 to 11, so it
        // falls to picture[2] with offset (0.4, 0). Values of 0 or below change nothing.
        if (StrikerIndexval == 1)
        {
            Model1.mainTexture = picture[0];
            Model1.mainTextureOffset = OffsetVal[StrikerIndexval];
        }
        else if (StrikerIndexval > 1 && StrikerIndexval < 12)
        {
            Model1.mainTexture = picture[1];
            Model1.mainTextureOffset = OffsetVal[StrikerIndexval];
        }
        else if (StrikerIndexval > 0 )
        {
            Model1.mainTexture = picture[2];
            Model1.mainTextureOffset = OffsetVal[StrikerIndexval];
        }

        // Refreshes every row from the data just ensured above.
        SetTheStatusOfStrikers();

    }

    /// <summary>
    /// Reads "StrikerMaterial" and sets every row's look from it. Offer strikers can first be
    /// overlaid as unlocked without being saved. The method then applies whichever striker ended up
    /// marked current to the material.
    /// </summary>
    public void SetTheStatusOfStrikers()
    {
        string striker = PlayerPrefs.GetString("StrikerMaterial");
        string[] strikers = striker.Split('*');
        Debug.Log(string.Concat("SettinginitStrikerRef aa::", striker));


        // Stops one short of Length to skip the empty part after the final '*'.
        for (int i = 0; i < strikers.Length-1; i++)
        {
            string[] play = strikers[i].Split('|');
           
            // Descriptions come from CONTROLLER.strikerDes, indexed by row, so that table must
            // have at least as many entries as there are strikers.
            descrption[i].text = CONTROLLER.strikerDes[i];
            // The offer overlay applies only while the striker selection screen is open. Element 0
            // of the offer array is always skipped. The changes go only into the local play array
            // and never reach PlayerPrefs.
            if (MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex != null)
            {
                if (MainMenuUI.instance.obj_StrikerSelection.activeSelf)
                {
                    for (int j = 0; j < MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex.Length; j++)
                    {
                        if (j != 0)
                        {
                            Debug.Log(string.Concat("selectforselectedstriker===9", SelectedStriker, "/", MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[j]));
                            // An offer striker that equals SelectedStriker is shown as unlocked
                            // and current. Any other offer striker is shown as unlocked only.
                            if (((i + 1).ToString() == MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[j]) && SelectedStriker.ToString() == MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[j])
                            {
                                play[1] = "0";
                                play[2] = "0";

                            }
                            else if (((i + 1).ToString() == MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[j]) && SelectedStriker.ToString() != MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[j])
                            {
                                play[1] = "0";
                                play[2] = "1";
                            }

                        }
                    }
                }
            }
            // A "0" in the third field marks the current row. Because the loop runs in order,
            // SelectedStriker ends up as the last such row.
            if (play[2].Contains("0"))
            {
               renderer[i].normalSprite = "YELLOW";
               StrikerTextValue[i].color = new Color32(255, 255, 255,255);
                UnlockObj[i].SetActive(true);
                BuyBtn[i].SetActive(false);
                SelectedStriker = i + 1;
            }
            else
            {
                // Non-current rows lose their unlock object and get black text. The branches below
                // may turn that text white again.
                UnlockObj[i].SetActive(false);
                renderer[i].normalSprite = "WHITE64X64";
                StrikerTextValue[i].color = new Color32(0, 0, 0, 255);
            }

            // An unlocked row that is not current shows UNLOCKED with its unlock object visible
            // and its buy button hidden.
            if (play[1].Contains("0") && play[2].Contains("1"))
            {
                StrikerTextValue[i].text = "UNLOCKED";
                StrikerTextValue[i].color = new Color32(255, 255, 255, 255);
                Lock[i].SetActive(false);
                UnlockObj[i].SetActive(true);
                BuyBtn[i].SetActive(false);
            }
            else if (play[1].Contains("1"))
            {
                // A locked row shows BUY with its lock icon, and its buy button is left as it is.
                StrikerTextValue[i].text = "BUY";
                StrikerTextValue[i].color = new Color32(255, 255, 255, 255);
                Lock[i].SetActive(true);
            }
            // Runs after both branches above, so the current row always ends up labelled CURRENT
            // STRIKER with no lock icon. Its sprite name is saved for use elsewhere.
            if (play[2].Contains("0"))
            {
                Lock[i].SetActive(false);
                StrikerTextValue[i].text = "CURRENT STRIKER";
                PlayerPrefs.SetString("CurrentStrikerMaterialUser", CONTROLLER.strikerImg[i]);
            }
        }
        // Applies the SelectedStriker value found by the loop. If no row was current, the value
        // from before the call is applied instead.
        setTheGamePlayStriker();
        Debug.Log("setTheGamePlayStriker===");
    }

    /// <summary>
    /// Click handler that reads the striker id from the clicked object's name and highlights its
    /// offer background. If the striker is unlocked, or on the offer list, it switches to it for
    /// free. It then restores the labels of any striker unlocked temporarily through a rewarded
    /// video.
    /// </summary>
    public void SlectforSelectedStriker()
    {
        SelectedStriker = int.Parse(UICamera.selectedObject.name);
        // Tints the clicked striker's offer background grey with zero alpha. The previously
        // clicked one, if any, is set back to opaque white just below.
        StrikerSelectionScript.instanse.offerBg[SelectedStriker - 1].GetComponent<UITexture>().color = new Color32(175, 175, 175, 0);

        Debug.Log("SlectforSelectedStriker====" + $"kmkmk{tempSelectedstriker}");

        if (tempSelectedstrikerForOffer != -1)
        {
            StrikerSelectionScript.instanse.offerBg[tempSelectedstrikerForOffer - 1].GetComponent<UITexture>().color = new Color32(255, 255, 255, 255);
        }
        // Records the click in the instance and offer fields before PurchaseTheStriker may reset
        // SelectedStriker to -1.
        tempSelectedstriker = SelectedStriker;
        selectedStrikerTemp = SelectedStriker;
        tempSelectedstrikerForOffer = SelectedStriker;
        string striker = PlayerPrefs.GetString("StrikerMaterial");
        Debug.Log("selectforselectedstriker===" + striker);
        string[] strikers = striker.Split('*');
        string[] play = strikers[SelectedStriker - 1].Split('|');
        // An id found in the offer list (from element 1 onward) is treated as unlocked for this
        // click only.
        if (MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex != null)
        {
            for (int j = 0; j < MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex.Length; j++)
            {
                if (j != 0)
                {
                    Debug.Log(string.Concat("selectforselectedstriker===9", SelectedStriker, "/", MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[j]));
                    if (SelectedStriker.ToString() == MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[j])
                    {
                        play[1] = "0";

                    }
                }
            }
        }
        // A locked striker gets no further action here beyond logging. An unlocked one goes
        // through PurchaseTheStriker with the free flag set.
        if (play[1].Contains("1"))
        {
            Debug.Log("selectforselectedstriker===4");
        }
        else
        {
            Debug.Log($"selectforselectedstriker===5..km{SelectedStriker}");
            isClickingUnlockedStriker = true;
            PurchaseTheStriker();
        }
        Debug.Log("selectforselectedstriker===1");
        // This branch needs SelectedStriker to be -1, which is the case after PurchaseTheStriker
        // ran because the striker was unlocked. The temporary striker's row is then relabelled
        // UNLOCKED with a white background, since it is no longer current.
        if (CONTROLLER.isFromStrikerUnlockREwardedVideo && SelectedStriker != CONTROLLER.temporaryStrikerIndex  &&  SelectedStriker == -1 && !BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].activeSelf)
        {
            Debug.Log($"selectforselectedstriker===2...km{SelectedStriker}");
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].text = "UNLOCKED";
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].color = new Color32(255, 255, 255, 255);
            Lock[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            UnlockObj[CONTROLLER.temporaryStrikerIndex - 1].SetActive(true);
            BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            renderer[CONTROLLER.temporaryStrikerIndex - 1].normalSprite = "WHITE64X64";
        }
        else if (CONTROLLER.isFromStrikerUnlockREwardedVideo  && !BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].activeSelf)
        {
            // Reached when the rewarded-video flag is set but no free switch ran. Every row with
            // an active unlock object is relabelled UNLOCKED, then the temporary striker is
            // restored as CURRENT STRIKER with the yellow background.
            Debug.Log("selectforselectedstriker===3");
            for (int i = 0; i < strikers.Length - 1; i++)
            {
                if (UnlockObj[i].activeSelf)
                {
                    StrikerTextValue[i].text = "UNLOCKED";
                    StrikerTextValue[i].color = new Color32(255, 255, 255, 255);
                    Lock[i].SetActive(false);
                    UnlockObj[i].SetActive(true);
                    BuyBtn[i].SetActive(false);
                    renderer[i].normalSprite = "WHITE64X64";
                }
               
            }
            BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            UnlockObj[CONTROLLER.temporaryStrikerIndex - 1].SetActive(true);
            Lock[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].text = "CURRENT STRIKER";
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].color = new Color32(255, 255, 255, 255);
            renderer[CONTROLLER.temporaryStrikerIndex - 1].normalSprite = "YELLOW";
        }
    }

    /// <summary>
    /// Same flow as SlectforSelectedStriker, but the id comes from the argument and no offer
    /// background is touched.
    /// </summary>
    public void SlectforSelectedStrikerOffer(int index)
    {
        SelectedStriker = index;
        tempSelectedstriker = SelectedStriker;
        string striker = PlayerPrefs.GetString("StrikerMaterial");
        Debug.Log("selectforselectedstriker===" + striker);
        string[] strikers = striker.Split('*');
        string[] play = strikers[SelectedStriker - 1].Split('|');
        if (MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex != null)
        {
            for (int j = 0; j < MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex.Length; j++)
            {
                if (j != 0)
                {
                    Debug.Log(string.Concat("selectforselectedstriker===91", SelectedStriker, "/", MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[j]));
                    // An offer id counts only while its row's unlock object is active. The id is
                    // parsed from the offer string and reduced by one to find the row.
                    if (MainMenuUI.instance.BuyStrike.UnlockObj[int.Parse(MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[j])-1].activeSelf)
                    {
                        Debug.Log(string.Concat("selectforselectedstriker===9", SelectedStriker, "/", MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[j]));
                        if (SelectedStriker.ToString() == MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[j])
                        {
                            play[1] = "0";

                        }
                    }
                }
            }
        }
        // Locked strikers are only logged. Unlocked or offer strikers are switched to for free
        // through PurchaseTheStriker, which leaves SelectedStriker at -1.
        if (play[1].Contains("1"))
        {
            Debug.Log("selectforselectedstriker===4");
        }
        else
        {
            Debug.Log("selectforselectedstriker===5");
            isClickingUnlockedStriker = true;
            PurchaseTheStriker();
        }
        Debug.Log("selectforselectedstriker===1");
        // The same temporary-unlock relabelling as in SlectforSelectedStriker, selected by the
        // same two conditions.
        if (CONTROLLER.isFromStrikerUnlockREwardedVideo && SelectedStriker != CONTROLLER.temporaryStrikerIndex && SelectedStriker == -1 && !BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].activeSelf)
        {
            Debug.Log("selectforselectedstriker===2");
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].text = "UNLOCKED";
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].color = new Color32(255, 255, 255, 255);
            Lock[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            UnlockObj[CONTROLLER.temporaryStrikerIndex - 1].SetActive(true);
            BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            renderer[CONTROLLER.temporaryStrikerIndex - 1].normalSprite = "WHITE64X64";
        }
        else if (CONTROLLER.isFromStrikerUnlockREwardedVideo && !BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].activeSelf)
        {
            Debug.Log("selectforselectedstriker===3");
            for (int i = 0; i < strikers.Length - 1; i++)
            {
                if (UnlockObj[i].activeSelf)
                {
                    StrikerTextValue[i].text = "UNLOCKED";
                    StrikerTextValue[i].color = new Color32(255, 255, 255, 255);
                    Lock[i].SetActive(false);
                    UnlockObj[i].SetActive(true);
                    BuyBtn[i].SetActive(false);
                    renderer[i].normalSprite = "WHITE64X64";
                }
               
            }
            BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            UnlockObj[CONTROLLER.temporaryStrikerIndex - 1].SetActive(true);
            Lock[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].text = "CURRENT STRIKER";
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].color = new Color32(255, 255, 255, 255);
            renderer[CONTROLLER.temporaryStrikerIndex - 1].normalSprite = "YELLOW";

        }
    }

    /// <summary>
    /// Grants a temporary unlock for an offer striker given as a numeric string. It updates only
    /// the on-screen rows and the popup text, then runs the offer selection for that striker.
    /// </summary>
    public void unlockASelectedStrikerOffer(string index)
    {
        SelectedStrikerTemp = int.Parse(index);
        SelectedStriker = SelectedStrikerTemp;
        
        CONTROLLER.temporaryStrikerIndex = SelectedStrikerTemp;
        CONTROLLER.tempTemporaryStrikerIndex = CONTROLLER.temporaryStrikerIndex;

        string striker = PlayerPrefs.GetString("StrikerMaterial");
        string[] strikers = striker.Split('*');
        // Normalises every row that is already unlocked on screen to the UNLOCKED look before the
        // new striker is marked current.
        for (int i = 0; i < strikers.Length - 1; i++)
        {
            if (UnlockObj[i].activeSelf)
            {
                StrikerTextValue[i].text = "UNLOCKED";
                StrikerTextValue[i].color = new Color32(255, 255, 255, 255);
                Lock[i].SetActive(false);
                UnlockObj[i].SetActive(true);
                BuyBtn[i].SetActive(false);
                renderer[i].normalSprite = "WHITE64X64";
            }
        }
        // Only a striker that still shows its buy button is switched to the temporary current
        // look, with its video button hidden.
        if (BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].activeSelf)
        {
            BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            UnlockObj[CONTROLLER.temporaryStrikerIndex - 1].SetActive(true);
            Lock[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].text = "CURRENT STRIKER";
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].color = new Color32(255, 255, 255, 255);
            renderer[CONTROLLER.temporaryStrikerIndex - 1].normalSprite = "YELLOW";
            watchVideoStriker[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);



        }
        // Keeps each video button shown exactly when its row's buy button is shown.
        for (int i = 0; i < strikers.Length - 1; i++)
        {
            if (MainMenuUI.instance.BuyStrike.BuyBtn[i].activeSelf)
            {
                MainMenuUI.instance.BuyStrike.watchVideoStriker[i].SetActive(true);
            }
            else
            {
                MainMenuUI.instance.BuyStrike.watchVideoStriker[i].SetActive(false);
            }
        }

        // Fills the popup's name, text and image. The panel itself is not activated in this
        // method.
        strikername.text = CONTROLLER.strikerName[CONTROLLER.temporaryStrikerIndex - 1];
        descp.text = "You have temporarily unlocked the striker";
        strikerImg.spriteName = CONTROLLER.strikerImg[CONTROLLER.temporaryStrikerIndex - 1];
        isClickingUnlockedStriker = false;
        tempSelectedstriker = CONTROLLER.temporaryStrikerIndex;
        // The temporary index is cleared before SlectforSelectedStrikerOffer runs, and
        // tempSelectedstriker keeps the id instead.
        CONTROLLER.temporaryStrikerIndex = -1;
        Debug.Log("tempStrikerindex====resetTo===");
        selectedStrikerTemp = SelectedStriker;
        // Applies the selection, which switches to the striker through PurchaseTheStriker if the
        // offer check passes.
        SlectforSelectedStrikerOffer(SelectedStriker);
    }

    /// <summary>
    /// Undoes a temporary unlock on screen: the row gets its lock, buy button, video button, white
    /// background and black text back. The id is also stored as the temporary index.
    /// </summary>
    public void lockASelectedStriker(string index)
    {
        Debug.Log("lockaselectedstriker===" + index);
        CONTROLLER.temporaryStrikerIndex = int.Parse(index);
        UnlockObj[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
        BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].SetActive(true);
        renderer[CONTROLLER.temporaryStrikerIndex - 1].normalSprite = "WHITE64X64";
        StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].color = new Color32(0, 0, 0, 255);
        watchVideoStriker[CONTROLLER.temporaryStrikerIndex - 1].SetActive(true);
        Lock[CONTROLLER.temporaryStrikerIndex - 1].SetActive(true);
    }

    /// <summary>
    /// Click handler for a striker row, with the id taken from the clicked object's tag. A locked
    /// striker is bought with coins, which needs internet, a signed-in account and enough coins. An
    /// unlocked striker is switched to for free.
    /// </summary>
    public void SelectTheStriker()
    {
        if (SoundController.instance != null)
        {
            SoundController.instance.playButtonSnd();
        }
        SelectedStriker = int.Parse(UICamera.selectedObject.tag);
        string striker = PlayerPrefs.GetString("StrikerMaterial");
        string[] strikers = striker.Split('*');
        string[] play = strikers[SelectedStriker - 1].Split('|');

        if (play[1].Contains("1")) // lock
        {
            if (MainMenuUI.instance.checkTheInternet())
            {
                if (GoogleRealTime.isSigned)
                {
                 // coinsPrice is indexed by the id itself, while names and images use id minus
                 // one. For example, striker 5 costs coinsPrice[5] and is named by strikerName[4].
                 if (int.Parse(CONTROLLER.coinsValue) >= CONTROLLER.coinsPrice[SelectedStriker])
                        {
                            tempSelectedstriker = SelectedStriker;
                            obj_popupPanel.SetActive(true);
                            strikername.text = CONTROLLER.strikerName[SelectedStriker - 1];
                                descp.text = "You have successfully purchased the striker";
                                strikerImg.spriteName = CONTROLLER.strikerImg[SelectedStriker - 1];
                                isClickingUnlockedStriker = false;
                                // The free flag was cleared just above, so PurchaseTheStriker
                                // charges the coins and syncs the purchase.
                                PurchaseTheStriker();
                            
                            
                                // After the purchase, every row still showing a lock gets its buy
                                // and video buttons back.
                                for (int i = 0; i < strikers.Length - 1; i++)
                                {
                                    string[] data_play = strikers[i].Split('|');

                                    descrption[i].text = CONTROLLER.strikerDes[i];
                                    if (Lock[i].activeSelf == true)
                                    {
                                        BuyBtn[i].SetActive(true);
                                        watchVideoStriker[i].SetActive(true);
                                    }
                                }
                        }
                        else
                        {
                            // With too few coins, the store popup opens instead of a purchase.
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
                MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
            }
        }
        else
        {
            // Already unlocked: switch without a charge.
            isClickingUnlockedStriker = true;
            PurchaseTheStriker();
        }
    }

    /// <summary>
    /// Handles the buttons of the shared popup, with the button id taken from the clicked object's
    /// tag. The branch is chosen by the popup's text, but only while the striker purchase panel is
    /// hidden. When that panel is open, the last branch handles its buttons instead.
    /// </summary>
    public void actionForPopup()
    {
        int index = int.Parse(UICamera.selectedObject.tag);
        if (SoundController.instance != null)
        {
            SoundController.instance.playButtonSnd();
        }
        // The phrases are checked in this order, so a text containing several of them is handled
        // by the first match.
        if (popup.popUpTxt.text.Contains("play again")&& !MainMenuUI.instance.BuyStrike.obj_popupPanel.activeSelf)
        {
            switch (index)
            {
                case 1:
                    MainMenuUI.instance.actiontoplayAgainPop(1);
                    break;
                case 2:
                    MainMenuUI.instance.actiontoplayAgainPop(2);
                    break;

            }
            obj_popupPanel.SetActive(false);
            popupObj.SetActive(false);
        }
        else if (popup.popUpTxt.text.Contains("shuffle") && !MainMenuUI.instance.BuyStrike.obj_popupPanel.activeSelf)
        {
            obj_popupPanel.SetActive(false);
            popupObj.SetActive(false);

        }
        else if (popup.popUpTxt.text.Contains("Sign In to enjoy") && !MainMenuUI.instance.BuyStrike.obj_popupPanel.activeSelf)
        {
            switch (index)
            {
                case 1:
                    MainMenuUI.instance.signInToGooglePlayService();
                    break;
                case 2:
                    MainMenuUI.instance.actionsToNotSignedSignglePlayer(MainMenuUI.instance.savedBtnIndexLandingPage);
                    break;

            }
            obj_popupPanel.SetActive(false);
            popupObj.SetActive(false);
        }
        else if (popup.popUpTxt.text.Contains("new tournament") && !MainMenuUI.instance.BuyStrike.obj_popupPanel.activeSelf)
        {
            switch (index)
            {
                case 1:
                    MainMenuUI.instance.MainGameController.ResultScreenScript.StartNewTournament();
                    MainMenuUI.instance.SelectedGameType = "Tournament";
                    CONTROLLER.gameMode = "Tournament";
                    break;
                case 2:
                break;
            }
            obj_popupPanel.SetActive(false);
            popupObj.SetActive(false);
        }
        else if (popup.popUpTxt.text.Contains("enough") && !MainMenuUI.instance.BuyStrike.obj_popupPanel.activeSelf)
        {
            // Button 1 closes only the popup. Button 2 goes to the store page when online and
            // signed in, or shows the matching message otherwise.
            switch (index)
            {
                case 1:
                    popupObj.SetActive(false);
                    break;
                case 2:
                    if (MainMenuUI.instance.checkTheInternet())
                    {
                        if (GoogleRealTime.isSigned)
                        {
                            obj_popupPanel.SetActive(false);
                            popupObj.SetActive(false);
                            // The page that is current before the change is hidden before
                            // CurrentPage is pointed at the store.
                            CONTROLLER.CurrentPage.SetActive(false);
                            MainMenuUI.instance.HomeScreenResetVariables();
                            Debug.Log("homescreenresetvariables====2");
                            CONTROLLER.CurrentPage = MainMenuUI.instance.obj_StorePage;
                            MainMenuUI.instance.obj_LandingPage.SetActive(false);
                            MainMenuUI.instance.obj_StorePage.SetActive(true);
                        }
                        else
                        {
                            MainMenuUI.instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                        }
                    }
                    else
                    {
                        MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                    }
                    break;

            }
            obj_popupPanel.SetActive(false);
            popupObj.SetActive(false);
        }
        else
        {
            // Purchase panel branch. The striker screen's coin label is refreshed first, whichever
            // button was pressed.
            if (MainMenuUI.instance.BuyStrike.obj_popupPanel.activeSelf)
            {
                MainMenuUI.instance.MainGameController.StrikerSelectionCoinValue.text = CONTROLLER.coinsValue;

                switch (index)
                {
                    case 0:
                        popupObj.SetActive(false);
                        break;
                    case 1:
                        popupObj.SetActive(false);
                        break;
                    case 2:
                        // Below 500 coins, button 2 leads to the store. At 500 or more it just
                        // closes the popup.
                        if (int.Parse(CONTROLLER.coinsValue)< 500)
                        {
                            if (MainMenuUI.instance.checkTheInternet())
                            {
                                if (GoogleRealTime.isSigned)
                                {
                                    obj_popupPanel.SetActive(false);
                                    popupObj.SetActive(false);
                                    CONTROLLER.CurrentPage.SetActive(false);
                                    MainMenuUI.instance.HomeScreenResetVariables();
                                    Debug.Log("homescreenresetvariables====3");
                                    CONTROLLER.CurrentPage = MainMenuUI.instance.obj_StorePage;
                                    MainMenuUI.instance.obj_LandingPage.SetActive(false);
                                    MainMenuUI.instance.obj_StorePage.SetActive(true);
                                }
                                else
                                {
                                    MainMenuUI.instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
                                }
                            }
                            else
                            {
                                MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
                            }
                        }
                        else
                        {
                            popupObj.SetActive(false);
                        }
                        break;
                }
                // Whatever CurrentPage is now is shown again. After a store jump that is the store
                // page, because it was set just above.
                obj_popupPanel.SetActive(false);
                CONTROLLER.CurrentPage.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Applies SelectedStriker's atlas cell to Model1 using the same ranges as start-up, then saves
    /// the id to "StrikerIndex". A value of -1 changes no texture but is still saved.
    /// </summary>
    public void setTheGamePlayStriker()
    {
        Debug.Log("SettinginitStrikerRef 444 :" + SelectedStriker);
        if (SelectedStriker == 1)
        {
            Model1.mainTexture = picture[0];
            Model1.mainTextureOffset = OffsetVal[SelectedStriker];
        }
        else if (SelectedStriker > 1 && SelectedStriker < 12)
        {
            Model1.mainTexture = picture[1];
            Model1.mainTextureOffset = OffsetVal[SelectedStriker];
        }
        else if (SelectedStriker != -1)
        {
            // Ids of 12 and above (and any other value except -1 that is not 1 to 11) use
            // picture[2], with OffsetVal indexed by the id.
            Model1.mainTexture = picture[2];
            Model1.mainTextureOffset = OffsetVal[SelectedStriker];
        }
        PlayerPrefs.SetInt("StrikerIndex", SelectedStriker);
    }

    /// <summary>
    /// Makes SelectedStriker the current striker. It applies the material, rewrites
    /// "StrikerMaterial" so that this striker alone is marked current, and refreshes the rows. For
    /// a real purchase it also charges coins and syncs with the server. SelectedStriker and the
    /// free flag are both reset at the end.
    /// </summary>
    public void PurchaseTheStriker()
    {

        // Runs only if the player can afford the striker or the switch is free. Otherwise the
        // method does nothing.
        if (int.Parse(CONTROLLER.coinsValue) >= CONTROLLER.coinsPrice[SelectedStriker] || isClickingUnlockedStriker)
        {

            setTheGamePlayStriker();

            Debug.Log("setTheGamePlayStriker===");
            PlayerPrefs.SetInt("StrikerIndex", SelectedStriker);
            MainMenuUI.instance.SetTheStrikerHitBar();
            string striker = string.Empty;
            string strikerData = PlayerPrefs.GetString("StrikerMaterial");
            string[] strikers = strikerData.Split('*');
            // The chosen entry is split before the loop below rewrites the array, so play still
            // holds its id and lock field.
            string[] play = strikers[SelectedStriker - 1].Split('|');

            // Sets every entry's third field to 1, clearing the current mark from all strikers,
            // and turns all labels black.
            for (int i = 0; i < strikers.Length - 1; i++)
            {
                string[] Buystriker_strikers = strikers[i].Split('|');

                string data = Buystriker_strikers[0] + "|" + Buystriker_strikers[1] + "|" +  1;

                strikers[i] = data;

                StrikerTextValue[i].color = new Color32(0, 0, 0, 255);
            }

            // The chosen striker is saved as unlocked and current. For example, buying striker 5
            // from the default layout saves "1|0|1*2|1|1*...5|0|0*...21|1|1*".
            play[1] = "0";
            play[2] = "0";
            // An offer striker (matched from element 1 onward) is saved as locked and not current
            // instead. Its unlock exists only through the display overlay in
            // SetTheStatusOfStrikers.
            if (MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex != null)
            {
                for (int j = 0; j < MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex.Length; j++)
                {
                    if (j != 0)
                    {
                        if(SelectedStriker.ToString() == MainMenuUI.instance.googlePlayScript.offerStrikerUnlockIndex[j])
                        {
                            play[1] = "1";
                            play[2] = "1";
                        }
                    }
                }
                    
            }
            string a = play[0] + "|" + play[1] + "|" + play[2];

            strikers[SelectedStriker - 1] = a;

            // Rejoins the entries with a '*' after each one, keeping the trailing '*' that the
            // Length - 1 loops rely on.
            for (int i = 0; i < strikers.Length - 1; i++)
            {
                striker += strikers[i] + "*";
            }
            PlayerPrefs.SetString("StrikerMaterial", striker);

            // The refresh may reassign SelectedStriker to the row it finds marked current, which
            // is normally the one just chosen.
            SetTheStatusOfStrikers();

            if (!isClickingUnlockedStriker)
            {
                // Coins are stored as a string, so they are parsed, reduced and formatted again.
                // For example, "1200" minus a price of 500 gives "700".
                CONTROLLER.coinsValue = (int.Parse(CONTROLLER.coinsValue) - CONTROLLER.coinsPrice[SelectedStriker]).ToString();
                MainMenuUI.instance.offlineSpendCoins(CONTROLLER.coinsPrice[SelectedStriker]);
                MainMenuUI.instance.UpdatePoints();
             
                if (MainMenuUI.instance.checkTheInternet() && GoogleRealTime.isSigned)
                {
                    // Sends the whole new striker string to the server only when online and signed
                    // in.
                    MainMenuUI.instance.updateBoardsOrStrikers("s", SelectedStriker, PlayerPrefs.GetString("StrikerMaterial"));
                }
               
            }
            StrikerTextValue[SelectedStriker - 1].text = "CURRENT STRIKER";
            StrikerTextValue[SelectedStriker - 1].color = new Color32(255, 255, 255, 255);

            watchVideoStriker[SelectedStriker - 1].SetActive(false);

            // The id is kept for the analytics event before SelectedStriker is reset to -1, the
            // value later checks use to detect that a switch has happened.
            int purchasedStriker = SelectedStriker;
            SelectedStriker = -1;
            isClickingUnlockedStriker = false;
            if (MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.LogEvent("StrikerPurchase- " + purchasedStriker + " -Stiker", " Purchased");

            }

        }
    }

    /// <summary>
    /// Called after a rewarded video. It first reverts any earlier temporary striker to its locked
    /// look, then shows SelectedStrikerTemp as the temporary current striker and opens the popup.
    /// Nothing is saved to PlayerPrefs.
    /// </summary>
    public void unlockASelectedStriker()
    {
        // -1 means no earlier temporary unlock exists to undo.
        if (CONTROLLER.temporaryStrikerIndex != -1)
        {
            UnlockObj[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].SetActive(true);
            renderer[CONTROLLER.temporaryStrikerIndex - 1].normalSprite = "WHITE64X64";
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].color = new Color32(0, 0, 0, 255);
            watchVideoStriker[CONTROLLER.temporaryStrikerIndex - 1].SetActive(true);
            Lock[CONTROLLER.temporaryStrikerIndex - 1].SetActive(true);
        }
        
        // The new temporary id comes from purchaseTheStrikerTemp, which read it from the clicked
        // button's parent.
        CONTROLLER.temporaryStrikerIndex = SelectedStrikerTemp;
        CONTROLLER.tempTemporaryStrikerIndex = CONTROLLER.temporaryStrikerIndex;

        string striker = PlayerPrefs.GetString("StrikerMaterial");
        string[] strikers = striker.Split('*');
        // Normalises rows already unlocked on screen to the UNLOCKED look.
        for (int i = 0; i < strikers.Length - 1; i++)
        {
            if(UnlockObj[i].activeSelf)
            {
                StrikerTextValue[i].text = "UNLOCKED";
                StrikerTextValue[i].color = new Color32(255, 255, 255, 255);
                Lock[i].SetActive(false);
                UnlockObj[i].SetActive(true);
                BuyBtn[i].SetActive(false);
                renderer[i].normalSprite = "WHITE64X64";
            }
        }
        // Only a row still offering a purchase becomes the temporary current striker.
        if (BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].activeSelf)
        {
            BuyBtn[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            UnlockObj[CONTROLLER.temporaryStrikerIndex - 1].SetActive(true);
            Lock[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].text = "CURRENT STRIKER";
            StrikerTextValue[CONTROLLER.temporaryStrikerIndex - 1].color = new Color32(255, 255, 255, 255);
            renderer[CONTROLLER.temporaryStrikerIndex - 1].normalSprite = "YELLOW";
            watchVideoStriker[CONTROLLER.temporaryStrikerIndex - 1].SetActive(false);
            

        }
        // Keeps each video button shown exactly when its row's buy button is shown.
        for (int i = 0; i < strikers.Length - 1; i++)
        {
            if (MainMenuUI.instance.BuyStrike.BuyBtn[i].activeSelf)
            {
                MainMenuUI.instance.BuyStrike.watchVideoStriker[i].SetActive(true);
            }
            else
            {
                MainMenuUI.instance.BuyStrike.watchVideoStriker[i].SetActive(false);
            }
        }

        // Unlike the offer variant, this method opens the popup panel as well as filling it.
        obj_popupPanel.SetActive(true);
        strikername.text = CONTROLLER.strikerName[CONTROLLER.temporaryStrikerIndex - 1];
        descp.text = "You have temporarily unlocked the striker";
        strikerImg.spriteName = CONTROLLER.strikerImg[CONTROLLER.temporaryStrikerIndex - 1];
        isClickingUnlockedStriker = false;
        tempSelectedstriker = CONTROLLER.temporaryStrikerIndex;

    }

    /// <summary>
    /// Starts a rewarded video to unlock a striker temporarily. It records the striker id from the
    /// clicked button's parent name and flags the rewarded-video path. Without internet it only
    /// shows a popup.
    /// </summary>
    public void purchaseTheStrikerTemp()
    {
        if (CONTROLLER.temporaryStrikerIndex != -1)
        {

        }
        if (MainMenuUI.instance.checkTheInternet())
        {
            // The id must be read before the video starts, because unlockASelectedStriker reads it
            // when the video reward arrives.
            SelectedStrikerTemp = int.Parse(UICamera.selectedObject.transform.parent.name);
            CONTROLLER.isFromStrikerUnlockREwardedVideo = true;
            // Call key 2 is passed to MainMenuUI together with the rewarded-video flag before the
            // video is requested.
            MainMenuUI.instance.rewardedVideoCallKey = 2;
            MainMenuUI.instance.earnTheCoinsByRewardedVideo();
            if(MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.logEvent("RewardedVideoAds", new string[] { "Ad_Network_Rewarded_Actions", "SPOT_GENERATED_STRIKERTEMPUNLOCK" });
            }
        }
        else
        {
            MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
        }

    }

}
