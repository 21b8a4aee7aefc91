/*
 * Runs the in-app shop screen. Start initializes the Android store wrapper, then refreshes the gem
 * and gold labels at once and every 0.3 seconds after a one-second delay. It also adjusts the shop
 * layout and asks a Java purchase helper to add purchases. Each InApp_N button method goes through
 * InApp_Bought. That method writes this GameObject's name and the method name PurchaseSuccess into
 * static fields of the Java helper class, then calls payNew on a Java billing class with the
 * product id. PurchaseSuccess takes a product id and credits gold and gems, updates purchase
 * statistics and analytics, and turns ads off.
 */
using UnityEngine;

using System;

public class InAppController : MonoBehaviour
{
    public UILabel Gems;
    public UILabel Gold;
    
    private void Start()
    {
        Debug.Log("sasa--InAppController--Start");
        initStores();
        InvokeRepeating("refreshResources", 1, 0.3f);
        // The direct call fills the labels right away, since the repeating refresh first runs
        // after one second.
        refreshResources();

        Chinesization();

        AddPurchase();
    }
    public void initStores()
    {
            InAppAndroid.init();

    }
    private void refreshResources()
    {
        if (Gems != null)
        {
            int gems = PrefsKeysMain.getGems();
            // Values above 9999 are shown in whole thousands, truncated: 12345 shows "12 k", 9999
            // shows "9999". Null labels are skipped.
            if (gems > 9999)
            {
                Gems.text = (gems / 1000) + " k";
            }
            else
            {
                Gems.text = gems.ToString();
            }
        }

        if (Gold != null)
        {
            int gold = PrefsKeysMain.getGold();
            if (gold > 9999)
            {
                Gold.text = (gold / 1000) + " k";
            }
            else
            {
                Gold.text = gold.ToString();
            }
        }
    }

    public void InApp_1()
    {
		// Unlike InApp_2 to InApp_7, this button also starts a purchase through InAppAndroid
		// before the Java pay call in InApp_Bought.
		InAppAndroid.purchase(InAppValues.InApp_1_Key);

        InApp_Bought(InAppValues.InApp_1_Key);



    }

    public void InApp_2()
    {
        InApp_Bought(InAppValues.InApp_2_Key);
    }

    public void InApp_3()
    {
        InApp_Bought(InAppValues.InApp_3_Key);
    }

    public void InApp_4()
    {
        InApp_Bought(InAppValues.InApp_4_Key);
    }

    public void InApp_5()
    {
        InApp_Bought(InAppValues.InApp_5_Key);
    }

    public void InApp_6()
    {
        InApp_Bought(InAppValues.InApp_6_Key);
    }

    public void InApp_7()
    {
        InApp_Bought(InAppValues.InApp_7_Key);
    }
    
    public static void checkInternetConnectionWithInit(GameObject receiver, string internetConnectionOnMethod, string internetConnectionOffMethod,
                                                       float loadingTime = 1, string closeFeedbackMethod = "")
    {
        // Building this log message calls isInited, which runs InAppAndroid.init, so the log line
        // itself triggers store setup.
        Debug.Log("sasa--InAppController-checkInternetConnectionWithInit=="+isInited());
        InfoFeedback.Instance.setReceiverOnFeedbackClose(receiver, closeFeedbackMethod);

        InfoFeedback.Instance.checkInternetConnection(receiver, internetConnectionOnMethod, internetConnectionOffMethod, loadingTime);
    }

    
    public static void InAppIOS_Failed(string product_id)
    {
        // The product-id lookup returns the English name constant. An unknown id logs an error and
        // appends an empty name.
        InfoFeedback.Instance.showFeedback(Localization.Get("failed to purchase") + InAppValues.getName(product_id));
    }

    // PRIVATE
    static private bool isInited()
    {
            InAppAndroid.init();
            return InAppAndroid.isInited;
    }

    private void loadingBugProtection()
    {
        InfoFeedback.Instance.showLoadingBar (7);
    }

