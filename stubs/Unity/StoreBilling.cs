// Stands in for the Android in-app billing plugin: it always answers unpaid unless a test's own call sets answerPaid to make it answer paid.
using System.Collections.Generic;

public static class StoreBilling
{
	// Test-only switch; nothing in the game, the host or the player sets it.
	public static bool answerPaid = false;

	// Set by the host while the app is paused: a purchase made then gets no answer; the next query on resume finds it if paid.
	public static bool away = false;

	static readonly List<string> paidWhileAway = new List<string>();

	static readonly List<string> answerProducts = new List<string>();
	static readonly List<bool> answerPaidFlags = new List<bool>();

	public static void purchaseProduct(string productId)
	{
		if (away)
		{
			if (answerPaid)
			{
				paidWhileAway.Add(productId);
			}
			return;
		}
		answerProducts.Add(productId);
		answerPaidFlags.Add(answerPaid);
	}

	public static bool takeAnswer(out string productId, out bool paid)
	{
		productId = null;
		paid = false;
		if (answerProducts.Count == 0)
		{
			return false;
		}
		productId = answerProducts[0];
		paid = answerPaidFlags[0];
		answerProducts.RemoveAt(0);
		answerPaidFlags.RemoveAt(0);
		return true;
	}

	public static List<string> takePurchasesMadeAway()
	{
		List<string> paidProducts = new List<string>(paidWhileAway);
		paidWhileAway.Clear();
		return paidProducts;
	}
}
