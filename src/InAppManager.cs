/*
 * Runs in-app purchases through OpenIAB on the Google store. Event handlers are attached in
 * OnEnable and detached in OnDisable, so events reach the component only while it is enabled.
 * Start maps each Android SKU to the Google store and then initializes with the license key, full
 * verification, and store selection that tries the installer first and then the best fit. A
 * purchase stores the caller's callback, and the later success or failure event invokes it. A
 * successful purchase is consumed right away.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using OnePF;

public class PurchaseCallBack {
	public bool success;
}

public class InAppManager : Singleton<InAppManager> {
	private bool _isInitialized = false;
	/// <summary>
	/// Only one callback is held. Passing null to PurchaseProduct keeps the earlier callback, which
	/// then also receives the result of the new purchase.
	/// </summary>
	private System.Action<PurchaseCallBack> inAppCallback;

	public string lincenseKey;
	public List<string> skuListAndroid;
	public List<string> skuListIOS;
	public List<string> skuListWP;

	void OnEnable() {
		// Listen for OpenIAB events
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	void OnDisable() {

		// Stop listening for OpenIAB events
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	void Start() {
		//Map list service
		foreach(string sku in skuListAndroid) {
			// Each SKU is mapped to the same id on the Google store.
			OpenIAB.mapSku(sku, OpenIAB_Android.STORE_GOOGLE, sku);
		}
		
		// Post your key here.
		var options = new Options();
		options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		// Google is both the preferred store and the only available one, and its key comes from
		// lincenseKey.
		options.prefferedStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE };
		options.availableStoreNames = new[] { OpenIAB_Android.STORE_GOOGLE };
		options.storeKeys = new Dictionary<string, string> { {OpenIAB_Android.STORE_GOOGLE, lincenseKey } };
		options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
		OpenIAB.init(options);
	}

	public void QueryInventory(string[] skus) {
		OpenIAB.queryInventory(skus);
	}

	public void PurchaseProduct(string sku, System.Action<PurchaseCallBack> callback) {
		if(callback != null) {
			inAppCallback = callback;
		}
		OpenIAB.purchaseProduct(sku);
	}

	public void ConsumeProduct(OnePF.Purchase purchase) {
		OpenIAB.consumeProduct(purchase);
	}

	/// <summary>
	/// Builds a Purchase from the SKU alone so that it can be consumed.
	/// </summary>
	public void ConsumeProduct(string sku) {
		OpenIAB.consumeProduct(OnePF.Purchase.CreateFromSku(sku));
	}

	void billingSupportedEvent() {
		// Set once billing is reported as supported.
		_isInitialized = true;
		Debug.Log("billingSupportedEvent");
	}

	void billingNotSupportedEvent(string error) {
		Debug.Log("billingNotSupportedEvent: " + error);
	}

	void queryInventorySucceededEvent(Inventory inventory) {
		Debug.Log("queryInventorySucceededEvent: " + inventory);
	}

	void queryInventoryFailedEvent(string error) {
		Debug.Log("queryInventoryFailedEvent: " + error);
	}

	void purchaseSucceededEvent(Purchase purchase) {
		Debug.Log("purchaseSucceededEvent: " + purchase);
		if(inAppCallback != null) {
			PurchaseCallBack pr = new PurchaseCallBack();
			pr.success = true;
			// The callback receives success = true before consumption begins, so the caller does
			// not wait on the consume result.
			inAppCallback(pr);
		}
		// Consuming the purchase lets the same SKU be bought again.
		ConsumeProduct(purchase);

	}

	void purchaseFailedEvent(int errorCode, string errorMessage) {
		Debug.Log("purchaseFailedEvent: " + errorMessage);

		if(inAppCallback != null) {
			PurchaseCallBack pr = new PurchaseCallBack();
			pr.success = false;
			// Failure is reported through the same stored callback with success = false.
			inAppCallback(pr);
		}
	}

	void consumePurchaseSucceededEvent(Purchase purchase) {
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
	}

	void consumePurchaseFailedEvent(string error) {
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}
}
