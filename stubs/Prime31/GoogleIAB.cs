// Stands in for Prime31's Google Play billing plug-in: there is no store, so nothing is owned and
// nothing can be bought.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		private static List<GooglePurchase> ownedPurchases = new List<GooglePurchase>();

		public static void init(string publicKey)
		{
			Debug.Log("GoogleIAB.init: no billing service in this build");
		}

		// Answers at once with the owned purchases and a GoogleSkuInfo for each sku.
		public static void queryInventory(string[] skus)
		{
			List<GoogleSkuInfo> skuInfos = new List<GoogleSkuInfo>();
			foreach (string sku in skus)
			{
				skuInfos.Add(new GoogleSkuInfo { productId = sku });
			}
			GoogleIABManager.queryInventorySucceeded(new List<GooglePurchase>(ownedPurchases), skuInfos);
		}

		// For tests only: nothing in the game or the example calls this. Sets what is owned;
		// no products owns nothing again.
		public static void setOwnedPurchasesForTests(params string[] productIds)
		{
			ownedPurchases.Clear();
			foreach (string productId in productIds)
			{
				ownedPurchases.Add(new GooglePurchase { productId = productId });
			}
		}
	}
}
