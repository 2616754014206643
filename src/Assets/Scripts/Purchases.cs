/*
 * Links the chip store to StoreBilling. purchase asks the store for the product at a pack's index.
 * process, polled, takes at most one answer per call and credits that pack's chip count from the
 * network config to the playing field. restorePurchases credits each purchase StoreBilling hands
 * back and thanks the player once for the total.
 */
using System;
using UnityEngine;

public class Purchases
{
	KenoGame game;

	public Purchases(KenoGame theGame, float w, float h)
	{
		game = theGame;
	}

	public long packChips(int pack)
	{
		GameTuningValues c = game.networkConfig;
		// Pack indexes follow AppSettings.StoreProductIds, and any index other than 0 to 5 gives
		// the TON count.
		switch (pack)
		{
			case 0: return c.getVialChips();
			case 1: return c.getPouchChips();
			case 2: return c.getCanChips();
			case 3: return c.getBottleChips();
			case 4: return c.getJarChips();
			case 5: return c.getPileChips();
			default: return c.getTonChips();
		}
	}

	public void purchase(int pack)
	{
		StoreBilling.purchaseProduct(AppSettings.StoreProductIds[pack]);
	}

	public void process()
	{
		string productId;
		bool paid;
		if (!StoreBilling.takeAnswer(out productId, out paid))
		{
			return;
		}
		if (paid)
		{
			thank(grant(productId));
		}
		else
		{
			game.popDialog.show("NOT COMPLETED", "THE PURCHASE WAS NOT COMPLETED.\nNO CHIPS WERE ADDED.");
		}
	}

	public void restorePurchases()
	{
		long chips = 0;
		foreach (string productId in StoreBilling.takePurchasesMadeAway())
		{
			chips += grant(productId);
		}
		if (chips > 0)
		{
			thank(chips);
		}
	}

	long grant(string productId)
	{
		int pack = Array.IndexOf(AppSettings.StoreProductIds, productId);
		// An unknown product id credits nothing and returns 0, which leaves the restorePurchases
		// total unchanged.
		if (pack < 0)
		{
			return 0;
		}
		long chips = packChips(pack);
		game.playingField.AddCredits(chips);
		ServerLog.log("PURCHASE&sku=" + productId + "&chips=" + chips);
		return chips;
	}

	void thank(long chips)
	{
		game.popDialog.show("THANK YOU", "THANK YOU FOR YOUR PURCHASE!\n" + chips + " CHIPS ADDED.");
	}
}
