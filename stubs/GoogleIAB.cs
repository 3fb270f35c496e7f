// Stand-in for Prime31's Google Play billing (GoogleIAB). No store is reached: each call is logged,
// and every purchase is answered unpaid, so nothing is ever credited.
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		public static void init(string publicKey) { Debug.Log("GoogleIAB.init: billing stand-in, no store"); }

		public static void queryInventory(string[] skus) { Debug.Log("GoogleIAB.queryInventory: " + skus.Length + " products"); }

		public static void purchaseProduct(string sku, string developerPayload)
		{
			Debug.Log("GoogleIAB.purchaseProduct " + sku + ": not paid, nothing credited");
		}

		public static void consumeProduct(string sku) { Debug.Log("GoogleIAB.consumeProduct " + sku); }
	}
}
