// Stand-in for the Prime31 Google in-app billing plugin, not the plugin itself: billing answers
// unpaid. Only a test's own call (MarkPaidForTest, visible to the tests alone) can mark a sku
// paid; then its purchase succeeds and the inventory lists it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
		public override string ToString() { return productId; }
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public override string ToString() { return productId; }
	}

	public static class GoogleIAB
	{
		static List<string> paid = new List<string>();

		internal static void MarkPaidForTest(string sku) { paid.Add(sku); }
		internal static void ClearPaidForTest() { paid.Clear(); }

		public static void init(string publicKey)
		{
			if (GoogleIABManager.billingSupportedEvent != null) GoogleIABManager.billingSupportedEvent();
		}

		public static void queryInventory(string[] skus)
		{
			List<GooglePurchase> purchases = new List<GooglePurchase>();
			List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
			foreach (string sku in skus)
			{
				infos.Add(new GoogleSkuInfo { productId = sku });
				if (paid.Contains(sku)) purchases.Add(new GooglePurchase { productId = sku });
			}
			if (GoogleIABManager.queryInventorySucceededEvent != null) GoogleIABManager.queryInventorySucceededEvent(purchases, infos);
		}

		public static void purchaseProduct(string sku)
		{
			if (paid.Contains(sku))
			{
				if (GoogleIABManager.purchaseSucceededEvent != null) GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = sku });
			}
			else if (GoogleIABManager.purchaseFailedEvent != null) GoogleIABManager.purchaseFailedEvent("not paid: " + sku);
		}
	}

	public class GoogleIABManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static Action<GooglePurchase> purchaseSucceededEvent;
		public static Action<string> purchaseFailedEvent;
		public static Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			System.Collections.IEnumerable items = obj as System.Collections.IEnumerable;
			Debug.Log(items != null ? "[" + string.Join(", ", System.Linq.Enumerable.Cast<object>(items)) + "]" : obj);
		}
	}
}
