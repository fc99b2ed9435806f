/*
 * Returns pocketed coins to the centre circle, either when a queen cover fails or as a penalty,
 * and charges points for penalties. Each path picks a coin from a pocketed array, decrements the
 * shared pocket counters, then calls InitAndGetAllCoinsInTheCircle followed by
 * PlaceTheDueInTheCircle with that coin. The pocket counters double as the next free slot in their
 * arrays, so each path decrements before indexing to reach the last coin pocketed. The newToast
 * flag, the counters, the arrays and the point totals are fields of GameController shared with its
 * other parts.
 */
using UnityEngine;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// While true, the next call that would show a toast clears the flag and shows nothing. Each
    /// later call shows its toast. Nothing in this file sets it back to true.
    /// </summary>
    public bool newToast = true;
    /// <summary>
    /// Outside TrickShot, takes the last coin pocketed in the striking side's colour array and puts
    /// it back in the circle. queenCoveringShot is cleared on every call, whatever the mode or
    /// striker.
    /// </summary>
    public void PlaceTheQueenBackOnTheBoard()
    {
        // The first call after newToast is set stays silent; later calls show the failure toast.
        if (newToast)
        {
            newToast = false;
        }
        else
        {
            MainMenuUI.instance.objNative.Call("showTheToastInShort",
                                                       new object[] {
                            "Failed to cover the Queen"
                                                       });
        }
        // In TrickShot no coin is returned, but the code still falls through to clear
        // queenCoveringShot below.
        if (CONTROLLER.gameMode != "TrickShot")
        {
            if (strikeBy == "user")
            {
                // COVERQUEENBOOL is cleared only when strikeBy is "user" or "computer"; any other
                // value leaves it unchanged.
                CONTROLLER.COVERQUEENBOOL = false;
                if (userCoin == "white")
                {
                    // With nothing pocketed in this colour there is no coin to return. Otherwise
                    // the counter drops first and then indexes: a count of 3 becomes 2, and slot 2
                    // holds the third coin pocketed.
                    if (noOfPocketedWhiteCoins >= 1)
                    {
                        noOfPocketedWhiteCoins--;
                        CoinInfo coin = pocketedWhiteCoinsArray[noOfPocketedWhiteCoins];
                        // Every placement in this file calls these two methods in this order.
                        InitAndGetAllCoinsInTheCircle();
                        PlaceTheDueInTheCircle(coin);
                    }
                }
                else if (userCoin == "black")
                {
                    if (noOfPocketedBlackCoins >= 1)
                    {
                        noOfPocketedBlackCoins--;
                        CoinInfo coin = pocketedBlackCoinsArray[noOfPocketedBlackCoins];
                        InitAndGetAllCoinsInTheCircle();
                        PlaceTheDueInTheCircle(coin);
                    }
                }
            }
            else if (strikeBy == "computer")
            {
                CONTROLLER.COVERQUEENBOOL = false;
                if (computerCoin == "white")
                {
                    if (noOfPocketedWhiteCoins >= 1)
                    {
                        noOfPocketedWhiteCoins--;
                        // The computer path also lowers the AI-specific white counter. The user
                        // path above does not touch a user-specific counter.
                        noOfPocketedWhiteCoinsAI--;
                        CoinInfo coin = pocketedWhiteCoinsArray[noOfPocketedWhiteCoins];
                        InitAndGetAllCoinsInTheCircle();
                        PlaceTheDueInTheCircle(coin);
                    }
                }
                else if (computerCoin == "black")
                {
                    if (noOfPocketedBlackCoins >= 1)
                    {
                        noOfPocketedBlackCoins--;
                        // Same as the white case: the shared black counter and the AI black
                        // counter both drop before indexing.
                        noOfPocketedBlackCoinsAI--;
                        CoinInfo coin = pocketedBlackCoinsArray[noOfPocketedBlackCoins];
                        InitAndGetAllCoinsInTheCircle();
                        PlaceTheDueInTheCircle(coin);
                    }

                }
            }
        }
        queenCoveringShot = false;
    }


    /// <summary>
    /// This function is used to place a pocketed coin back in the circle as a penalty.
    /// For this first, it will fetch the white coin from pocketed arrays and decrement the pocketed coins count.
    /// After fetching the coin, it will initialize all the coins in the circle and place the coin in the circle.
    /// </summary>
    /// <param name="penalityPayableBy"></param>
    public void PayTheWhiteCoinAsPenalty(string penalityPayableBy) //Pay the white coin colour as penalty.
    {
        // tempCheck counts every call, including calls that later return early or pay nothing.
        tempCheck++;
        // The gate uses the shared white counter in every mode, even though FreeStyle takes its
        // index from the per-side counters below.
        if (noOfPocketedWhiteCoins >= 1)
        {
            bool queenCheck = true;
            int PocCoinNum;

            // Picks the slot of the last pocketed coin. Outside FreeStyle this is the top of the
            // white array. In FreeStyle it is the top of the striker's own array, and the
            // single-player and multiplayer branches choose the same way.
            if (CONTROLLER.gameMode != "FreeStyle")
            {
                PocCoinNum = noOfPocketedWhiteCoins - 1;
            }
            else
            {
                if (!CONTROLLER.isMultiPlayer)
                {

                    if (strikeBy == "computer")
                    {

                        PocCoinNum = noOfPocketedFreeStyleCoinsByAI - 1;


                    }
                    else
                    {
                        PocCoinNum = noOfPocketedFreeStyleCoinsByUser - 1;


                    }
                }
                else
                {

                    if (strikeBy == "computer")
                    {
                        PocCoinNum = noOfPocketedFreeStyleCoinsByAI - 1;
                    }
                    else
                    {
                        PocCoinNum = noOfPocketedFreeStyleCoinsByUser - 1;
                    }

                }
            }

            // A striker with no FreeStyle coins pocketed gives index -1. The call then returns
            // with no counters changed, no toast and no points taken.
            if (PocCoinNum < 0)
            {
                return;
            }

            // If the top coin is the queen and another coin lies under it, the two swap both their
            // array slots and their menuPosition/p0/p1, so a non-queen coin is returned. Example:
            // queen at slot 2 and a coin at slot 1; after the swap slot 2 holds that coin at the
            // queen's old menu position, and the queen sits at slot 1.
            if (pocketedWhiteCoinsArray[PocCoinNum] != null && pocketedWhiteCoinsArray[PocCoinNum].type == "Queen" && CONTROLLER.gameMode != "FreeStyle") //Queen Coin Logic
            {
                if (PocCoinNum > 0)
                {
                    int PocCoinNumMinus1 = PocCoinNum - 1;
                    CoinInfo pocketedCoin1 = pocketedWhiteCoinsArray[PocCoinNum];
                    CoinInfo pocketedCoin2 = pocketedWhiteCoinsArray[PocCoinNumMinus1];
                    Vector2 tempMenuPosition = pocketedCoin1.menuPosition;
                    pocketedCoin1.menuPosition = pocketedCoin2.menuPosition;
                    pocketedCoin1.p0 = pocketedCoin2.menuPosition;
                    pocketedCoin1.p1 = pocketedCoin2.menuPosition;
                    pocketedCoin2.menuPosition = tempMenuPosition;
                    pocketedCoin2.p0 = tempMenuPosition;
                    pocketedCoin2.p1 = tempMenuPosition;
                    CoinInfo tempCoin = pocketedCoin1;
                    pocketedWhiteCoinsArray[PocCoinNum] = pocketedCoin2;
                    pocketedWhiteCoinsArray[PocCoinNumMinus1] = tempCoin;
                }
                else if (PocCoinNum == 0)
                {
                    // When the queen is the only pocketed coin, nothing is returned: no toast, no
                    // counter change and no points are charged.
                    queenCheck = false;
                }
            }
            else if (CONTROLLER.gameMode == "FreeStyle" && strikeBy == "user" && pocketedUserCoinArray[PocCoinNum] != null && pocketedUserCoinArray[PocCoinNum].type == "Queen")
            {
                if (PocCoinNum > 0)
                {
                    int PocCoinNumMinus1 = PocCoinNum - 1;
                    CoinInfo pocketedCoin1 = pocketedUserCoinArray[PocCoinNum];
                    CoinInfo pocketedCoin2 = pocketedUserCoinArray[PocCoinNumMinus1];
                    Vector2 tempMenuPosition = pocketedCoin1.menuPosition;
                    pocketedCoin1.menuPosition = pocketedCoin2.menuPosition;
                    pocketedCoin1.p0 = pocketedCoin2.menuPosition;
                    pocketedCoin1.p1 = pocketedCoin2.menuPosition;
                    pocketedCoin2.menuPosition = tempMenuPosition;
                    pocketedCoin2.p0 = tempMenuPosition;
                    pocketedCoin2.p1 = tempMenuPosition;
                    CoinInfo tempCoin = pocketedCoin1;
                    pocketedUserCoinArray[PocCoinNum] = pocketedCoin2;
                    pocketedUserCoinArray[PocCoinNumMinus1] = tempCoin;
                }
                else if (PocCoinNum == 0)
                {
                    queenCheck = false;
                }
            }
            else if (CONTROLLER.gameMode == "FreeStyle" && strikeBy == "computer" && pocketedAICoinArray[PocCoinNum].type == "Queen")
            {
                if (PocCoinNum > 0)
                {
                    int PocCoinNumMinus1 = PocCoinNum - 1;
                    CoinInfo pocketedCoin1 = pocketedAICoinArray[PocCoinNum];
                    CoinInfo pocketedCoin2 = pocketedAICoinArray[PocCoinNumMinus1];
                    Vector2 tempMenuPosition = pocketedCoin1.menuPosition;
                    pocketedCoin1.menuPosition = pocketedCoin2.menuPosition;
                    pocketedCoin1.p0 = pocketedCoin2.menuPosition;
                    pocketedCoin1.p1 = pocketedCoin2.menuPosition;
                    pocketedCoin2.menuPosition = tempMenuPosition;
                    pocketedCoin2.p0 = tempMenuPosition;
                    pocketedCoin2.p1 = tempMenuPosition;
                    CoinInfo tempCoin = pocketedCoin1;
                    pocketedAICoinArray[PocCoinNum] = pocketedCoin2;
                    pocketedAICoinArray[PocCoinNumMinus1] = tempCoin;
                }
                else if (PocCoinNum == 0)
                {
                    queenCheck = false;
                }
            }

            // Everything below runs only when a returnable coin was found.
            if (queenCheck)
            {
                if (newToast)
                {
                    newToast = false;
                }
                else
                {
                    // When the two FreeStyle counters sum to exactly 18, FreeStyle and Timer games
                    // get the wrong-coin message and other modes the striker message. Any other
                    // sum always gets the striker message.
                    if (noOfPocketedFreeStyleCoinsByUser + noOfPocketedFreeStyleCoinsByAI == 18)
                    {
                        if (CONTROLLER.gameMode == "FreeStyle" || CONTROLLER.gameMode == "Timer")
                        {
                            MainMenuUI.instance.objNative.Call("showTheToastInShort",
                                                       new object[] {
                            "Penalty for pocketing the wrong coin"
                                                       });
                        }
                        else
                        {
                            MainMenuUI.instance.objNative.Call("showTheToastInShort",
                                                       new object[] {
                            "Penalty for pocketing the striker"
                                                       });
                        }
                    }
                    else
                    {
                        MainMenuUI.instance.objNative.Call("showTheToastInShort",
                                                       new object[] {
                            "Penalty for pocketing the striker"
                                                       });
                    }
                }
                // These decrements run in every mode. The striker's side loses both its white
                // counter and its FreeStyle counter, even outside FreeStyle.
                noOfPocketedWhiteCoins--;
                noOfPocketedWhiteCoinsnew--;
                if (strikeBy == "computer")
                {
                    noOfPocketedWhiteCoinsAI--;
                    noOfPocketedFreeStyleCoinsByAI--;
                }
                else
                {
                    noOfPocketedWhiteCoinsUser--;
                    noOfPocketedFreeStyleCoinsByUser--;
                }


                CoinInfo coin;
                // After the decrement, each counter equals the index chosen above, so the coin
                // read here is the one the queen swap may have moved into that slot.
                if (CONTROLLER.gameMode != "FreeStyle")
                {
                    coin = pocketedWhiteCoinsArray[noOfPocketedWhiteCoins];
                    InitAndGetAllCoinsInTheCircle();
                    PlaceTheDueInTheCircle(coin);
                }
                else
                {

                    // Single-player and multiplayer pick the coin the same way, from the striker's
                    // own FreeStyle array at its just-decremented count.
                    if (!CONTROLLER.isMultiPlayer)
                    {

                        if (strikeBy == "computer")
                        {
                            coin = pocketedAICoinArray[noOfPocketedFreeStyleCoinsByAI];

                        }
                        else
                        {
                            coin = pocketedUserCoinArray[noOfPocketedFreeStyleCoinsByUser];

                        }
                    }
                    else
                    {
                        if (strikeBy == "computer")
                        {
                            coin = pocketedAICoinArray[noOfPocketedFreeStyleCoinsByAI];
                        }
                        else
                        {
                            coin = pocketedUserCoinArray[noOfPocketedFreeStyleCoinsByUser];
                        }
                    }
                    InitAndGetAllCoinsInTheCircle();
                    PlaceTheDueInTheCircle(coin);

                }

                // The payer comes from the parameter, while the coin source came from strikeBy, so
                // they can differ. The charge depends on CoinType of the returned coin: "Black"
                // costs 1, "White" costs 2, and any other type costs nothing.
                if (penalityPayableBy == "user")
                {
                    if (CoinType[coin.CoinNo] == "Black")
                    {
                        // In FreeStyle and in multiplayer, the user total shows on UserPoints when
                        // MY_TEAM equals USER and on AIPoints otherwise. The remaining modes show
                        // it on TimerUserPoints.
                        if (CONTROLLER.gameMode == "FreeStyle")
                        {
                            FreestyleUserPts -= 1;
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
                            FreestyleUserPts -= 1;
                            if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                            {
                                ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString();
                            }
                            else
                            {
                                ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString();
                            }
                        }
                        else
                        {
                            FreestyleUserPts -= 1;
                            ObjMainMenu.TimerUserPoints.text = FreestyleUserPts.ToString();
                        }
                    }
                    else if (CoinType[coin.CoinNo] == "White")
                    {
                        // Same display choice as the black case, with a charge of 2. Example:
                        // FreestyleUserPts 7 becomes 5.
                        if (CONTROLLER.gameMode == "FreeStyle")
                        {
                            FreestyleUserPts -= 2;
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
                            FreestyleUserPts -= 2;
                            if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                            {
                                ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString();
                            }
                            else
                            {
                                ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString();
                            }
                        }
                        else
                        {
                            FreestyleUserPts -= 2;
                            ObjMainMenu.TimerUserPoints.text = FreestyleUserPts.ToString();
                        }
                    }
                }
                else
                {
                    if (CoinType[coin.CoinNo] == "Black")
                    {
                        FreestyleAIPts -= 1;
                    }
                    else if (CoinType[coin.CoinNo] == "White")
                    {
                        FreestyleAIPts -= 2;
                    }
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


    /// <summary>
    /// This function is used to place a pocketed coin back in the circle as a penalty.
    /// For this first, it will fetch the black coin from pocketed arrays and decrement the pocketed coins count.
    /// After fetching the coin, it will initialize all the coins in the circle and place the coin in the circle.
    /// </summary>
    /// <param name="penalityPayableBy"></param>
    private void PayTheBlackCoinAsPenalty(string penalityPayableBy) //Pay the black coin colour as penalty.
    {
        // Counts every call, including ones that find no coin or only the queen.
        tempCheck++;
        // Unlike the white version, every mode reads only the shared black array and counter. No
        // FreeStyle per-side arrays are used.
        if (noOfPocketedBlackCoins >= 1)
        {

            bool queenCheck = true;
            int PocCoinNum = noOfPocketedBlackCoins - 1;

            // If the top black slot holds the queen, it trades place and menu position with the
            // coin beneath it, so that coin is returned instead.
            if (pocketedBlackCoinsArray[PocCoinNum].type == "Queen")
            {
                if (PocCoinNum > 0)
                {
                    int PocCoinNumMinus1 = PocCoinNum - 1;
                    CoinInfo pocketedCoin1 = pocketedBlackCoinsArray[PocCoinNum];
                    CoinInfo pocketedCoin2 = pocketedBlackCoinsArray[PocCoinNumMinus1];
                    Vector2 tempMenuPosition = pocketedCoin1.menuPosition;
                    pocketedCoin1.menuPosition = pocketedCoin2.menuPosition;
                    pocketedCoin1.p0 = pocketedCoin2.menuPosition;
                    pocketedCoin1.p1 = pocketedCoin2.menuPosition;
                    pocketedCoin2.menuPosition = tempMenuPosition;
                    pocketedCoin2.p0 = tempMenuPosition;
                    pocketedCoin2.p1 = tempMenuPosition;
                    CoinInfo tempCoin = pocketedCoin1;
                    pocketedBlackCoinsArray[PocCoinNum] = pocketedCoin2;
                    pocketedBlackCoinsArray[PocCoinNumMinus1] = tempCoin;
                }
                else if (PocCoinNum == 0)
                {
                    // The queen alone in the black array means no return and no charge.
                    queenCheck = false;
                }
            }

            if (queenCheck)
            {
                if (newToast)
                {
                    newToast = false;
                }
                else
                {
                    // The wrong-coin message here needs both the sum of 18 and FreeStyle mode. In
                    // every other case the toast shows the striker message.
                    if (noOfPocketedFreeStyleCoinsByUser + noOfPocketedFreeStyleCoinsByAI == 18 && CONTROLLER.gameMode == "FreeStyle")
                    {
                        MainMenuUI.instance.objNative.Call("showTheToastInShort",
                                                   new object[] {
                            "Penalty for pocketing the wrong coin"
                                                   });
                    }
                    else
                    {
                        MainMenuUI.instance.objNative.Call("showTheToastInShort",
                                                   new object[] {
                            "Penalty for pocketing the striker"
                                                   });
                    }

                }

                // Only the black counters drop here; the FreeStyle per-side counters are left as
                // they are.
                noOfPocketedBlackCoins--;
                noOfPocketedBlackCoinsnew--;
                if (strikeBy == "computer")
                {
                    noOfPocketedBlackCoinsAI--;
                }
                else
                {
                    noOfPocketedBlackCoinsUser--;
                }
                // After the decrement the counter equals the top slot, which the queen swap may
                // have refilled with the coin from beneath.
                CoinInfo coin = pocketedBlackCoinsArray[noOfPocketedBlackCoins];
                InitAndGetAllCoinsInTheCircle();
                PlaceTheDueInTheCircle(coin);
                // The user is charged 1 whatever the coin's CoinType, with the same label choice
                // as the white method.
                if (penalityPayableBy == "user")
                {
                    if (CONTROLLER.gameMode == "FreeStyle")
                    {
                        FreestyleUserPts -= 1;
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
                        FreestyleUserPts -= 1;
                        if (CONTROLLER.MY_TEAM == CONTROLLER.USER)
                        {
                            ObjMainMenu.UserPoints.text = FreestyleUserPts.ToString();
                        }
                        else
                        {
                            ObjMainMenu.AIPoints.text = FreestyleUserPts.ToString();
                        }
                    }
                    else
                    {
                        FreestyleUserPts -= 1;
                        ObjMainMenu.TimerUserPoints.text = FreestyleUserPts.ToString();
                    }
                }
                else
                {
                    // Any other payer value costs the AI 1 point, shown on the label that matches
                    // MY_TEAM.
                    FreestyleAIPts -= 1;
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


}
