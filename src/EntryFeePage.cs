/*
 * Drives the entry-fee screen: three coin sequences (player, AI and trick shot) switch their coin
 * objects on one by one, while a counter moves the fee from the player's balance onto the fee and
 * AI labels. AnimFn, AnimFnTrick and AIAnimFn each enable the next coin and reschedule themselves
 * every 0.08 s through a coroutine, wrapping back to the first coin while stopAnim is false.
 * AnimFn and AnimFnTrick also queue FeeCounter, which keeps calling itself every 0.06 s until
 * initval reaches feeval. OnEnable resets the counters, labels and coins so the screen replays
 * from the start.
 */
using System.Collections;
using UnityEngine;


public class EntryFeePage : MonoBehaviour
{

    public UILabel UserCoins, AICoin, TrickUserCoins;
    public Transform[] waypointArray,AIwaypointArray,TrickPointArray;
    public GameObject[] Red, AIRed,TrickRed;
    /// <summary>
    /// arrayCount is shared by the player and trick-shot sequences; AIArrayCount serves the AI one.
    /// </summary>
    public int arrayCount,AIArrayCount;
    public bool coinAnim, stopAnim;
    /// <summary>
    /// initval counts up toward feeval by one per FeeCounter call and is not reset in OnEnable.
    /// </summary>
    public int feeval, initval;
    public GameObject AiObject, user1Obj, user2Obj,clBox1,clBox2,Title;
    public UILabel UserName;
    public UILabel userNamePassAndPlay, oppNamePassAndPlay;

    private void OnEnable()
    {
        arrayCount = 0;
        AIArrayCount = 0;
        coinAnim = false;
        stopAnim = false;
        iTween.Stop();
        // int.Parse throws if CONTROLLER.coinsValue is not whole-number text.
        UserCoins.text = int.Parse(CONTROLLER.coinsValue).ToString();
        TrickUserCoins.text = int.Parse(CONTROLLER.coinsValue).ToString();
        StopCoroutine(sc());
        StopCoroutine(sc1());
        StopCoroutine(sc2());
        StopCoroutine(fc1());

        for (byte i = 0; i < Red.Length; i++)
        {
            Red[i].SetActive(false);
        }
        for (byte j = 0; j < AIRed.Length; j++)
        {
            AIRed[j].SetActive(false);
        }
        for (byte k = 0; k < TrickRed.Length; k++)
        {
            TrickRed[k].SetActive(false);
        }
    }
    private void OnDisable()
    {
        iTween.Stop();
        StopCoroutine(sc());
        StopCoroutine(sc1());
        StopCoroutine(sc2());
        StopCoroutine(fc1());
    }
    public void AnimFn()
    {
        // Each coin step queues another FeeCounter call, so several counting chains can run at
        // once and the labels speed up while coins fly.
        Invoke("FeeCounter", 0.3f);
        if (arrayCount < Red.Length)
        {
            Red[arrayCount].SetActive(true);
            StartCoroutine(sc());
            arrayCount++;
        }
        else if (!stopAnim)
        {
            arrayCount = 0;
            AnimFn();
        }
    }
    public void AnimFnTrick()
    {
        Invoke("FeeCounter", 0.3f);
        if (arrayCount < TrickRed.Length)
        {
            TrickRed[arrayCount].SetActive(true);
            StartCoroutine(sc2());
            arrayCount++;
        }
        else if (!stopAnim)
        {
            arrayCount = 0;
            AnimFnTrick();
        }
    }
    public void AIAnimFn()
    {
        if (AIArrayCount < AIRed.Length)
        {
            AIRed[AIArrayCount].SetActive(true);
            StartCoroutine(sc1());
            AIArrayCount++;
        }
        else if (!stopAnim)
        {
            AIArrayCount = 0;
            AIAnimFn();
        }
    }
    IEnumerator sc()
    {
            yield return new WaitForSeconds(0.08f);
            AnimFn();
    }
    IEnumerator sc2()
    {
        yield return new WaitForSeconds(0.08f);
        AnimFnTrick();
    }
    IEnumerator sc1()
    {
            yield return new WaitForSeconds(0.08f);
            AIAnimFn();
    }
    public void FeeCounter()
    {
        // Example: with feeval 50 and initval 0, the first call shows "1 Coins", the balance minus
        // 1 and an AI label of 49; the 50th call shows "50 Coins" and 0.
        if (initval < feeval)
        {
            initval++;
            MainMenuUI.instance.EntryFeeCoin.text = (initval).ToString() +" Coins";
            MainMenuUI.instance.EntryFeeCoin1.text = (initval).ToString() + " Coins";
            UserCoins.text = (int.Parse(CONTROLLER.coinsValue) - (initval)).ToString();
            TrickUserCoins.text = (int.Parse(CONTROLLER.coinsValue) - (initval)).ToString();
            AICoin.text = (feeval - (initval)).ToString();
            // The chain continues only while the entry-fee panel is open.
            if (MainMenuUI.instance.Obj_EntryFee.activeSelf)
            {
                StartCoroutine(fc1());
            }
        }
        else
        {
            Invoke("StopTheBool", 0.35f);
            stopAnim = true;
        }
    }
    public void StopTheBool()
    {
        stopAnim = true;
    }
    IEnumerator fc1()
    {
        yield return new WaitForSeconds(0.06f);
        FeeCounter();
    }
}