    void Chinesization()
    {
        // Assumes the path exists and that every child of the grid has a NoAdsFrame child; a
        // missing one makes Find return null.
        Transform content = transform.Find("GUI/Scroll View/UIGrid");
        for (int i = 0; i < content.childCount; i++)
        {
            content.GetChild(i).transform.Find("NoAdsFrame").gameObject.SetActive(false);
        }

        transform.Find("GUI/Title/TitleLabel").GetComponent<UILabel>().text = "商店";
    }

    void AddPurchase()
    {
        Debug.Log("sasa--InAppController--AddPurchase开始补单");
        // Writes the callback object and method names before calling addPurchase, so they have to
        // be set before the Java side can use them.
        AndroidJavaClass jc = new AndroidJavaClass("org.roid.purchase.PurchaseHelper");
        jc.SetStatic<string>("purchaseObject", gameObject.name);
        jc.SetStatic<string>("purchaseFunction", "PurchaseSuccess");
        jc.CallStatic("addPurchase");
    }

    public void InApp_Bought(string product_id)
    {
        Debug.Log("sasa--购买产品的ID是："+product_id + "是否是第一次购买：" + PrefsKeysMain.getInapsBought());

        AndroidJavaClass jc = new AndroidJavaClass("org.roid.purchase.PurchaseHelper");
        jc.SetStatic<string>("purchaseObject", gameObject.name);
        jc.SetStatic<string>("purchaseFunction", "PurchaseSuccess");
       
        AndroidJavaClass runnableJc = new AndroidJavaClass("org.roid.hms.billing.HMSBillingManager");
        // Only product ids matching the InAppValues keys give a reward later, because
        // PurchaseSuccess looks them up there.
        runnableJc.CallStatic("payNew", product_id);
    }
    // Delegate
    void PurchaseSuccess(string product_id)
    {
        Debug.Log("sasa--成功购买产品的ID是：" + product_id + "是否是第一次购买：" + PrefsKeysMain.getInapsBought());
        
        // Checked before addInapsBought below, so a count of zero means this is the first purchase
        // ever; reversing the order would prevent the first-purchase report.
        if (PrefsKeysMain.getInapsBought() == 0)
        {
            AnalyticsController.reportFirstInapp(product_id);
        }

        PrefsKeysMain.setAdsEnabled(false);
        PrefsKeysMain.addInapsBought(1);

        // An unknown product id logs an error and yields a price of 0, and later yields 0 gold and
        // 0 gems.
        float price = InAppValues.getCost(product_id);

        PrefsKeysMain.setLastInappValue(price);
        PrefsKeysMain.addInapsValue(price);

        PrefsKeysMain.setPurchaseMadeSinceLastInapp(false);
        PrefsKeysMain.setLastInappGameplayTime(PrefsKeysMain.getTotalTimePlayed());

        InHouseAdController.Instance.disableAllAds();

        //Analytics
        AnalyticsController.reportInapp(product_id, 1, Application.loadedLevelName, price);

        // For "gold_pack_10_pig" this adds 50000 gold and 0 gems to the saved totals and to the
        // bought-resource statistics.
        PrefsKeysMain.setGold(PrefsKeysMain.getGold() + InAppValues.getGold(product_id));
        GeneralStatsCounter.Instance.addTotalGoldBought(InAppValues.getGold(product_id));

        PrefsKeysMain.setGems(PrefsKeysMain.getGems() + InAppValues.getGems(product_id));
        GeneralStatsCounter.Instance.addTotalGemsBought(InAppValues.getGems(product_id));

        InfoFeedback.Instance.showFeedback(Localization.Get("purchase success"), InAppValues.getGold(product_id), InAppValues.getGems(product_id));

        // Saved totals are already updated above, so the running gameplay session only receives
        // the amounts without writing prefs again.
        if (GameplayResources.Instance != null)
        {
            GameplayResources.Instance.addResourcesWithoutPrefs(InAppValues.getGold(product_id), InAppValues.getGems(product_id));
        }
    }

}
