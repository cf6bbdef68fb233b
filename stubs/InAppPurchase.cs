// Stand-in for the app store's in-app purchase (billing is not rebuilt here): it logs each request and
// answers unpaid. Only a test's own call sets Paid (internal, seen by the tests alone).
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("StoreMenu.Tests")]

public static class InAppPurchase
{
	internal static bool Paid;

	public static void BuyProduct(string productId, Action<bool> onResult)
	{
		Debug.Log(string.Format("InAppPurchase: buy '{0}': {1}", productId, (Paid) ? "paid" : "unpaid"));
		onResult(Paid);
	}
}
