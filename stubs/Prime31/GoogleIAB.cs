// Stand-in for the Prime31 Google Play in-app billing plug-in (Prime31.GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo): billing is supported and the catalog answers, but every purchase is cancelled (unpaid) unless a test arms one with GoogleIAB.TestCompleteNextPurchase.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SimpleJSON;
using StandIns;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public enum GooglePurchaseState { Purchased }

		public string packageName;
		public string orderId;
		public string productId;
		public string developerPayload;
		public string type;
		public long purchaseTime;
		public GooglePurchaseState purchaseState;
		public string purchaseToken;
		public string signature;
		public string originalJson;

		public override string ToString() { return "<GooglePurchase> ID: " + productId + ", type: " + type + ", state: " + purchaseState + ", orderId: " + orderId; }
	}

	public class GoogleSkuInfo
	{
		public string title;
		public string price;
		public string type;
		public string description;
		public string productId;
		public string priceCurrencyCode;
		public long priceAmountMicros;

		public override string ToString() { return "<GoogleSkuInfo> ID: " + productId + ", title: " + title + ", price: " + price; }
	}

	public static class GoogleIABManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void BillingSupported() { foreach (var h in Live(billingSupportedEvent)) h(); }
		internal static void BillingNotSupported(string error) { foreach (var h in Live(billingNotSupportedEvent)) h(error); }
		internal static void InventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { foreach (var h in Live(queryInventorySucceededEvent)) h(purchases, skus); }
		internal static void InventoryFailed(string error) { foreach (var h in Live(queryInventoryFailedEvent)) h(error); }
		internal static void PurchaseAwaitingVerification(string purchaseData, string signature) { foreach (var h in Live(purchaseCompleteAwaitingVerificationEvent)) h(purchaseData, signature); }
		internal static void PurchaseSucceeded(GooglePurchase purchase) { foreach (var h in Live(purchaseSucceededEvent)) h(purchase); }
		internal static void PurchaseFailed(string error, int response) { foreach (var h in Live(purchaseFailedEvent)) h(error, response); }
		internal static void ConsumeSucceeded(GooglePurchase purchase) { foreach (var h in Live(consumePurchaseSucceededEvent)) h(purchase); }
		internal static void ConsumeFailed(string error) { foreach (var h in Live(consumePurchaseFailedEvent)) h(error); }

		/// <summary>The handlers of live objects only: a destroyed component (of an earlier run) hears nothing.</summary>
		static IEnumerable<T> Live<T>(T handlers) where T : Delegate
		{
			// Handlers whose target is a destroyed Unity object are skipped here. Raising a C#
			// event directly would call every subscriber, whether its component is destroyed or
			// not.
			return handlers == null ? Enumerable.Empty<T>() : handlers.GetInvocationList().Where(h => !(h.Target is UnityEngine.Object o) || o != null).Cast<T>();
		}
	}

	public static class GoogleIAB
	{
		// Play billing response codes
		const int UserCanceled = 1, ItemUnavailable = 4, Error = 6, ItemAlreadyOwned = 7;

		// The products published for the app: id, title, description ("text|offer percent"), price in micros of USD.
		static readonly string[][] catalog =
		{
			new[] { "buycoins1", "100000 Coins", "A bag of 100000 coins|0", "990000" },
			new[] { "buycoins2", "250000 Coins", "A pile of 250000 coins|0", "1990000" },
			new[] { "buycoins3", "600000 Coins", "A chest of 600000 coins|0", "4990000" },
			new[] { "buycoins4", "1000000 Coins", "A vault of 1000000 coins|0", "7990000" },
			new[] { "buycoins5", "1250000 Coins", "A hoard of 1250000 coins|0", "9990000" },
			new[] { "buycoins6", "2500000 Coins", "A treasury of 2500000 coins|0", "19990000" },
			new[] { "adfree", "Remove Ads", "Play without banner and interstitial ads|0", "1990000" },
			new[] { "buycoins7", "40000 Coins", "A pouch of 40000 coins|0", "490000" },
		};

		static bool initialized;
		static bool completeNextPurchase;
		static int orderCount;
		static string ownerFolder;
		static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

		/// <summary>TEST ONLY: the next purchaseProduct succeeds (true) or is cancelled as usual (false). Game code never calls this.</summary>
		public static void TestCompleteNextPurchase(bool succeed = true) { completeNextPurchase = succeed; }

		public static void init(string publicKey)
		{
			// The purchases belong to the device: a fresh data folder is a fresh device.
			if (ownerFolder != Application.persistentDataPath) { ownerFolder = Application.persistentDataPath; owned.Clear(); }
			ServiceCallbacks.After(2, () =>
			{
				if (string.IsNullOrEmpty(publicKey)) { GoogleIABManager.BillingNotSupported("no public key"); return; }
				initialized = true;
				GoogleIABManager.BillingSupported();
			});
		}

		public static void queryInventory(string[] skus)
		{
			ServiceCallbacks.After(2, () =>
			{
				if (!initialized) { GoogleIABManager.InventoryFailed("Billing service is not set up"); return; }
				var wanted = new HashSet<string>(skus ?? new string[0]);
				List<GoogleSkuInfo> infos = catalog.Where(c => wanted.Contains(c[0])).Select(SkuInfo).ToList();
				List<GooglePurchase> purchases = owned.Where(p => wanted.Contains(p.productId)).ToList();
				GoogleIABManager.InventorySucceeded(purchases, infos);
			});
		}

		public static void purchaseProduct(string sku) { purchaseProduct(sku, ""); }

		public static void purchaseProduct(string sku, string developerPayload)
		{
			bool complete = completeNextPurchase;
			completeNextPurchase = false;
			ServiceCallbacks.After(2, () =>
			{
				string[] product = catalog.FirstOrDefault(c => c[0] == sku);
				if (!initialized) GoogleIABManager.PurchaseFailed("Billing service is not set up", Error);
				else if (product == null) GoogleIABManager.PurchaseFailed("Item unavailable: " + sku, ItemUnavailable);
				else if (owned.Any(p => p.productId == sku)) GoogleIABManager.PurchaseFailed("Item already owned: " + sku, ItemAlreadyOwned);
				else if (!complete) GoogleIABManager.PurchaseFailed("User canceled", UserCanceled);
				else
				{
					GooglePurchase purchase = NewPurchase(sku, developerPayload);
					owned.Add(purchase);
					GoogleIABManager.PurchaseAwaitingVerification(purchase.originalJson, purchase.signature);
					GoogleIABManager.PurchaseSucceeded(purchase);
				}
			});
		}

		public static void consumeProduct(string sku)
		{
			ServiceCallbacks.After(2, () =>
			{
				GooglePurchase purchase = owned.FirstOrDefault(p => p.productId == sku);
				if (purchase == null) { GoogleIABManager.ConsumeFailed("Item not owned: " + sku); return; }
				owned.Remove(purchase);
				GoogleIABManager.ConsumeSucceeded(purchase);
			});
		}

		static GoogleSkuInfo SkuInfo(string[] c)
		{
			long micros = long.Parse(c[3], CultureInfo.InvariantCulture);
			return new GoogleSkuInfo
			{
				productId = c[0], title = c[1], description = c[2], type = "inapp", priceCurrencyCode = "USD", priceAmountMicros = micros,
				price = "$" + (micros / 1000000.0).ToString("0.00", CultureInfo.InvariantCulture)
			};
		}

		static GooglePurchase NewPurchase(string sku, string developerPayload)
		{
			// Order ids count up within this process from GPA.TEST-0001, not in the
			// GPA.nnnn-nnnn-nnnn-nnnnn form of Google Play orders. The purchase token is a random
			// GUID.
			var p = new GooglePurchase
			{
				packageName = Application.identifier, productId = sku, developerPayload = developerPayload ?? "", type = "inapp",
				orderId = "GPA.TEST-" + (++orderCount).ToString("0000", CultureInfo.InvariantCulture),
				purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
				purchaseState = GooglePurchase.GooglePurchaseState.Purchased,
				purchaseToken = Guid.NewGuid().ToString("N"),
			};
			var json = new JSONClass();
			json.Add("orderId", p.orderId);
			json.Add("packageName", p.packageName);
			json.Add("productId", p.productId);
			json.Add("purchaseTime", new JSONNumber(p.purchaseTime));
			json.Add("purchaseState", new JSONNumber(0));
			json.Add("developerPayload", p.developerPayload);
			json.Add("purchaseToken", p.purchaseToken);
			p.originalJson = json.ToString();
			// The signature is a Base64 SHA-256 hash of originalJson, not an RSA signature made by
			// Google Play. Checking it against the public key given to init therefore fails, and
			// init only tests that key for being empty.
			p.signature = Convert.ToBase64String(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(p.originalJson)));
			return p;
		}
	}
}
