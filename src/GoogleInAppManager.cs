// Stand-in for the Google Play billing plug-in: it knows a fixed list of products and takes no
// payment. Every purchase is answered unpaid, except the one after a test's own SetPaidForTest(true).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-app store: the products it sells and purchases of them.
/// </summary>
public static class GoogleInAppManager
{
	static bool paidForTest;

	/// <summary>The products the store knows: the hood unlocks (by market tier) and the in-app car.</summary>
	public static readonly List<GoogleSkuInfo> Products = new List<GoogleSkuInfo>
	{
		new GoogleSkuInfo("Unlock_Next_Hood_2"),
		new GoogleSkuInfo("Unlock_Next_Hood_3"),
		new GoogleSkuInfo("Unlock_Next_Hood_4"),
		new GoogleSkuInfo("Unlock_Next_Hood_5"),
		new GoogleSkuInfo("Unlock_Next_Hood_6"),
		new GoogleSkuInfo("Premium_Roadster_6"),
	};

	/// <summary>The product with that id, or null when the store does not know it.</summary>
	public static GoogleSkuInfo GetProductByID(string productId)
	{
		return Products.Find(p => p.productId == productId);
	}

	/// <summary>Answers at once with (productId, paid); unpaid unless a test asked for this one to be paid and the product is known.</summary>
	public static void Purchase(string productId, System.Action<string, bool> callback)
	{
		bool paid = paidForTest && GetProductByID(productId) != null;
		paidForTest = false;
		Debug.Log("In-app purchase of " + productId + (paid ? ": paid" : ": not paid"));
		callback(productId, paid);
	}

	/// <summary>For tests only: makes the next purchase paid (true) or not.</summary>
	public static void SetPaidForTest(bool paid)
	{
		paidForTest = paid;
	}
}
