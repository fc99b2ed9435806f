/*
 * Handles a coin dropping into a pocket, and moves the coins each frame with collisions between
 * every pair. OnHole freezes the pocketed coin at the hole and updates the per-turn flags and
 * counters that other GameController code reads. It also files the coin into the colour arrays,
 * keeping a pocketed queen last, adds FreeStyle/Timer points, shows the pocket banner, and updates
 * the king-corner and slam flags. UpdateCoins advances each coin, resolves overlaps and fast
 * pass-throughs through BounceBalls, which swaps the velocity parts along the centre line, and
 * then calls DrawAll. PostUpdateVectorForTrickShot compares the coins' next positions with a
 * stored snapshot to tell whether any non-queen coin moved.
 */
using UnityEngine;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// Runs once per pocketed coin. noOfCoinsPocketedInThisTurn and the ...PocketedInThisTurn flags
    /// are only raised here, so several calls in one turn add up. The banner and slam checks below
    /// therefore see everything pocketed so far in the turn, not just this coin.
    /// </summary>
    private void OnHole(GameObject hole, CoinInfo v)
    {
    // Zeroing the velocity and setting both the current (p0) and next (p1) positions to the hole
    // keeps the coin in the pocket when positions are advanced. Board y is taken from world z, so
    // the board plane is world x-z.
    v.vx = 0f;
    v.vy = 0f;
    v.p0.x = hole.transform.position.x;
    v.p0.y = hole.transform.position.z;
    v.p1.x = hole.transform.position.x;
    v.p1.y = hole.transform.position.z;
    v.holePosition = hole.transform.position;
    v.coinStatus = "onHole";
    // heightval is reset and used at once to put the coin's visual at height 0, tilted -90 degrees
    // about x.
    heightval = 0;
    v.clip.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
    v.clip.transform.position = new Vector3(v.clip.transform.position.x, heightval, v.clip.transform.position.z);
    // Counts every pocketed object this turn, the striker included; the Timer foul check further
    // down relies on this.
    noOfCoinsPocketedInThisTurn++;
    if (CONTROLLER.vibrate == 1)
    {
        Handheld.Vibrate();
    }
    SoundController.instance.PlaySound(3);
    // qqqwer becomes true only when a non-striker coin is pocketed by the local side. In
    // single-player that means the user's strike. In multiplayer it is the user's strike when
    // MY_TEAM is USER, and otherwise the computer's strike.
    bool qqqwer = false;
    if ((v.type != "Striker") && CONTROLLER.isMultiPlayer == false)
    {
        if (strikeBy == "user")
    {
        qqqwer = true;
    }
    }
    else if ((v.type != "Striker") && CONTROLLER.isMultiPlayer == true)
    {
        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
        {
            if (strikeBy == "user")
                qqqwer = true;
        }
        else
            if (strikeBy == "computer")
            qqqwer =  true;
    }
     if (qqqwer)
     {
        // Once a king corner is recorded and its flag is still true, the flag stays true only if
        // this hole's name occurs in kingcorner (a substring test through Contains). A local-side
        // pocket into any other hole clears it. After kingbool is set, nothing in this method
        // raises it again.
        if (kingcorner != string.Empty && CONTROLLER.KINGCORNERBOOL == true)
        {
            if (!(kingcorner.Contains(hole.name)))
            {
                CONTROLLER.KINGCORNERBOOL = false;
            }
            else
            {
                CONTROLLER.KINGCORNERBOOL = true;
            }
        }
         // The first qualifying pocket, while kingbool is still false, records this hole's name as
         // the king corner and raises the flag. kingbool then stops later pockets from overwriting
         // it.
         if (!kingbool)
         {
             kingbool = true;
             kingcorner = hole.name;
             CONTROLLER.KINGCORNERBOOL = true;
         }
     }

    // Records the moment of pocketing on the coin, in seconds of game time.
    v.coinOnHoleTime = Time.time;
    // TrickShot only rescales the coin and sets isHittedInOneShot. It skips the pocketed arrays,
    // points, banners and the striker flag handled in the other modes.
    if (CONTROLLER.gameMode == "TrickShot")
    {
        int t = GetPrefVal("Level");
        if (v.type != "Striker")
        {
            // isHittedInOneShot ends up reflecting the most recent non-striker pocket. A queen
            // sets it true, any other coin sets it false, so a later coin in the same turn
            // overrides a queen.
            if (v.type == "Queen" && CONTROLLER.gameMode == "TrickShot")
            {
                v.clip.transform.localScale = coinZoomOutScale;
                isHittedInOneShot = true;
            }
            else
            {
                isHittedInOneShot = false;
                v.clip.transform.localScale = coinZoomOutScale;
            }
        }
        else
        {
            // A pocketed striker in TrickShot shows the foul instruction and gets the striker's
            // own shrink scale.
            ShowInstruction(true, "Foul");
            v.clip.transform.localScale = strikerZoomOutScale;
        }
    }
    else if (v.type != "Striker")
    {
        // Non-TrickShot modes with a non-striker coin: the coin is filed by its type (White, Black
        // or Queen), then scoring and banners follow.
        isCoinPockted = true;
        v.clip.transform.localScale = coinZoomOutScale;
        if (v.type == "White")
        {
            // In pass-and-play, strikeBy is overwritten from strikeByForPassandPlay, so the side
            // checks below credit whoever is actually holding the device.
            if (MainMenuUI.instance.isFrommpassandPlay)
            {
                if (strikeByForPassandPlay == "user")
                {
                    strikeBy = "user";

                }
                else
                {
                    strikeBy = "computer";
                }
            }
            whitePocketedInThisTurn = true;
            noOfWhitePocketedInThisTurn++;
            // Tray slot position: origin x plus one gap per white already pocketed, with y taken
            // from the origin's z. For example, origin x 1.0, gap 0.3 and 2 whites already
            // pocketed gives x = 1.6.
            v.menuPosition = new Vector2((whiteCoinsMenuPositionGO.transform.position.x + (menuPositionGap * noOfPocketedWhiteCoins)), whiteCoinsMenuPositionGO.transform.position.z);
            // These labels are written before the counters below are incremented, so they show the
            // counts without this coin.
            tempCheckingFreestyle.text = noOfPocketedFreeStyleCoinsByUser.ToString();
            tempCheckingFreestyle1.text = noOfPocketedFreeStyleCoinsByAI.ToString();
            // Keeps a pocketed queen at the end of the white array. If the last entry is the
            // queen, it moves up one slot and the new coin takes its place. For example, [W, Q]
            // with count 2 becomes [W, W, Q] before the count rises to 3.
            if (noOfPocketedWhiteCoins != 0)
            {
                print("Type 222::" + pocketedWhiteCoinsArray[noOfPocketedWhiteCoins - 1]);
                print("Type 111::" + pocketedWhiteCoinsArray[noOfPocketedWhiteCoins - 1].coinStatus);
                print("Type ::" + pocketedWhiteCoinsArray[noOfPocketedWhiteCoins - 1].type);
                if (pocketedWhiteCoinsArray[noOfPocketedWhiteCoins - 1].type == "Queen")
                {
                    print("Type 111::" + v.type);
                    // TemppocketedWhiteCoinsArray[0] is the holding slot for the white swap; it is
                    // cleared afterwards so it does not keep a reference to the coin.
                    TemppocketedWhiteCoinsArray[0] = v;
                    print("Type 222::" + TemppocketedWhiteCoinsArray[0].type);
                    pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = pocketedWhiteCoinsArray[noOfPocketedWhiteCoins - 1];
                    print("Type 333::" + pocketedWhiteCoinsArray[noOfPocketedWhiteCoins].type);
                    pocketedWhiteCoinsArray[noOfPocketedWhiteCoins - 1] = TemppocketedWhiteCoinsArray[0];
                    print("Type 44::" + pocketedWhiteCoinsArray[noOfPocketedWhiteCoins].type);
                    TemppocketedWhiteCoinsArray[0] = null;

                }
                else
                {
                    pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = v;
                }
            }
            else
            {
                pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = v;
            }

            // Both white counters advance. noOfPocketedWhiteCoins is also the index of the next
            // free slot in pocketedWhiteCoinsArray.
            noOfPocketedWhiteCoins++;
            noOfPocketedWhiteCoinsnew++;

            // The per-side arrays are indexed by their own counters, so each side's array fills
            // from 0 in the order that side pocketed coins.
            if (strikeBy == "user")
            {
                pocketedUserCoinArray[noOfPocketedFreeStyleCoinsByUser] = v;
                noOfPocketedWhiteCoinsUser++;
                noOfPocketedFreeStyleCoinsByUser++;
            }
            else
            {
                pocketedAICoinArray[noOfPocketedFreeStyleCoinsByAI] = v;
                noOfPocketedWhiteCoinsAI++;
                noOfPocketedFreeStyleCoinsByAI++;
            }
        }
        else if (v.type == "Black")
        {
            if (MainMenuUI.instance.isFrommpassandPlay)
            {
                if (strikeByForPassandPlay == "user")
                {
                    strikeBy = "user";

                }
                else
                {
                    strikeBy = "computer";
                }
            }
            blackPocketedInThisTurn = true;
            noOfBlackPocketedInThisTurn++;
            // Same slot formula as the white tray, measured from the black tray origin and the
            // black count.
            v.menuPosition = new Vector2((blackCoinsMenuPositionGO.transform.position.x + (menuPositionGap * noOfPocketedBlackCoins)), blackCoinsMenuPositionGO.transform.position.z);
            if (noOfPocketedBlackCoins != 0)
            {
                print("Type ::" + pocketedBlackCoinsArray[noOfPocketedBlackCoins - 1].type);
                // Same queen-last swap as for white, using TemppocketedWhiteCoinsArray[1] as the
                // holding slot.
                if (pocketedBlackCoinsArray[noOfPocketedBlackCoins - 1].type == "Queen")
                {
                    print("Type 111::" + v.type);
                    TemppocketedWhiteCoinsArray[1] = v;
                    print("Type 222::" + pocketedBlackCoinsArray[0].type);
                    pocketedBlackCoinsArray[noOfPocketedBlackCoins] = pocketedBlackCoinsArray[noOfPocketedBlackCoins - 1];
                    print("Type 333::" + pocketedBlackCoinsArray[noOfPocketedBlackCoins].type);
                    pocketedBlackCoinsArray[noOfPocketedBlackCoins - 1] = TemppocketedWhiteCoinsArray[1];
                    print("Type 44::" + pocketedBlackCoinsArray[noOfPocketedBlackCoins].type);
                    TemppocketedWhiteCoinsArray[1] = null;

                }
                else
                {
                    pocketedBlackCoinsArray[noOfPocketedBlackCoins] = v;
                    print("Type xx::::" + noOfPocketedBlackCoins + "::" + pocketedBlackCoinsArray[noOfPocketedBlackCoins].type);
                }
            }
            else
            {
                pocketedBlackCoinsArray[noOfPocketedBlackCoins] = v;
                print("Type xx::::" + noOfPocketedBlackCoins + "::" + pocketedBlackCoinsArray[noOfPocketedBlackCoins].type);
            }

            print("Type aa::::" + noOfPocketedBlackCoins);
            print("Type bb::::" + noOfPocketedBlackCoins + "::" + pocketedBlackCoinsArray[noOfPocketedBlackCoins].type);

            noOfPocketedBlackCoins++;
            noOfPocketedBlackCoinsnew++;
            // The black coin is also appended to the striking side's array, and that side's
            // counters advance exactly as in the white branch.
            if (strikeBy == "user")
            {
                pocketedUserCoinArray[noOfPocketedFreeStyleCoinsByUser] = v;
                noOfPocketedWhiteCoinsUser++;
                noOfPocketedFreeStyleCoinsByUser++;

            }
            else
            {
                pocketedAICoinArray[noOfPocketedFreeStyleCoinsByAI] = v;
                noOfPocketedWhiteCoinsAI++;
                noOfPocketedFreeStyleCoinsByAI++;
            }
           


        }
        else if (v.type == "Queen")
        {
            // The queen goes into the array of the striker's colour, at its current end. That is
            // why later coins of that colour are swapped in beneath it by the branches above.
            if (CONTROLLER.gameMode != "TrickShot")
            {
                if (MainMenuUI.instance.isFrommpassandPlay && strikeByForPassandPlay == "user")
                {
                    strikeBy = "user";
                }
                else
                      if (MainMenuUI.instance.isFrommpassandPlay && strikeByForPassandPlay == "computer")
                {
                    strikeBy = "computer";
                }
                queenPocketedInThisTurn = true;
                // On the user's strike the queen goes to userCoin's colour; otherwise it goes to
                // computerCoin's colour. Each placement also gets the matching tray position and
                // counters.
                if (strikeBy == "user")
                {
                    if (userCoin == "white")
                    {
                        v.menuPosition = new Vector2((whiteCoinsMenuPositionGO.transform.position.x + (menuPositionGap * noOfPocketedWhiteCoins)), whiteCoinsMenuPositionGO.transform.position.z);
                        pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = v;

                        noOfPocketedWhiteCoins++;
                        if (strikeBy == "user")
                        {
                            noOfPocketedWhiteCoinsUser++;
                        }
                        else
                        {
                            noOfPocketedWhiteCoinsAI++;
                        }

                }
                    else if (userCoin == "black")
                    {
                        v.menuPosition = new Vector2((blackCoinsMenuPositionGO.transform.position.x + (menuPositionGap * noOfPocketedBlackCoins)), blackCoinsMenuPositionGO.transform.position.z);
                        pocketedBlackCoinsArray[noOfPocketedBlackCoins] = v;

                        noOfPocketedBlackCoins++;
                        if (strikeBy == "user")
                        {
                            noOfPocketedBlackCoinsUser++;
                        }
                        else
                        {
                            noOfPocketedBlackCoinsAI++;
                        }
                }
                }
                else if (computerCoin == "white")
                {
                    v.menuPosition = new Vector2((whiteCoinsMenuPositionGO.transform.position.x + (menuPositionGap * noOfPocketedWhiteCoins)), whiteCoinsMenuPositionGO.transform.position.z);
                    pocketedWhiteCoinsArray[noOfPocketedWhiteCoins] = v;
                    noOfPocketedWhiteCoins++;
                    if (strikeBy == "user")
                    {
                        noOfPocketedWhiteCoinsUser++;
                    }
                    else
                    {
                        noOfPocketedWhiteCoinsAI++;
                    }

                }
                else if (computerCoin == "black")
                {
                    v.menuPosition = new Vector2((blackCoinsMenuPositionGO.transform.position.x + (menuPositionGap * noOfPocketedBlackCoins)), blackCoinsMenuPositionGO.transform.position.z);
                    pocketedBlackCoinsArray[noOfPocketedBlackCoins] = v;

                    noOfPocketedBlackCoins++;
                    if (strikeBy == "user")
                    {
                        noOfPocketedBlackCoinsUser++;
                    }
                    else
                    {
                        noOfPocketedBlackCoinsAI++;
                    }
                }
            }
        }
        // Freestyle-style scoring. Points are looked up through CoinType[v.CoinNo] rather than
        // v.type: White adds 2 and Black adds 1. For example, a user strike that pockets one white
        // and one black adds 3.
        if (CONTROLLER.gameMode == "FreeStyle" || CONTROLLER.gameMode == "Timer")
        {
            if (MainMenuUI.instance.isFrommpassandPlay)
            {
                if (strikeByForPassandPlay == "user")
                {
                    strikeBy = "user";
                    // Both pass-and-play branches set MY_TEAM to USER, so the label choice below
                    // puts the user's points in UserPoints and the computer's in AIPoints.
                    CONTROLLER.MY_TEAM = CONTROLLER.USER;
                }
                else
                {
                    strikeBy = "computer";
                    CONTROLLER.MY_TEAM = CONTROLLER.USER;
                }
            }
            if (strikeBy == "user")
            {
                if (CoinType[v.CoinNo] == "White")
                {
                    // This branch covers FreeStyle, Timer with a fake player, and pass-and-play
                    // Timer. When MY_TEAM is not USER the local player sits on the other seat, so
                    // the user's total is shown in the AIPoints label.
                    if (CONTROLLER.gameMode == "FreeStyle" || (CONTROLLER.gameMode == "Timer" && CONTROLLER.FakePlayer == true) || (CONTROLLER.gameMode == "Timer" && MainMenuUI.instance.isFrommpassandPlay))
                    {
                    
                        FreestyleUserPts = FreestyleUserPts + 2;
                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                        {
                            ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString();
                        }
                        else
                        {
                            ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString();
                        }
                    }
                    else if (CONTROLLER.isMultiPlayer)
                    {
                        FreestyleUserPts = FreestyleUserPts + 2;

                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                        {
                            ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString();
                        }
                        else
                        {
                            ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString();
                        }
                    }
                    else if (CONTROLLER.gameMode == "Timer")
                    {
                        FreestyleUserPts = FreestyleUserPts + 2;
                        ObjMainMenu.TimerUserPoints.text = FreestyleUserPts.ToString();
                    }
                }
                else if (CoinType[v.CoinNo] == "Black")
                {
                    if (CONTROLLER.gameMode == "FreeStyle" || (CONTROLLER.gameMode == "Timer" && CONTROLLER.FakePlayer == true) || (CONTROLLER.gameMode == "Timer" && MainMenuUI.instance.isFrommpassandPlay))
                    {
                        FreestyleUserPts = FreestyleUserPts + 1;
                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                        {
                            ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString();
                        }
                        else
                        {
                            ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString();
                        }
                    }
                    else if (CONTROLLER.isMultiPlayer)
                    {
                        FreestyleUserPts = FreestyleUserPts + 1;
                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                        {
                            ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString();
                        }
                        else
                        {
                            ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString();
                        }

                      
                    }
                    else if (CONTROLLER.gameMode == "Timer")
                    {
                        FreestyleUserPts = FreestyleUserPts + 1;
                        ObjMainMenu.TimerUserPoints.text = FreestyleUserPts.ToString();
                    }
                }
            }
            else
            {
                // The computer's pockets use the same 2/1 values. There is no plain-Timer branch
                // on this side, so computer pockets in that case add nothing here.
                if (CoinType[v.CoinNo] == "White")
                {
                    if (CONTROLLER.gameMode == "FreeStyle" || (CONTROLLER.gameMode == "Timer" && CONTROLLER.FakePlayer == true) || (CONTROLLER.gameMode == "Timer" && MainMenuUI.instance.isFrommpassandPlay))
                    {
                        FreestyleAIPts = FreestyleAIPts + 2;
                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                        {
                            ObjMainMenu.AIPoints.text = FreestyleAIPts.ToString();
                        }
                        else
                        {
                            ObjMainMenu.UserPoints.text = FreestyleAIPts.ToString();
                        }
                    }
                    else if (CONTROLLER.isMultiPlayer)
                    {
                        FreestyleAIPts = FreestyleAIPts + 2;
                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                        {
                            ObjMainMenu.AIPoints.text = FreestyleAIPts.ToString();
                        }
                        else
                        {
                            ObjMainMenu.UserPoints.text = FreestyleAIPts.ToString();
                        }
                    }
                }
                else if (CoinType[v.CoinNo] == "Black")
                {
                    if (CONTROLLER.gameMode == "FreeStyle" || (CONTROLLER.gameMode == "Timer" && CONTROLLER.FakePlayer == true) || (CONTROLLER.gameMode == "Timer" && MainMenuUI.instance.isFrommpassandPlay))
                    {
                        FreestyleAIPts = FreestyleAIPts + 1;
                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                        {
                            ObjMainMenu.AIPoints.text = FreestyleAIPts.ToString();
                        }
                        else
                        {
                            ObjMainMenu.UserPoints.text = FreestyleAIPts.ToString();
                        }
                    }
                    else if (CONTROLLER.isMultiPlayer)
                    {
                        FreestyleAIPts = FreestyleAIPts + 1;
                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                        {
                            ObjMainMenu.AIPoints.text = FreestyleAIPts.ToString();
                        }
                        else
                        {
                            ObjMainMenu.UserPoints.text = FreestyleAIPts.ToString();
                        }
                    }
                }
            }
        }

        // Banner for single-player BlackWhite/Tournament. It is judged from the striker's colour
        // and from the flags gathered over the whole turn, not only this coin.
        if (!CONTROLLER.isMultiPlayer)
        {
            if (v.type != "Queen" && v.type != "striker")
            {
                if ((CONTROLLER.gameMode == "BlackWhite") || (CONTROLLER.gameMode == "Tournament"))
                {
                    // On the user's strike the banner turns red with OPPONENT COIN POCKETED once
                    // the opponent's colour has been pocketed this turn. Because the flags last
                    // the whole turn, later own-colour pockets in that turn still show red.
                    if (strikeBy == "user")
                    {
                        if (userCoin == "white")
                        {
                            if (blackPocketedInThisTurn == true)
                            {
                                MainMenuUI.instance.score.text = ("OPPONENT COIN POCKETED!!!");
                                MainMenuUI.instance.scoreTexture.color = new Color32(234, 0, 1, 200);
                                Invoke("fakeMsgoppo", 2f);
                            }
                            else
                            {

                                // On this path only, fakeMsg is also scheduled by name, 2 seconds
                                // later.
                                Invoke("fakeMsg", 2f);
                                if (noOfCoinsPocketedInThisTurn > 1)
                                {
                                    MainMenuUI.instance.score.text = (noOfCoinsPocketedInThisTurn + " COINS POCKETED!!!");
                                    MainMenuUI.instance.scoreTexture.color = new Color32(43, 139, 13, 200);

                                }
                                else
                                {
                                    MainMenuUI.instance.scoreTexture.color = new Color32(43, 139, 13, 200);
                                    MainMenuUI.instance.score.text = (noOfCoinsPocketedInThisTurn + " COIN POCKETED!!!");
                                }

                            }
                        }
                        else if (userCoin == "black")
                        {
                            if (whitePocketedInThisTurn == true)
                            {
                                MainMenuUI.instance.score.text = ("OPPONENT COIN POCKETED!!!");
                                MainMenuUI.instance.scoreTexture.color = new Color32(234, 0, 1, 200);
                            }
                            else if (noOfCoinsPocketedInThisTurn > 1)
                            {
                                MainMenuUI.instance.score.text = (noOfCoinsPocketedInThisTurn + " COINS POCKETED!!!");
                                MainMenuUI.instance.scoreTexture.color = new Color32(43, 139, 13, 200);

                            }
                            else
                            {
                                MainMenuUI.instance.score.text = (noOfCoinsPocketedInThisTurn + " COIN POCKETED!!!");
                                MainMenuUI.instance.scoreTexture.color = new Color32(43, 139, 13, 200);
                            }
                        }
                    }
                    else
                    {
                        // On the computer's strike the check is mirrored: green when the
                        // computer's colour (the opposite of userCoin) has been pocketed this
                        // turn, otherwise red.
                        if (userCoin == "white")
                        {

                            if (blackPocketedInThisTurn == true)
                            {
                                if (noOfCoinsPocketedInThisTurn > 1)
                                {
                                    MainMenuUI.instance.score.text = (noOfCoinsPocketedInThisTurn + " COINS POCKETED!!!");
                                    MainMenuUI.instance.scoreTexture.color = new Color32(43, 139, 13, 200);
                                }
                                else
                                {
                                    MainMenuUI.instance.scoreTexture.color = new Color32(43, 139, 13, 200);
                                    MainMenuUI.instance.score.text = (noOfCoinsPocketedInThisTurn + " COIN POCKETED!!!");
                                }
                            }
                            else
                            {
                                MainMenuUI.instance.score.text = ("OPPONENT COIN POCKETED!!!");
                                MainMenuUI.instance.scoreTexture.color = new Color32(234, 0, 1, 200);
                            }
                        }
                        else if (userCoin == "black")
                        {
                            if (whitePocketedInThisTurn == true)
                            {
                                if (noOfCoinsPocketedInThisTurn > 1)
                                {
                                    MainMenuUI.instance.score.text = (noOfCoinsPocketedInThisTurn + " COINS POCKETED!!!");
                                    MainMenuUI.instance.scoreTexture.color = new Color32(43, 139, 13, 200);
                                }
                                else
                                {
                                    MainMenuUI.instance.score.text = (noOfCoinsPocketedInThisTurn + " COIN POCKETED!!!");
                                    MainMenuUI.instance.scoreTexture.color = new Color32(43, 139, 13, 200);
                                }
                            }
                            else
                            {
                                MainMenuUI.instance.score.text = ("OPPONENT COIN POCKETED!!!");
                                MainMenuUI.instance.scoreTexture.color = new Color32(234, 0, 1, 200);
                            }
                        }
                    }

                    // The scorecard animation plays only when some banner text was set, and
                    // AnimEnd is scheduled by name 2 seconds later.
                    if (MainMenuUI.instance.score.text != string.Empty)
                    {
                        MainMenuUI.instance.scorecard.PlayForward();
                        Invoke("AnimEnd", 2f);
                    }

                }
            }
        }
        // Other single-player modes only show a count. The plural wording starts at 2; for
        // example, a third pocket in one turn shows "3 COINS POCKETED!!!".
        if (!CONTROLLER.isMultiPlayer && v.type != "Queen" && v.type != "striker" && CONTROLLER.gameMode != "BlackWhite" && CONTROLLER.gameMode != "Tournament")
        {
            if (noOfCoinsPocketedInThisTurn > 1)
            {
                MainMenuUI.instance.score.text = (noOfCoinsPocketedInThisTurn + " COINS POCKETED!!!");
                MainMenuUI.instance.scoreTexture.color = new Color32(43, 139, 13, 200);
            }
            else
            {
                MainMenuUI.instance.scoreTexture.color = new Color32(43, 139, 13, 200);
                MainMenuUI.instance.score.text = (noOfCoinsPocketedInThisTurn+ " COIN POCKETED!!!");
            }
            if (MainMenuUI.instance.score.text != string.Empty)
            {
                MainMenuUI.instance.scorecard.PlayForward();
                Invoke("AnimEnd", 2f);
            }

        }
        // In Timer, pocketing any non-striker coin clears isQueenCoverd.
        if (CONTROLLER.gameMode == "Timer")
        {
            isQueenCoverd = false;
        }
    }
    else
    {
        // Striker pocketed in a non-TrickShot mode: shows the foul and uses the striker's shrink
        // scale.
        ShowInstruction(true, "Foul");
        v.clip.transform.localScale = strikerZoomOutScale;
        if (CONTROLLER.gameMode == "Timer")
        {
            // In Timer, isQueenCoverd is raised only when the striker is the first thing pocketed
            // this turn, since the counter was already incremented above. Other modes record the
            // striker pocket in strikerPocketedInThisTurn instead.
            if (noOfCoinsPocketedInThisTurn == 1)
            {
                isQueenCoverd = true;
            }
        }
        else
        {
            strikerPocketedInThisTurn = true;
        }

    }
    // In multiplayer or CAF, the local colour comes from the team rather than userCoin: USER is
    // white, and the other side is black.
    if(CONTROLLER.isMultiPlayer || CONTROLLER.isCAF)
    {
        if(CONTROLLER.MY_TEAM == CONTROLLER.USER)
        {
            tempUserCoin = "white";
        }
        else
        {
            tempUserCoin = "black";
        }
    }

        // The slam checks run for every pocket, striker included. The local colour's check clears
        // the opposite colour's slam flag. The first time the opposing colour is pocketed by the
        // checked striker, it also clears the local colour's slam flag and latches whiteslam or
        // blackslam, so that part happens once.
        if (CONTROLLER.isMultiPlayer || CONTROLLER.isCAF)
        {
            if (tempUserCoin == "white")
            {
                CONTROLLER.BLACKSLAMBOOL = false;
                if (blackPocketedInThisTurn == true)
                {
                    if (strikeBy == "user")
                    {
                        if (whiteslam == false)
                        {
                            CONTROLLER.WHITESLAMBOOL = false;
                            whiteslam = true;
                        }
                    }
                }
            }
            else
            {
                CONTROLLER.WHITESLAMBOOL = false;
                if (whitePocketedInThisTurn == true)
                {
                    // In multiplayer and CAF the black side's check needs a computer strike. In
                    // single-player, at the matching branch below, it needs a user strike.
                    if (strikeBy == "computer")
                    {
                        if (blackslam == false)
                        {
                            CONTROLLER.BLACKSLAMBOOL = false;
                            blackslam = true;
                        }
                    }
                }
            }
        }
        else
        {
            if (userCoin == "white")
            {
                CONTROLLER.BLACKSLAMBOOL = false;
                if (blackPocketedInThisTurn == true)
                {
                    if (strikeBy == "user")
                    {
                        if (whiteslam == false)
                        {
                            CONTROLLER.WHITESLAMBOOL = false;
                            whiteslam = true;
                        }
                    }
                }
            }
            else
            {
                CONTROLLER.WHITESLAMBOOL = false;
                if (whitePocketedInThisTurn == true)
                {
                    if (strikeBy == "user")
                    {
                        if (blackslam == false)
                        {
                            CONTROLLER.BLACKSLAMBOOL = false;
                            blackslam = true;
                        }
                    }
                }
            }
       }
}

    public void fakeMsgoppo()
    {
    }

    public void fakeMsg()
    {
    }


    /// <summary>
    /// Two-dimensional dot product of the two coins' velocities (vx, vy). UpdateCoins uses its sign
    /// to check that a contact point lies in the coin's direction of motion.
    /// </summary>
    private float DotP(CoinInfo v1, CoinInfo v2)
    {
        float gp = v1.vx * v2.vx + v1.vy * v2.vy;
        return gp;
    }

    /// <summary>
    /// Scales (dx, dy) by the dot product of v1's velocity with it. This equals the projection only
    /// when (dx, dy) has length 1. For example, velocity (3, 4) and direction (1, 0) give (3, 0).
    /// </summary>
    private Vector2 ProjectVector(CoinInfo v1, float dx, float dy)
    {
        float dp = v1.vx * dx + v1.vy * dy;
        Vector2 result = new Vector2();
        result.x =  dp * dx;
        result.y = dp * dy;

        return result;
    }

    /// <summary>
    /// v describes the line between the two centres: (dx, dy) is the direction along it and (lx,
    /// ly) the second axis. Each velocity is split into a part along (dx, dy), which is exchanged
    /// by the collision, and a part along (lx, ly), which each coin keeps.
    /// </summary>
    private Projection BounceBalls(CoinInfo v1, CoinInfo v2, CoinInfo v)
    {
        Vector2 Va = ProjectVector(v1, v.dx, v.dy);
        Vector2 p1a = ProjectVector(v1, v.lx, v.ly);
        Vector2 Vb = ProjectVector(v2, v.dx, v.dy);
        Vector2 p2a = ProjectVector(v2, v.lx, v.ly);

        // The exchange is computed separately for the x and y components of the along-line parts,
        // using masses m. Ve = ((2*m1*a) + (m2 - m1)*b) / (m1 + m2) is coin 2's new value, and Vf
        // = Ve - (a - b) is coin 1's. With equal masses, a = 2 and b = 0 give Ve = 2 and Vf = 0,
        // so the values swap.
        float totV = v1.m * Va.x + v2.m * Vb.x;
        float speAB = Va.x - Vb.x;
        float Ve = (totV + speAB * v1.m) / (v1.m + v2.m);
        float Vf = Ve - speAB;

        totV = v1.m * Va.y + v2.m * Vb.y;
        speAB = Va.y - Vb.y;
        float Vu = (totV + speAB * v1.m) / (v1.m + v2.m);
        float Vv = Vu - speAB;
        Projection proj;
        // Each coin's new velocity is its kept (lx, ly) part plus its exchanged along-line part:
        // Vf/Vv go to coin 1, Ve/Vu to coin 2.
        proj.vx1 = p1a.x + Vf;
        proj.vy1 = p1a.y + Vv;

        proj.vx2 = p2a.x + Ve;
        proj.vy2 = p2a.y + Vu;

        return proj;
    }

    /// <summary>
    /// One physics step. Each coin is advanced, then tested against every other coin for overlap or
    /// a fast pass-through, then finalised with UpdateVector mode 3. DrawAll runs once after every
    /// coin has been processed.
    /// </summary>
    private void UpdateCoins()
    {
        for (int i = 0; i < noOfCoins; i++)
        {
            CoinInfo v1 = coin[i];

            // Only the striker, and only while on the board, is advanced with mode 2; every other
            // coin uses mode 1.
            if (i == strikerIndex && coin[i].coinStatus == "onBoard")
            {
                UpdateVector(v1, 2);
            }
            else
            {
                UpdateVector(v1, 1);
            }

            // Each unordered pair is visited twice, once from each coin's side, and both coins'
            // velocities are written on each visit.
            for (int j = 0; j < noOfCoins; j++)
            {
                if (i == j)
                    continue;

                CoinInfo v2 = coin[j];

                // Scratch vector from v1's centre to v2's centre; its len is compared below with
                // the sum of the radii as the centre distance.
                CoinInfo v = new CoinInfo();

                v.p0 = v1.p0;
                v.p1 = v2.p0;

                UpdateVector(v, 0);

                float md = v1.r + v2.r;

                float dist = md - v.len;

                // Overlapping coins: v1's next position is pushed back along the centre line by
                // the overlap, then both velocities are bounced. For example, radii 0.5 + 0.5 = 1
                // and centre distance 0.8 give a 0.2 push.
                if (dist >= 0 && v1.coinStatus == "onBoard" && v2.coinStatus == "onBoard")
                {
                    v1.p1.x -=  v.dx * dist;
                    v1.p1.y -=  v.dy * dist;

                    Projection proj = BounceBalls(v1, v2, v);

                    v1.vx = proj.vx1;
                    v1.vy = proj.vy1;
                    v2.vx = proj.vx2;
                    v2.vy = proj.vy2;
                    // In single-player TrickShot, the first contact (before the ghost striker
                    // appears) records v2's next position in trickPos and spawns the direction
                    // arrow and ghost ball. isTrackingGhostStrikerAppeared keeps this to one time.
                    if (CONTROLLER.gameMode == "TrickShot" && TrickShotCoinDeflected == false && CONTROLLER.isMultiPlayer == false)
                    {
                        if (!isTrackingGhostStrikerAppeared)
                        {

                            TrickShotCoinDeflected = true;

                            trickPos = new Vector3(v2.p1.x, 0f, v2.p1.y);
                            noOfItems++;
                            GameObject couplingObj3 = Resources.Load("Prefabs/DirectionArrow") as GameObject;
                            couplingObj2 = Instantiate(couplingObj3) as GameObject;
                            // The scene objects are renamed with the noOfItems prefix so a later
                            // GameObject.Find for "Line" or "PlaceForBall" does not return these
                            // same objects again.
                            refPointC2 = GameObject.Find("Line");
                            refPointC2.name = noOfItems + "Line";
                            couplingObj2.name = noOfItems + "Arrow";
                            GameObject placeBall = GameObject.Find("PlaceForBall");
                            placeBall.name = noOfItems + "PlaceForBall";
                            GameObject GhostBallTrick = Resources.Load("Prefabs/GhostBallForTrick") as GameObject;
                            GameObject tempPos = Instantiate(GhostBallTrick) as GameObject;
                            tempPos.transform.position = placeBall.transform.position;
                            couplingObj2.transform.parent = Parentobj.transform;
                            tempPos.transform.parent = Parentobj.transform;
                            isTrackingGhostStrikerAppeared = true;
                        }

                    }

                }
                else
                {
                    // Not yet overlapping, so the code checks whether the coins would touch during
                    // this step by following v1's motion relative to v2.
                    if (v1.coinStatus == "onBoard" && v2.coinStatus == "onBoard")
                    {//, .. this is for avoiding tunnelling of coins

                        CoinInfo v1_minus_v2 = new CoinInfo();

                        v1_minus_v2.p0 = v1.p0;

                        v1_minus_v2.vx = v1.vx - v2.vx;
                        v1_minus_v2.vy = v1.vy - v2.vy;

                        UpdateVector(v1_minus_v2, 1);
                        // point is v1's centre shifted by S along the relative-motion direction,
                        // and v3 measures from point to v2's centre. If that distance is below md,
                        // the relative path comes within touching distance.
                        Vector2 S = ProjectVector(v, v1_minus_v2.dx, v1_minus_v2.dy);

                        CoinInfo v3 = new CoinInfo();

                        Vector2 point = new Vector2(v1.p0.x + S.x, v1.p0.y + S.y);

                        v3.p0 = point;
                        v3.p1 = v2.p0;

                        UpdateVector(v3, 0);
                        float rem = md - v3.len;

                        if (rem > 0)
                        {
                            // d1 backs up from point along the relative direction to where the
                            // centres are exactly md apart. For example, md = 1 and a distance of
                            // 0.6 give d1 = sqrt(1 - 0.36) = 0.8.
                            float d1 = Mathf.Sqrt(md * md - v3.len * v3.len);
                            Vector2 ip = new Vector2(v3.p0.x - d1 * v1_minus_v2.dx, v3.p0.y - d1 * v1_minus_v2.dy);

                            CoinInfo v1_to_ip = new CoinInfo();
                            v1_to_ip.p0 = v1.p0;
                            v1_to_ip.p1 = ip;

                            UpdateVector(v1_to_ip, 0);
                            // Contact counts only if it is reached within this step's relative
                            // travel (v1_minus_v2.len) and DotP with v1 is positive.
                            if (v1_to_ip.len <= v1_minus_v2.len && DotP(v1_to_ip, v1) > 0)
                            {
                                // per is the fraction of the step at which the coins touch, and
                                // both next positions are moved back to that moment. For example,
                                // contact 0.5 into a relative travel of 2 gives per = 0.25.
                                float per = v1_to_ip.len / v1_minus_v2.len;

                                v1.p1 = new Vector2(v1.p0.x + per * v1.vx, v1.p0.y + per * v1.vy);
                                v2.p1 = new Vector2(v2.p0.x + per * v2.vx, v2.p0.y + per * v2.vy);

                                CoinInfo v1_to_v2 = new CoinInfo();
                                v1_to_v2.p0 = v1.p1;
                                v1_to_v2.p1 = v2.p1;

                                UpdateVector(v1_to_v2, 0);

                                // The collision sound is chosen from the larger of the two coins'
                                // len values.
                                float cri = v1.len;

                                if (cri < v2.len)
                                {
                                    cri = v2.len;
                                }

                                CheckAndPlayCoinCollisionSound(cri);

                                Projection proj = BounceBalls(v1, v2, v1_to_v2);

                                v1.vx = proj.vx1;
                                v1.vy = proj.vy1;
                                v2.vx = proj.vx2;
                                v2.vy = proj.vy2;
                                MakeVector(v2);
                                MakeVector(v1);
                            }

                        }

                    }

                }

            }
            // After all pairs have adjusted v1, mode 3 finalises its vector for this step.
            UpdateVector(v1, 3);
        }
        DrawAll();
    }
    /// <summary>
    /// Sets isAdditionalCoinMoved to true if any on-board non-queen coin's next position differs
    /// from its snapshot in TrickShotCoinPos. The queen never counts.
    /// </summary>
    private void PostUpdateVectorForTrickShot()
    {
        isAdditionalCoinMoved = false;
        // The loop stops at the first moved coin, and the final index below noOfCoins is not
        // examined.
        for (int i = 0; i < noOfCoins-1 && !isAdditionalCoinMoved; i++)
        {
            CoinInfo v1 = coin[i];
            Vector3 tempTVec = new Vector3(v1.p1.x,0,v1.p1.y);
            if(v1.type == "Queen")
            {
                isAdditionalCoinMoved = false;
            }
            if (v1.type != "Queen" && v1.coinStatus == "onBoard")
            {
                // Unity's Vector3 == is an approximate comparison, so a drift below its small
                // tolerance still counts as not moved.
                if (TrickShotCoinPos[i] == tempTVec)
                {
                    
                    isAdditionalCoinMoved = false;
                }
                else
                {
                    isAdditionalCoinMoved = true;
                }
               
            }
        }
    }
}
