/*
 * Runs the in-game store for coin packs and an ad-removal product on top of the Prime31 Google
 * in-app billing plugin. Start hides the content, and initIAB subscribes the billing callbacks and
 * calls init once. The billing-supported callback then queries inventory, and the inventory result
 * fills in prices, offer badges and coin amounts and reveals the product rows. A buy button
 * records selectedIndex and buyNow maps it to a product id. The purchase callbacks read that same
 * selectedIndex to choose the analytics label, the coin amount taken from coins, and whether the
 * product is consumed.
 */
using UnityEngine;
using System.Collections.Generic;
using Firebase.Analytics;

public class StoreScript : MonoBehaviour
{
    /// <summary>
    /// Offer badge objects, indexed by product rather than by selectedIndex: buycoins7 uses slot 1,
    /// buycoins1 to buycoins6 use slots 2 to 7, and adfree uses slot 8. Slot 0 is never touched
    /// here.
    /// </summary>
    public GameObject[] offerHolder;
    /// <summary>
    /// Badge texts, parallel to offerHolder and using the same slot per product, each set to the
    /// offer number followed by "%".
    /// </summary>
    public UILabel[] offertext;
    public UIToggle tab1_Toggle;
    public UIToggle tab2_Toggle;
    public GameObject objBuyCoins0;
    public GameObject objBuyCoins1;
    public GameObject objBuyCoins2;
    public GameObject objBuyCoins3;
    public GameObject objBuyCoins4;
    public GameObject objBuyCoins5;
    public GameObject objBuyCoins6;
    public GameObject objBuyCoins7;
    public GameObject objRemoveAd0;
    public UIButton buttonBuyCoins0;
    public UIButton buttonBuyCoins1;
    public UIButton buttonBuyCoins2;
    public UIButton buttonBuyCoins3;
    public UIButton buttonBuyCoins4;
    public UIButton buttonBuyCoins5;
    public UIButton buttonBuyCoins6;
    public UIButton buttonBuyCoins7;
    public UIButton buttonRemoveAds0;
	public GameObject alreadyYouBuyedRemoveAds;
    /// <summary>
    /// Only labels[0] is used. It is shown while the first inventory query is pending and hidden
    /// once PriceListValues runs.
    /// </summary>
    public UILabel[] labels;
    public UILabel priceLabel0;
    public UILabel priceLabel1;
    public UILabel priceLabel2;
    public UILabel priceLabel3;
    public UILabel priceLabel4;
    public UILabel priceLabel5;
    public UILabel priceLabel6;
    public UILabel priceLabel7;
    public UILabel priceLabelRemoveAd0;
    private Vector3 positionOfBuyCoins;
    /// <summary>
    /// Coin amount texts: buycoins1 to buycoins6 write slots 0 to 5 and buycoins7 writes slot 6,
    /// each with the first word of the store title.
    /// </summary>
    public UILabel[] titleText;
    public GameObject LoadingPopup;
    public GameObject removeAdsBuyButton;
    /// <summary>
    /// Which product the player last picked: 0 to 5 for buycoins1 to buycoins6, 6 for adfree, 7 for
    /// buycoins7 and 8 for buycoins8. It stays -1 until a buy method runs. It is not reset after a
    /// purchase, so every later callback reads the most recent pick.
    /// </summary>
    public int selectedIndex = -1;
    /// <summary>
    /// Coin amounts indexed by selectedIndex, passed to MainMenuUI on a successful purchase. These
    /// are defaults; PriceListValues overwrites an entry with the number parsed from the store
    /// title, for example a title of "250000 Coins" stores 250000 in coins[1]. Index 6 belongs to
    /// adfree and is never read, because SuccessFullPurchase skips 6 for coins.
    /// </summary>
    float[] coins = {
        100000f,
        250000f,
        600000f,
        1000000f,
        1250000f,
        2500000f,
        0,
        40000
    };
    public GameObject tab0_Content;
    public GameObject tab1_Content;    
    public UIToggle buyCoinsToggle;
    /// <summary>
    /// Both content objects are deactivated and then reactivated by showTheTab0Content, so the
    /// panel ends up visible with every button sprite reset before billing starts.
    /// </summary>
    protected void Start()
    {
        Debug.Log("=============StoreScript start called==================");
        tab0_Content.SetActive(false);
        tab1_Content.SetActive(false);
        labels[0].gameObject.SetActive(false);
        disableTheOkButton ();
        showTheTab0Content();
        // initIAB runs last so the product rows it hides or shows are not overridden by the
        // earlier steps.
        initIAB();
    }
    /// <summary>
    /// Hides every product row and the ad-free owned marker, so nothing can be bought before prices
    /// have arrived from the store.
    /// </summary>
    void hideTheAllProducts()
	{
		objBuyCoins0.SetActive(false);
		objBuyCoins1.SetActive(false);
		objBuyCoins2.SetActive(false);
		objBuyCoins3.SetActive(false);
		objBuyCoins4.SetActive(false);
		objBuyCoins5.SetActive(false);
		objBuyCoins6.SetActive(false);
        objBuyCoins7.SetActive(false);
        objRemoveAd0.SetActive(false);
        alreadyYouBuyedRemoveAds.SetActive(false);
    }
    /// <summary>
    /// Reveals the coin rows. objBuyCoins7 is not switched on here; it keeps whatever state it had.
    /// </summary>
    void enableTheAllProducts()
    {
        objBuyCoins0.SetActive(true);
        objBuyCoins1.SetActive(true);
        objBuyCoins2.SetActive(true);
        objBuyCoins3.SetActive(true);
        objBuyCoins4.SetActive(true);
        objBuyCoins5.SetActive(true);
        // On iPhone the objBuyCoins6 row stays hidden and its parent table is repositioned, so the
        // rows below move up to close the gap.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            objBuyCoins6.SetActive(false);
            objBuyCoins6.GetComponentInParent<UITable>().Reposition();
        }
        else
        {
            objBuyCoins6.SetActive(true);
        }
        // The buy-ads row is shown only while the owned marker is inactive. An ad-free purchase
        // seen earlier in PriceListValues or SuccessFullPurchase therefore keeps the buy row
        // hidden.
        if (!alreadyYouBuyedRemoveAds.activeSelf)
        {
            objRemoveAd0.SetActive(true);
            alreadyYouBuyedRemoveAds.SetActive(false);
        }
    }
    /// <summary>
    /// Resets every buy button to the unselected sprite and activates both content objects, so no
    /// button looks picked.
    /// </summary>
    public void showTheTab0Content()
    {
        buttonBuyCoins0.normalSprite = "WHITE64X64";
        buttonBuyCoins1.normalSprite = "WHITE64X64";
        buttonBuyCoins2.normalSprite = "WHITE64X64";
        buttonBuyCoins3.normalSprite = "WHITE64X64";
        buttonBuyCoins4.normalSprite = "WHITE64X64";
        buttonBuyCoins5.normalSprite = "WHITE64X64";
        buttonBuyCoins6.normalSprite = "WHITE64X64";
        buttonBuyCoins7.normalSprite = "WHITE64X64";
        {
            tab0_Content.SetActive(true);
            tab1_Content.SetActive(true);
            buttonRemoveAds0.normalSprite = "WHITE64X64";
        }
    }
    /// <summary>
    /// Only clears the selected look of the remove-ads button; the coin buttons keep their sprites.
    /// </summary>
    public void showTheTab1Content()
    {
        {
            buttonRemoveAds0.normalSprite = "WHITE64X64";
        }
    }
    public void RestorePurchases()
    {
    }
    /// <summary>
    /// First run, with CONTROLLER.storeInit false: attach the handlers, hide the products, show
    /// labels[0] and start billing. The rows reappear only when the inventory result reaches
    /// PriceListValues. Later runs skip all of that and show the rows at once, with whatever prices
    /// the labels already hold.
    /// </summary>
    public void initIAB()
    {
        if (!CONTROLLER.storeInit)
        {
            // Handlers are attached before init so the billing-supported callback, which starts
            // the product query, has a listener when it fires.
            EnableEvents();
            hideTheAllProducts();
            labels[0].gameObject.SetActive(true);
            string key = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
            Prime31.GoogleIAB.init(key);
            Debug.Log("initIAB Called");
            // The flag is set right after init and before any callback result arrives, so a second
            // initIAB in between takes the else branch.
            CONTROLLER.storeInit = true;
        }
        else
        {
            enableTheAllProducts();
        }
    }
    /// <summary>
    /// Asks the store for these ids. The result arrives in queryInventorySucceededEvent or
    /// queryInventoryFailedEvent. The ids match those purchased in buyNow and parsed in
    /// PriceListValues.
    /// </summary>
    void RequestProducts()
    {
        string[] skus = {
            "buycoins1", "buycoins2", "buycoins3", "buycoins4", "buycoins5",
            "buycoins6", "adfree", "buycoins7", "buycoins8"
        };
        Prime31.GoogleIAB.queryInventory(skus);
    }
    /// <summary>
    /// Subscribes all nine billing callbacks. Each += adds another subscription, so every call adds
    /// one more delivery of each event to this object.
    /// </summary>
    void EnableEvents()
    {
        Debug.Log("enabledevents===store===");
        Prime31.GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        Prime31.GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        Prime31.GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        Prime31.GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        Prime31.GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        Prime31.GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        Prime31.GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        Prime31.GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        Prime31.GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }
    /// <summary>
    /// Removes exactly the nine handlers that EnableEvents adds.
    /// </summary>
    void DisableEvents()
    {
        Prime31.GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        Prime31.GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        Prime31.GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        Prime31.GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        Prime31.GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        Prime31.GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        Prime31.GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        Prime31.GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        Prime31.GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }
    /// <summary>
    /// Billing is available, so the product list is requested next. This is the only place
    /// RequestProducts is called.
    /// </summary>
    void billingSupportedEvent()
    {
        Debug.Log("billingSupportedEvent");
        RequestProducts();
    }

    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
        // The player gets a popup only here and when the query returns no products. A failed query
        // just logs.
        ShowPopUp("Billing API version is not supported for the type requested. Required Android In-App Billing V3.");
    }


    /// <summary>
    /// Gets the owned purchases and the product details. Prices are applied first; then, if any
    /// purchase has product id adfree, ad removal is stored and the banner hidden. The break stops
    /// at the first adfree match. This loop does not check purchaseState, unlike the one in
    /// PriceListValues.
    /// </summary>
    void queryInventorySucceededEvent(List<Prime31.GooglePurchase> purchases, List<Prime31.GoogleSkuInfo> skus)
    {
        Debug.Log("queryInventorySucceededEvent: " + skus.Count);
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
        // With zero products PriceListValues never runs, so the rows stay hidden and labels[0]
        // stays visible behind the popup.
        if (skus.Count > 0)
        {
            ProductsReceived(purchases, skus);
        }
        else
        {
            ShowPopUp("Oops! Sorry we don't find any items to purchase. Try again later");
        }
        Debug.Log("purchases.Count: " + purchases.Count);
        if (purchases.Count > 0)
        {

            for (int i = 0; i < purchases.Count; i++)
            {
                Debug.Log("purchases.ID: " + purchases[i].productId);
                if (purchases[i].productId == "adfree")
                {
                    PlayerPrefs.SetString("removeads_", "1");
                    CONTROLLER.isAdPurchased = "1";
					Singleton<AdIntegrate>.instance.HideBannerAd();
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Passes both lists unchanged to PriceListValues.
    /// </summary>
    void ProductsReceived(List<Prime31.GooglePurchase> purchases, List<Prime31.GoogleSkuInfo> skus)
    {
        PriceListValues(purchases, skus);
    }
    /// <summary>
    /// Shows the rows and hides labels[0], marks ad-free as owned if a purchase is in Purchased
    /// state, and then copies store data into each matching row. Each description must hold an
    /// "offer" part after a '|'; for example "Big pack|20" shows a 20% badge, while "Big pack|0"
    /// hides it. Each coin title must start with an integer word, which becomes both the displayed
    /// amount and the coins entry. Without a '|' or a leading integer, the indexing or int.Parse
    /// throws, and later products in the list stay unfilled.
    /// </summary>
    void PriceListValues(List<Prime31.GooglePurchase> purchases, List<Prime31.GoogleSkuInfo> skus)
    {
        enableTheAllProducts();
        labels[0].gameObject.SetActive(false);
        for (int i = 0; i < purchases.Count; i++)
        {
            Debug.Log("Product [" + i + "] : Name - " + purchases[i].packageName + "   ID - " + purchases[i].productId);
            // Only a Purchased adfree entry swaps the buy row for the owned marker. Coin purchases
            // in the list are logged and otherwise ignored.
            if (purchases[i].purchaseState == Prime31.GooglePurchase.GooglePurchaseState.Purchased && purchases[i].productId.Equals("adfree"))
            {
                Debug.Log("Product already purchased " + purchases[i].packageName + "  ID " + purchases[i].productId);
                objRemoveAd0.SetActive(false);
                alreadyYouBuyedRemoveAds.SetActive(true);

            }
        }
        for (int i = 0; i < skus.Count; i++)
        {
            Debug.Log("Product [" + i + "] : Price - " + skus[i].price + "   ID - " + skus[i].productId+" Title "+skus[i].title+"|"+skus[i].description);
            if (skus[i].productId.Equals("buycoins1"))
            {
                // The string "|"[0] is the char '|', so this calls Split with a single separator
                // character.
                string[] formatted = skus[i].description.Split("|"[0]);
                string des = formatted[0];
                string offer = formatted[1];
                if (offer != "0")
                {
                    offerHolder[2].SetActive(true);
                    offertext[2].text = offer + "%";
                }
                else
                {
                    offerHolder[2].SetActive(false);
                }

                priceLabel0.text = skus[i].price;

                string strTitle = skus[i].title;
                // Splits on the char ' '. The first word is both parsed as the coin count and
                // shown as the displayed text.
                string[] formatted1 = strTitle.Split(" "[0]);
                int titleValue = int.Parse(formatted1[0]);
                coins[0] = titleValue;
                titleText[0].text = formatted1[0];

            }
            else if (skus[i].productId.Equals("buycoins2"))
            {
                string[] formatted = skus[i].description.Split("|"[0]);
                string des = formatted[0];
                string offer = formatted[1];
                if (offer != "0")
                {
                    offerHolder[3].SetActive(true);
                    offertext[3].text = offer + "%";
                }
                else
                {
                    offerHolder[3].SetActive(false);
                }

                priceLabel1.text = skus[i].price;

                string strTitle = skus[i].title;
                string[] formatted1 = strTitle.Split(" "[0]);
                int titleValue = int.Parse(formatted1[0]);
                coins[1] = titleValue;
                titleText[1].text = formatted1[0];
            }
            else if (skus[i].productId.Equals("buycoins3"))
            {
                string[] formatted = skus[i].description.Split("|"[0]);
                string des = formatted[0];
                string offer = formatted[1];
                if (offer != "0")
                {
                    offerHolder[4].SetActive(true);
                    offertext[4].text = offer + "%";
                }
                else
                {
                    offerHolder[4].SetActive(false);
                }

                priceLabel2.text = skus[i].price;

                string strTitle = skus[i].title;
                string[] formatted1 = strTitle.Split(" "[0]);
                int titleValue = int.Parse(formatted1[0]);
                coins[2] = titleValue;
                titleText[2].text = formatted1[0];
            }
            else if (skus[i].productId.Equals("buycoins4"))
            {
                string[] formatted = skus[i].description.Split("|"[0]);
                string des = formatted[0];
                string offer = formatted[1];
                if (offer != "0")
                {
                    offerHolder[5].SetActive(true);
                    offertext[5].text = offer + "%";
                }
                else
                {
                    offerHolder[5].SetActive(false);
                }

                priceLabel3.text = skus[i].price;

                string strTitle = skus[i].title;
                string[] formatted1 = strTitle.Split(" "[0]);
                int titleValue = int.Parse(formatted1[0]);
                coins[3] = titleValue;
                titleText[3].text = formatted1[0];
            }
            else if (skus[i].productId.Equals("buycoins5"))
            {
                string[] formatted = skus[i].description.Split("|"[0]);
                string des = formatted[0];
                string offer = formatted[1];
                if (offer != "0")
                {
                    offerHolder[6].SetActive(true);
                    offertext[6].text = offer + "%";
                }
                else
                {
                    offerHolder[6].SetActive(false);
                }

                priceLabel4.text = skus[i].price;

                string strTitle = skus[i].title;
                string[] formatted1 = strTitle.Split(" "[0]);
                int titleValue = int.Parse(formatted1[0]);
                coins[4] = titleValue;
                titleText[4].text = formatted1[0];
            }
            else if (skus[i].productId.Equals("buycoins6"))
            {
                string[] formatted = skus[i].description.Split("|"[0]);
                string des = formatted[0];
                string offer = formatted[1];
                if (offer != "0")
                {
                    offerHolder[7].SetActive(true);
                    offertext[7].text = offer + "%";
                }
                else
                {
                    offerHolder[7].SetActive(false);
                }

                priceLabel5.text = skus[i].price;
                
                string strTitle = skus[i].title;
                string[] formatted1 = strTitle.Split(" "[0]);
                int titleValue = int.Parse(formatted1[0]);
                coins[5] = titleValue;
                titleText[5].text = formatted1[0];
            }
            else if (skus[i].productId.Equals("adfree"))
            {
                string[] formatted = skus[i].description.Split("|"[0]);
                string des = formatted[0];
                string offer = formatted[1];
                if (offer != "0")
                {
                    offerHolder[8].SetActive(true);
                    offertext[8].text = offer + "%";
                }
                else
                {
                    offerHolder[8].SetActive(false);
                }
                priceLabelRemoveAd0.text = skus[i].price;
            }
            else if (skus[i].productId.Equals("buycoins7"))
            {
                string[] formatted = skus[i].description.Split("|"[0]);
                string des = formatted[0];
                string offer = formatted[1];
                if (offer != "0")
                {
                    offerHolder[1].SetActive(true);
                    offertext[1].text = offer + "%";
                }
                else
                {
                    offerHolder[1].SetActive(false);
                }
                priceLabel6.text = skus[i].price;
              
                string strTitle = skus[i].title;
                string[] formatted1 = strTitle.Split(" "[0]);
                int titleValue = int.Parse(formatted1[0]);
                coins[7] = titleValue;
                titleText[6].text = formatted1[0];
            }

            else if (skus[i].productId.Equals("buycoins8"))
            {
            }
        }
    }
    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }
    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }
    /// <summary>
    /// Analytics are sent only when MainMenuUI reports a connection, but coins or ad removal are
    /// granted either way. The pack names in the events are shifted against the index: 0 to 5
    /// report packs 2 to 7, 6 reports Ad_Free and 7 reports pack 1. Index 8 sends no pack-specific
    /// event.
    /// </summary>
    void purchaseSucceededEvent(Prime31.GooglePurchase purchase)
    {
        Debug.Log("purchaseSucceededEvent....SELECTEDINDEX=======" + selectedIndex + "|" + purchase.signature + "|" + purchase.orderId);
        if (MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.FirebaselogEventNew("COINPACK_Success");
                AnalyticsController.Instance.inappEvents(1, purchase.productId);
                if (selectedIndex == 0)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_2_Success"); 
                }
                else if (selectedIndex == 1)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_3_Success"); 
                }
                else if (selectedIndex == 2)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_4_Success"); 
                }
                else if (selectedIndex == 3)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_5_Success"); 
                }
                else if (selectedIndex == 4)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_6_Success"); 
                }
                else if (selectedIndex == 5)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_7_Success"); 
                }
                else if (selectedIndex == 6)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "Ad_Free_Success"); 
                }
                else if (selectedIndex == 7)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_1_Success"); 
                }
            }
        // Runs before the consume call, so the reward is granted from the purchase data even if
        // the later consume fails.
        SuccessFullPurchase(purchase.productId, purchase.orderId, purchase.packageName, purchase.purchaseTime
                , purchase.purchaseState.ToString(), purchase.purchaseToken, purchase.signature, purchase.originalJson);
        // The ad-free product is never consumed, so it stays owned and shows up in later inventory
        // queries. Every coin pack is consumed, which lets the same pack be bought again.
        if (selectedIndex == 6)
        {
            Debug.Log("PURCHASE======1==NONCOnsume=");
            alreadyYouBuyedRemoveAds.SetActive(true); 
        }
        else
        {
            Debug.Log("PURCHASE======2COnsume");
            Prime31.GoogleIAB.consumeProduct(purchase.productId);
        }

    }
    /// <summary>
    /// Logs the same index-to-pack mapping as purchaseSucceededEvent, with Failure labels. Only
    /// errors whose text contains "Unable to buy item" reach the player as a popup; any other
    /// failure is silent.
    /// </summary>
    void purchaseFailedEvent(string error, int response)
    {
        if (MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.FirebaselogEventNew("COINPACK_Failure");
                AnalyticsController.Instance.inappEvents(2, "error" + error);
                if (selectedIndex == 0)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_2_Failure"); 
                }
                else if (selectedIndex == 1)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_3_Failure"); 
                }
                else if (selectedIndex == 2)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_4_Failure"); 
                }
                else if (selectedIndex == 3)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_5_Failure"); 
                }
                else if (selectedIndex == 4)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_6_Failure"); 
                }
                else if (selectedIndex == 5)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_7_Failure"); 
                }
                else if (selectedIndex == 6)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "Ad_Free_Failure"); 
                }
                else if (selectedIndex == 7)
                {
                    AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                    "COINPACK_1_Failure"); 
                }
            }
        Debug.Log("purchaseFailedEvent.....SELECTEDINDEX=======1" + selectedIndex);
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
        if (error.Contains("Unable to buy item"))
        {
            ShowPopUp("Hey! You already own this item!");
        }
    }
    /// <summary>
    /// Consume results are only logged. The coins were already granted in SuccessFullPurchase
    /// before consuming.
    /// </summary>
    void consumePurchaseSucceededEvent(Prime31.GooglePurchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);

    }
    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }
    public void RestorePurchases_old()
    {
    }
    /// <summary>
    /// Each buy method follows the same order: optional click analytics, set selectedIndex,
    /// highlight one button and clear the others, then buyNow. selectedIndex must be set before
    /// buyNow, since that is the only input buyNow reads.
    /// </summary>
    public void buyTheCoins_0()
    {
            if (MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.FirebaselogEventNew("COINPACK_Click");
                AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                "COINPACK_2_Click"); 
            }
        selectedIndex = 0;
        buttonBuyCoins0.normalSprite = "YELLOW";
        buttonBuyCoins1.normalSprite = "WHITE64X64";
        buttonBuyCoins2.normalSprite = "WHITE64X64";
        buttonBuyCoins3.normalSprite = "WHITE64X64";
        buttonBuyCoins4.normalSprite = "WHITE64X64";
        buttonBuyCoins5.normalSprite = "WHITE64X64";
        buttonBuyCoins6.normalSprite = "WHITE64X64";
        buttonBuyCoins7.normalSprite = "WHITE64X64";
        buttonRemoveAds0.normalSprite = "WHITE64X64";
        enableTheOkButton();
        buyNow();
    
    }
    public void buyTheCoins_1()
    {
        if (MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.FirebaselogEventNew("COINPACK_Click");
                AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                "COINPACK_3_Click"); 
            }
        selectedIndex = 1;
        enableTheOkButton();
        buttonBuyCoins0.normalSprite = "WHITE64X64";
        buttonBuyCoins1.normalSprite = "YELLOW";
        buttonBuyCoins2.normalSprite = "WHITE64X64";
        buttonBuyCoins3.normalSprite = "WHITE64X64";
        buttonBuyCoins4.normalSprite = "WHITE64X64";
        buttonBuyCoins5.normalSprite = "WHITE64X64";
        buttonBuyCoins6.normalSprite = "WHITE64X64";
        buttonBuyCoins7.normalSprite = "WHITE64X64";
        buttonRemoveAds0.normalSprite = "WHITE64X64";
        buyNow();
    }
    public void buyTheCoins_2()
    {
        if (MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.FirebaselogEventNew("COINPACK_Click");
                AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                "COINPACK_4_Click"); 
            }
        selectedIndex = 2;
        enableTheOkButton();
        buttonBuyCoins0.normalSprite = "WHITE64X64";
        buttonBuyCoins1.normalSprite = "WHITE64X64";
        buttonBuyCoins2.normalSprite = "YELLOW";
        buttonBuyCoins3.normalSprite = "WHITE64X64";
        buttonBuyCoins4.normalSprite = "WHITE64X64";
        buttonBuyCoins5.normalSprite = "WHITE64X64";
        buttonBuyCoins6.normalSprite = "WHITE64X64";
        buttonBuyCoins7.normalSprite = "WHITE64X64";
        buttonRemoveAds0.normalSprite = "WHITE64X64";
        buyNow();
    }
    public void buyTheCoins_3()
    {
            if (MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.FirebaselogEventNew("COINPACK_Click");
                AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                "COINPACK_5_Click"); 
            }
        selectedIndex = 3;
        enableTheOkButton();
        buttonBuyCoins0.normalSprite = "WHITE64X64";
        buttonBuyCoins1.normalSprite = "WHITE64X64";
        buttonBuyCoins2.normalSprite = "WHITE64X64";
        buttonBuyCoins3.normalSprite = "YELLOW";
        buttonBuyCoins4.normalSprite = "WHITE64X64";
        buttonBuyCoins5.normalSprite = "WHITE64X64";
        buttonBuyCoins6.normalSprite = "WHITE64X64";
        buttonBuyCoins7.normalSprite = "WHITE64X64";
        buttonRemoveAds0.normalSprite = "WHITE64X64";
        buyNow();
    }
    public void buyTheCoins_4()
    {
            if (MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.FirebaselogEventNew("COINPACK_Click");
                AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                "COINPACK_6_Click"); 
            }
        selectedIndex = 4;
        enableTheOkButton();
        buttonBuyCoins0.normalSprite = "WHITE64X64";
        buttonBuyCoins1.normalSprite = "WHITE64X64";
        buttonBuyCoins2.normalSprite = "WHITE64X64";
        buttonBuyCoins3.normalSprite = "WHITE64X64";
        buttonBuyCoins4.normalSprite = "YELLOW";
        buttonBuyCoins5.normalSprite = "WHITE64X64";
        buttonBuyCoins6.normalSprite = "WHITE64X64";
        buttonBuyCoins7.normalSprite = "WHITE64X64";
        buttonRemoveAds0.normalSprite = "WHITE64X64";
        buyNow();
    }
    public void buyTheCoins_5()
    {
            if (MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.FirebaselogEventNew("COINPACK_Click");
                AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                "COINPACK_7_Click"); 
            }
        selectedIndex = 5;
        enableTheOkButton();
        buttonBuyCoins0.normalSprite = "WHITE64X64";
        buttonBuyCoins1.normalSprite = "WHITE64X64";
        buttonBuyCoins2.normalSprite = "WHITE64X64";
        buttonBuyCoins3.normalSprite = "WHITE64X64";
        buttonBuyCoins4.normalSprite = "WHITE64X64";
        buttonBuyCoins5.normalSprite = "YELLOW";
        buttonBuyCoins6.normalSprite = "WHITE64X64";
        buttonBuyCoins7.normalSprite = "WHITE64X64";
        buttonRemoveAds0.normalSprite = "WHITE64X64";
        buyNow();
    }
    /// <summary>
    /// selectedIndex 7 highlights buttonBuyCoins6 and logs as COINPACK_1, matching the buycoins7
    /// row layout.
    /// </summary>
    public void buyTheCoins_7()
    {
            if (MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.FirebaselogEventNew("COINPACK_Click");
                AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                "COINPACK_1_Click");  
            }
        Debug.Log("buythecoins_7");
        selectedIndex = 7;
        enableTheOkButton();
        buttonBuyCoins0.normalSprite = "WHITE64X64";
        buttonBuyCoins1.normalSprite = "WHITE64X64";
        buttonBuyCoins2.normalSprite = "WHITE64X64";
        buttonBuyCoins3.normalSprite = "WHITE64X64";
        buttonBuyCoins4.normalSprite = "WHITE64X64";
        buttonBuyCoins5.normalSprite = "WHITE64X64";
        buttonBuyCoins6.normalSprite = "YELLOW";
        buttonBuyCoins7.normalSprite = "WHITE64X64";
        buttonRemoveAds0.normalSprite = "WHITE64X64";
        buyNow();
    }

    /// <summary>
    /// selectedIndex 8 highlights buttonBuyCoins7 and reuses the COINPACK_1 click label.
    /// </summary>
    public void buyTheCoins_8()
    {
        if (MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.FirebaselogEventNew("COINPACK_Click");
                AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                "COINPACK_1_Click");  
            }
        Debug.Log("buythecoins_8");
        selectedIndex = 8;
        enableTheOkButton();
        buttonBuyCoins0.normalSprite = "WHITE64X64";
        buttonBuyCoins1.normalSprite = "WHITE64X64";
        buttonBuyCoins2.normalSprite = "WHITE64X64";
        buttonBuyCoins3.normalSprite = "WHITE64X64";
        buttonBuyCoins4.normalSprite = "WHITE64X64";
        buttonBuyCoins5.normalSprite = "WHITE64X64";
        buttonBuyCoins6.normalSprite = "WHITE64X64";
        buttonBuyCoins7.normalSprite = "YELLOW";
        buttonRemoveAds0.normalSprite = "WHITE64X64";
        buyNow();
    }

    /// <summary>
    /// Unlike the coin buttons, this one sends no COINPACK_Click event and changes only the
    /// remove-ads button sprite, so a previously highlighted coin button stays yellow.
    /// </summary>
    public void removeTheAds()
    {
        Debug.Log("deelplinkStore===1");
        if (MainMenuUI.instance.checkTheInternet())
            {
                AnalyticsController.Instance.FirebaselogEventParameter("Store", "Store_Action",
                "Ad_Free_Click");  
            }
        Debug.Log("removeTheAds :: ");
        selectedIndex = 6;
        enableTheOkButton();
        buttonRemoveAds0.normalSprite = "YELLOW";
        buyNow();
    }

    /// <summary>
    /// Starts the store purchase for the product matching selectedIndex and logs an inapp event
    /// with code 0. The result comes back through purchaseSucceededEvent or purchaseFailedEvent.
    /// Any index outside 0 to 8, including the initial -1, starts nothing.
    /// </summary>
    public void buyNow()
    {
        Debug.Log("store_script==buynow==="+selectedIndex);
        switch (selectedIndex)
        {
            case 0:
                Prime31.GoogleIAB.purchaseProduct("buycoins1");
			AnalyticsController.Instance.inappEvents (0, "buycoins1");
                break;
            case 1:
                Prime31.GoogleIAB.purchaseProduct("buycoins2");
			AnalyticsController.Instance.inappEvents (0, "buycoins2");
                break;
            case 2:
                Prime31.GoogleIAB.purchaseProduct("buycoins3");
			AnalyticsController.Instance.inappEvents (0, "buycoins3");
                break;
            case 3:
                Prime31.GoogleIAB.purchaseProduct("buycoins4");
			AnalyticsController.Instance.inappEvents (0, "buycoins4");
                break;
            case 4:
                Prime31.GoogleIAB.purchaseProduct("buycoins5");
			AnalyticsController.Instance.inappEvents (0, "buycoins5");
                break;
            case 5:
                Prime31.GoogleIAB.purchaseProduct("buycoins6");
			AnalyticsController.Instance.inappEvents (0, "buycoins6");
                break;
            case 6:
                Debug.Log("buyNow :: called");
                Prime31.GoogleIAB.purchaseProduct("adfree");
			// The analytics name here is Store_noads, not the product id used for the other
			// products.
			AnalyticsController.Instance.inappEvents (0, "Store_noads");
                break;
            case 7:
                Debug.Log("buythecoins_7.....1");
                Prime31.GoogleIAB.purchaseProduct("buycoins7");
			AnalyticsController.Instance.inappEvents (0, "buycoins7");
                break;
            case 8:
                Debug.Log("buythecoins_7.....1");
                Prime31.GoogleIAB.purchaseProduct("buycoins8");
			AnalyticsController.Instance.inappEvents (0, "buycoins8");
                break;
        }
    }
    /// <summary>
    /// Grants the reward for selectedIndex, not for productId, so it relies on the pick made before
    /// buyNow. When GoogleRealTime.isSigned holds and there is a connection, coins go only through
    /// updateStorePurchase. Otherwise offlineEarnedCoins is called first and then
    /// updateStorePurchase. For example, selectedIndex 1 with title "250000 Coins" passes 250000 in
    /// both paths. Ad removal is handled the same way in both branches.
    /// </summary>
    public void SuccessFullPurchase(string productId, string orderId, string packageName, long purchaseTime, string purchaseState, string purchaseToken, string signature, string FullJson)
    {
        Debug.Log("selectedindex :: "+selectedIndex);
        if (GoogleRealTime.isSigned && MainMenuUI.instance.checkTheInternet())
        {
            // The range check keeps -1 and 6 out of the coins lookup. Index 6 takes the ad-free
            // branch instead.
            if (selectedIndex >= 0 && selectedIndex != 6 && selectedIndex <= 8)
            {
                Debug.Log("PURCHASE======3");
                MainMenuUI.instance.updateStorePurchase(coins[selectedIndex], productId, orderId, packageName, purchaseTime, purchaseState, purchaseToken, signature, FullJson);
            }
            else if (selectedIndex == 6)
            {
                // Stores ad removal in PlayerPrefs and in CONTROLLER and hides the banner, so ads
                // stay off after a restart as well as now. This is the same key and value that
                // queryInventorySucceededEvent writes.
                PlayerPrefs.SetString("removeads_", "1");
                CONTROLLER.isAdPurchased = "1";
                objRemoveAd0.gameObject.SetActive(false);
                alreadyYouBuyedRemoveAds.SetActive(true);
                Singleton<AdIntegrate>.instance.HideBannerAd();
                ShowPopUp("Purchase successfully done.");
            }
            Debug.Log("UpdateCoinsInServerccc===" + (string)CONTROLLER.coinsValue);
            Debug.Log("UpdateCoinsInServer..21");
        }
        else
        {
            if (selectedIndex >= 0 && selectedIndex != 6 && selectedIndex <= 8)
            {
                Debug.Log("PURCHASE======3"+coins[selectedIndex]+"|" +
                    productId+"|" +
                    orderId+"|" +
                    packageName+"|" +
                    purchaseTime+"|" +
                    purchaseState+"|" +
                    purchaseToken+"|" +
                    signature);
                MainMenuUI.instance.offlineEarnedCoins(coins[selectedIndex]);
                MainMenuUI.instance.updateStorePurchase(coins[selectedIndex], productId, orderId, packageName, purchaseTime, purchaseState, purchaseToken, signature, FullJson);
            }
            else if (selectedIndex == 6)
            {
                PlayerPrefs.SetString("removeads_", "1");
                CONTROLLER.isAdPurchased = "1";
                objRemoveAd0.gameObject.SetActive(false);
                alreadyYouBuyedRemoveAds.SetActive(true);
                Singleton<AdIntegrate>.instance.HideBannerAd();
                ShowPopUp("Purchase successfully done.");
            }
            Debug.Log("UpdateCoinsInServer..21");
        }
    }

    public void enableTheOkButton()
    {
    }
    public void disableTheOkButton()
    {
    }
    /// <summary>
    /// Every player-facing message in the store goes through the shared MainMenuUI popup, always
    /// with 0 as the second argument.
    /// </summary>
    void ShowPopUp(string str)
    {
        MainMenuUI.instance.obj_PopUp.ShowThePopup(str, 0);
    }
}
