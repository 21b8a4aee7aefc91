// Stand-in for Stan's assets' Android billing (AndroidInAppPurchaseManager): the store connects
// and lists its products, but answers every purchase unpaid; only a test's own call
// (CompletePurchase) makes one succeed.
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class BillingResult
{
	public bool isSuccess;
	public string message = "";
	public GooglePurchaseTemplate purchase;
}

public class AndroidInventory
{
	public List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate> ();
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public readonly List<string> products = new List<string> ();
	public AndroidInventory inventory = new AndroidInventory ();

	public void addProduct (string sku) { products.Add (sku); }
	public void loadStore (string publicKey) { dispatchEvent ("on_billing_setup_finished", new BillingResult { isSuccess = true }); }
	public void retrieveProducDetails () { dispatchEvent ("on_retrieve_produc_finished", new BillingResult { isSuccess = true }); }

	public void purchase (string sku)
	{
		Debug.Log ("AndroidInAppPurchaseManager: purchase of " + sku + " not paid");
		dispatchEvent ("on_product_purchased", new BillingResult { isSuccess = false, message = "not paid" });
	}

	/// <summary>A test's own call: the store reports the product paid.</summary>
	public void CompletePurchase (string sku)
	{
		GooglePurchaseTemplate p = new GooglePurchaseTemplate { SKU = sku };
		inventory.purchases.Add (p);
		dispatchEvent ("on_product_purchased", new BillingResult { isSuccess = true, purchase = p });
	}

	public void consume (string sku)
	{
		GooglePurchaseTemplate p = inventory.purchases.Find (x => x.SKU == sku);
		if (p == null) return;
		inventory.purchases.Remove (p);
		dispatchEvent ("on_product_consumed", new BillingResult { isSuccess = true, purchase = p });
	}
}
