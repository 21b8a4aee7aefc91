/*
 * Wraps the Android billing manager singleton for the seven products listed in InAppValues. init
 * registers the product keys and four event listeners once, then asks the manager to load the
 * store. Setup then runs as a chain of events: billing setup finished leads to a product-detail
 * request, and that request's result decides isInited. A successful purchase leads to consuming
 * its SKU, and each successful consume leads to consuming the first purchase still in the
 * inventory. All state is static, so it is shared by every caller for the life of the process.
 */
using UnityEngine;
using UnionAssets.FLE;

public class InAppAndroid : MonoBehaviour
{
    public const string ANDROID_TEST_PURCHASED = "android.test.purchased";
    public const string ANDROID_TEST_CANCELED = "android.test.canceled";
    public const string ANDROID_TEST_REFUNDED = "android.test.refunded";
    public const string ANDROID_TEST_ITEM_UNAVALIABLE = "android.test.item_unavailable";
    public const string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";
    
    private static bool _isInited = false;
    private static bool productsAdded = false;
    private static bool billingConnected = false;

    /**
     * Initilize store transactions
     */
    public static void init()
    {
        Debug.Log("haha--InAppAndroid--init");
        // productsAdded guards the registration, so repeated init calls add neither the products
        // nor the listeners a second time.
        if(!productsAdded)
        {
            productsAdded = true;
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_1_Key);
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_2_Key);
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_3_Key);
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_4_Key);
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_5_Key);
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_6_Key);
            AndroidInAppPurchaseManager.instance.addProduct(InAppValues.InApp_7_Key);

            AndroidInAppPurchaseManager.instance.addEventListener("on_product_purchased", OnProductPurchased);
            AndroidInAppPurchaseManager.instance.addEventListener("on_product_consumed", OnProductConsumed);
            AndroidInAppPurchaseManager.instance.addEventListener("on_billing_setup_finished", OnBillingConnected);
            // The event names must match exactly the names the manager raises, spelling included,
            // or the handler is never called.
            AndroidInAppPurchaseManager.instance.addEventListener("on_retrieve_produc_finished", OnRetriveProductsFinised);

        }

        // Runs on every init call until product retrieval has succeeded, so calls made while setup
        // is still pending ask the store to load again.
        if(!_isInited)
            AndroidInAppPurchaseManager.instance.loadStore(base64EncodedPublicKey);
    }

    public static void purchase(string SKU)
    {
        AndroidInAppPurchaseManager.instance.purchase(SKU);
    }

    public static void consume(string SKU)
    {
        AndroidInAppPurchaseManager.instance.consume(SKU);
    }

    

    public static bool isInited
    {
        get { return _isInited; }
    }

    //--------------------------------------
    // EVENTS
    //--------------------------------------


    private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
    {
        // A successful purchase is consumed at once, which lets the same SKU be bought again.
        consume(purchase.SKU);
    }

    private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
    {
        // The consumed purchase itself is not used; consumeInventory picks whatever is first in
        // the manager's inventory.
        consumeInventory();
    }


    private static void OnProductPurchased(CEvent e)
    {
        // Assumes the event data is a BillingResult; the failure branch shows a localized notice
        // that no money was taken.
        BillingResult result = e.data as BillingResult;
        if (result.isSuccess)
        {
            OnProcessingPurchasedProduct(result.purchase);
        }
        else
        {
            InfoFeedback.Instance.showFeedback(Localization.Get("no money was taken from your account"));
        }
    }
    
    private static void OnProductConsumed(CEvent e)
    {
        BillingResult result = e.data as BillingResult;
        if (result.isSuccess)
        {
            OnProcessingConsumeProduct(result.purchase);
        }
    }

    private static void OnBillingConnected(CEvent e)
    { 

        BillingResult result = e.data as BillingResult;
        if (result.isSuccess)
        {
            AndroidInAppPurchaseManager.instance.retrieveProducDetails();
            billingConnected = true;
        }
        else
        {
            billingConnected = false;
        }

    }


    private static void OnRetriveProductsFinised(CEvent e)
    {
        BillingResult result = e.data as BillingResult;
        // Both the retrieval result and the earlier billing connection must be true. Any failure
        // sets isInited back to false, so init will call loadStore again.
        if (result.isSuccess && billingConnected)
        {
            _isInited = true;
        }
        else
        {
            _isInited = false;
        }
    }
    public static void consumeInventory()
    {
        // Consumes only the first purchase per call. Further purchases are handled as each consume
        // success comes back through OnProductConsumed.
        if (AndroidInAppPurchaseManager.instance.inventory.purchases.Count > 0)
        {
            consume(AndroidInAppPurchaseManager.instance.inventory.purchases[0].SKU);
        }
    }
}
