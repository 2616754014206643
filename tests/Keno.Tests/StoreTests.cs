/*
 * Covers the store, pausing and restarting, and two helpers. The store lists seven packs sized by
 * the tuning values and credits a pack only when billing answers paid, including a purchase
 * finished while the game is paused; pausing schedules notifications and resuming asks for a
 * review and fetches the config again; marks and credits survive a restart; SaveFileSerializer
 * round-trips an object graph; and a floating sprite pops and fades.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// A small linked graph for the serializer test; next nests a second table.
/// </summary>
[Serializable]
public class SavedTable
{
	public string name;
	public List<int> scores = new List<int>();
	public SavedTable next;
}

public class StoreTests
{
	/// <summary>
	/// Polls the server's log.txt for up to 5 seconds.
	/// </summary>
	static bool Logged(GameRun run, string text)
	{
		string log = Path.Combine(run.serverData, "log.txt");
		return run.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains(text), 5);
	}

	[Fact]
	public void StoreSellsSevenPacksAndCreditsOnlyPaidPurchases()
	{
		using (GameRun run = new GameRun(serve: true))
		{
			GameTuningValues config = run.game.networkConfig;
			Assert.Equal(300, config.getVialChips());
			run.CloseDialogs();
			run.Tap("MENU");
			run.host.Wait(0.4);
			run.Tap("GET MORE CREDITS");
			run.host.Wait(0.4);
			long[] chips = { config.getVialChips(), config.getPouchChips(), config.getCanChips(), config.getBottleChips(), config.getJarChips(), config.getPileChips(), config.getTonChips() };
			string[] names = { "VIAL", "POUCH", "CAN", "BOTTLE", "JAR", "PILE", "TON" };
			for (int i = 0; i < 7; i++)
				Assert.True(run.Shows(names[i] + " " + chips[i] + " CHIPS"), names[i]);
			long credits = run.game.playerData.getPennies();
			// Billing answers unpaid at first, as GameRun resets it, so VIAL fails with no credit.
			run.Tap("VIAL " + chips[0] + " CHIPS");
			Assert.True(run.WaitFor(() => run.Shows("NOT COMPLETED")));
			Assert.Equal(credits, run.game.playerData.getPennies());
			run.Tap("CLOSE");
			StoreBilling.answerPaid = true;
			run.Tap("POUCH " + chips[1] + " CHIPS");
			Assert.True(run.WaitFor(() => run.Shows("THANK YOU")));
			Assert.Equal(credits + chips[1], run.game.playerData.getPennies());
			Assert.True(Logged(run, "PURCHASE&sku=" + AppSettings.StoreProductIds[1]));
			run.Tap("CLOSE");
			// A purchase made while paused is credited, thanked and logged once the game resumes.
			run.host.Pause();
			StoreBilling.purchaseProduct(AppSettings.StoreProductIds[2]);
			run.host.Resume();
			Assert.True(run.WaitFor(() => run.game.playerData.getPennies() == credits + chips[1] + chips[2]));
			Assert.True(run.Shows("THANK YOU"));
			Assert.True(Logged(run, "PURCHASE&sku=" + AppSettings.StoreProductIds[2]));
		}
	}

	[Fact]
	public void PauseSchedulesNotificationsAndResumeAsksForAReviewAndRefetchesTheConfig()
	{
		using (GameRun run = new GameRun(serve: true))
		{
			Assert.Equal(300, run.game.networkConfig.getVialChips());
			run.host.Pause();
			// Pausing schedules six notifications, one of them the one-day gift return.
			Assert.Equal(6, EtceteraAndroid.shown.Count(line => line.StartsWith("NOTIFICATION in ")));
			Assert.Contains(EtceteraAndroid.shown, line => line.Contains("[GIFT_RETURN_ONE_DAY]"));
			string configFile = Path.Combine(run.serverData, "config.txt");
			// The server's vial value is raised to 333 while paused, so the fetch on resume can be
			// seen.
			File.WriteAllText(configFile, File.ReadAllText(configFile).Replace("\"VIAL_CHIPS_1\": 300", "\"VIAL_CHIPS_1\": 333"));
			Assert.DoesNotContain(EtceteraAndroid.shown, line => line.StartsWith("REVIEW PROMPT"));
			run.host.Resume();
			run.host.Wait(0.1);
			Assert.Contains(EtceteraAndroid.shown, line => line.StartsWith("REVIEW PROMPT"));
			Assert.True(run.WaitFor(() => run.game.networkConfig.getVialChips() == 333), "config not refetched");
			Assert.Contains("333", File.ReadAllText(Path.Combine(run.data, "networkconfig.txt")));
		}
	}

	[Fact]
	public void MarkedSpotsAndCreditsSurviveARestart()
	{
		bool[] spots;
		long credits;
		string data;
		using (GameRun run = new GameRun())
		{
			data = run.data;
			run.CloseDialogs();
			run.SetOption("GAME SPEED", 4);
			KenoCard card = run.game.playingField.GetCurrentCard();
			// Unmarks the first marked spot and marks the first free one, so the saved card
			// differs from the quick pick.
			int marked = Array.IndexOf(card.spots, true);
			int free = Array.IndexOf(card.spots, false);
			run.TapSpot(marked + 1);
			run.TapSpot(free + 1);
			Assert.False(card.spots[marked]);
			Assert.True(card.spots[free]);
			run.PlayRound();
			spots = (bool[])card.spots.Clone();
			credits = run.game.playerData.getPennies();
		}
		using (GameRun run = new GameRun(data: data))
		{
			// The new run on the same folder restores the card, the credits and the one played
			// round.
			Assert.Equal(spots, run.game.playingField.GetCurrentCard().spots);
			Assert.Equal(credits, run.game.playerData.getPennies());
			Assert.Equal(1, run.game.playerData.getRoundsPlayed());
		}
	}

	[Fact]
	public void SaveFileSerializerSavesAndLoadsAnObjectGraph()
	{
		SavedTable table = new SavedTable { name = "top", next = new SavedTable { name = "inner" } };
		table.scores.AddRange(new[] { 3, 1, 4 });
		string file = Path.Combine(GameRun.NewFolder(), "table.dat");
		SaveFileSerializer.Save(table, file);
		SavedTable loaded = (SavedTable)SaveFileSerializer.Load(file);
		Assert.Equal("top", loaded.name);
		Assert.Equal(new[] { 3, 1, 4 }, loaded.scores);
		Assert.Equal("inner", loaded.next.name);
		Assert.Null(loaded.next.next);
		// A missing file loads as null.
		Assert.Null(SaveFileSerializer.Load(file + ".missing"));
	}

	[Fact]
	public void FloatingSpritePopsToItsScaleAndFadesOut()
	{
		using (GameRun run = new GameRun())
		{
			FSprite sprite = new FSprite("green");
			Futile.stage.AddChild(sprite);
			FloatingSprite floating = new FloatingSprite { sprite = sprite, position = new Vector2(40, 30), targetScale = 2f };
			// The sprite starts visible at scale 3, settles at its target scale 2 and full alpha
			// within half a second, then fades to 0 and hides, ending at y 35, 5 more than its
			// start of 30.
			floating.Play();
			Assert.True(sprite.isVisible);
			Assert.Equal(3f, sprite.scale);
			run.host.Wait(0.5);
			Assert.Equal(2f, sprite.scale);
			Assert.Equal(1f, sprite.alpha);
			Assert.True(run.WaitFor(() => !sprite.isVisible, 5), "the sprite was not hidden");
			Assert.Equal(0f, sprite.alpha);
			Assert.Equal(35f, sprite.y, 3);
		}
	}
}
