// Plain stand-in of the OpenIAB billing plugin (OnePF), a billing service that is not rebuilt.
// Every purchase answers unpaid; only a test's own call to LetNextPurchaseSucceed makes the next
// one succeed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING }

	public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames;
		public string[] availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public class Inventory { }

	public class Purchase
	{
		public string Sku;

		public static Purchase CreateFromSku (string sku)
		{
			return new Purchase { Sku = sku };
		}

		public override string ToString ()
		{
			return "Purchase " + Sku;
		}
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public static class OpenIABEventManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<Inventory> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<Purchase> purchaseSucceededEvent;
		public static Action<int, string> purchaseFailedEvent;
		public static Action<Purchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
	}

	public static class OpenIAB
	{
		static bool succeedNext;

		static OpenIAB ()
		{
			Host.resetting += () => succeedNext = false;
		}

		// For tests only: the next purchase is paid.
		public static void LetNextPurchaseSucceed ()
		{
			succeedNext = true;
		}

		// One store only: nothing to map.
		public static void mapSku (string sku, string storeName, string storeSku) { }

		/// <summary>
		/// This stub ignores the options and reports billing support at once. The OpenIAB plugin
		/// instead sets up with a store and can raise billingNotSupportedEvent.
		/// </summary>
		public static void init (Options options)
		{
			if (OpenIABEventManager.billingSupportedEvent != null)
				OpenIABEventManager.billingSupportedEvent ();
		}

		/// <summary>
		/// The skus are ignored, and an empty Inventory is always returned.
		/// </summary>
		public static void queryInventory (string[] skus)
		{
			if (OpenIABEventManager.queryInventorySucceededEvent != null)
				OpenIABEventManager.queryInventorySucceededEvent (new Inventory ());
		}

		public static void purchaseProduct (string sku)
		{
			bool paid = succeedNext;
			succeedNext = false;
			if (paid && OpenIABEventManager.purchaseSucceededEvent != null)
				OpenIABEventManager.purchaseSucceededEvent (Purchase.CreateFromSku (sku));
			else if (!paid && OpenIABEventManager.purchaseFailedEvent != null)
				OpenIABEventManager.purchaseFailedEvent (1, "unpaid: " + sku);
		}

		public static void consumeProduct (Purchase purchase)
		{
			if (OpenIABEventManager.consumePurchaseSucceededEvent != null)
				OpenIABEventManager.consumePurchaseSucceededEvent (purchase);
		}
	}
}
