/*
 * Plays on the card through labels and touches and checks the rules of a round: nine marks with a
 * tenth refused, what the bet buttons and denomination charge, a served round paid by the table,
 * and auto play with new quick picks until START is tapped again. Marked, Pay and Drawn read back
 * the card, the expected pay and the drawn numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class PlayTests
{
	/// <summary>
	/// Indices are 0-based, one less than the spot numbers TapSpot takes, and come in ascending
	/// order.
	/// </summary>
	static List<int> Marked(KenoCard card)
	{
		return Enumerable.Range(0, 80).Where(card.isSpotSelected).ToList();
	}

	// The pay by the table for the drawn numbers: per group 10 for 3 hits, 1 for 2, times bet and chip.
	static long Pay(GameRun run, List<int> drawn)
	{
		KenoCard card = run.game.playingField.GetCurrentCard();
		long pay = 0;
		// Drawn numbers are 1-based and the slot tests 0-based, hence n - 1; hits of 3, 2 and 0
		// pay 10 + 1 + 0 = 11 before bet and chip value.
		foreach (Func<int, bool> group in new Func<int, bool>[] { card.isInSlotA, card.isInSlotB, card.isInSlotC })
		{
			int hits = drawn.Count(n => group(n - 1));
			pay += hits == 3 ? 10 : hits == 2 ? 1 : 0;
		}
		return pay * card.bet * run.game.playingField.GetChipValue();
	}

	// The numbers in the drawn column, "#n".
	static List<int> Drawn(GameRun run)
	{
		// A label "#17" gives 17.
		return run.Texts().Where(t => t.StartsWith("#")).Select(t => int.Parse(t.Substring(1))).ToList();
	}

	[Fact]
	public void TouchUnmarksAndMarksASpotAndRefusesATenth()
	{
		using (GameRun run = new GameRun())
		{
			run.CloseDialogs();
			KenoCard card = run.game.playingField.GetCurrentCard();
			List<int> marked = Marked(card);
			Assert.Equal(9, marked.Count);
			int spot = marked[4];
			string group = card.getSlot(spot);
			// Unmarking a spot shows its number label again and makes its group the free one;
			// marking it back restores both.
			run.TapSpot(spot + 1);
			Assert.False(card.isSpotSelected(spot));
			Assert.True(run.Shows((spot + 1).ToString()));
			Assert.Equal(group, card.getFreeSlot());
			run.TapSpot(spot + 1);
			Assert.True(card.isSpotSelected(spot));
			Assert.False(run.Shows((spot + 1).ToString()));
			Assert.Equal(group, card.getSlot(spot));
			// With nine spots marked, tapping the first unmarked one is refused with a message and
			// changes no mark.
			int free = Enumerable.Range(0, 80).First(n => !card.isSpotSelected(n));
			run.TapSpot(free + 1);
			Assert.True(run.WaitFor(() => run.Shows("MAX SPOTS SELECTED")));
			Assert.False(card.isSpotSelected(free));
			Assert.Equal(marked, Marked(card));
		}
	}

	[Fact]
	public void BetButtonsAndDenominationSetWhatARoundCosts()
	{
		using (GameRun run = new GameRun())
		{
			run.CloseDialogs();
			run.SetOption("GAME SPEED", 4);
			KenoCard card = run.game.playingField.GetCurrentCard();
			// BET ONE raises the bet from 7 to 8; PAYS shows ten times the bet in both checks.
			run.Tap("BET ONE");
			Assert.True(run.Shows("BET 8") && run.Shows("PAYS 80"));
			Assert.Equal(8, card.bet);
			run.Tap("BET MAX");
			Assert.True(run.Shows("BET 70") && run.Shows("PAYS 700"));
			Assert.Equal(70, card.bet);
			run.Tap("1¢");
			run.Tap("$1");
			run.CloseDialogs();
			Assert.True(run.Shows("$1"));
			Assert.False(run.Shows("1¢"));
			Assert.Equal(100, run.game.playerData.getDenomination());
			// 10000 pennies at bet 70 and $1 cost 7000 a round, leaving 3000 plus whatever was
			// won.
			run.game.playerData.setPennies(10000);
			run.PlayRound();
			Assert.Equal(7000, run.game.playerData.getTotalBet());
			Assert.Equal(3000 + run.game.playerData.getTotalWon(), run.game.playerData.getPennies());
		}
	}

	[Fact]
	public void RoundDrawsTwentyBallsAndPaysByTheTableOrIsRefused()
	{
		string serverData = GameRun.ServerFolder();
		// The server's tuning draws every marked spot (ADJ_HV 1.0), so each group hits 3; no adverts.
		string config = Path.Combine(serverData, "config.txt");
		File.WriteAllText(config, File.ReadAllText(config).Replace("\"ADJ_HV\": 0.001", "\"ADJ_HV\": 1.0"));
		File.WriteAllText(Path.Combine(serverData, "popup.txt"), string.Empty);
		using (GameRun run = new GameRun(serverData: serverData))
		{
			Assert.True(run.game.networkConfig.getAdjHV() == 1.0 && run.Shows("WELCOME"));
			run.CloseDialogs();
			run.SetOption("GAME SPEED", 4);
			PlayerData player = run.game.playerData;
			// Five pennies cannot cover the starting bet, so START is refused without charging or
			// counting a round, and the bet then shows as 1.
			player.setPennies(5);
			run.Tap("START");
			Assert.True(run.WaitFor(() => run.Shows("REDUCE YOUR BET")));
			run.CloseDialogs();
			Assert.Equal(new long[] { 5, 0 }, new[] { player.getPennies(), player.getRoundsPlayed() });
			Assert.True(run.Shows("BET 1"));
			run.PlayRound();
			List<int> drawn = Drawn(run);
			Assert.Equal(20, drawn.Distinct().Count(n => n >= 1 && n <= 80));
			// With every marked spot drawn each group hits 3, so the pay is 3 × 10 × bet 1 × chip
			// 1 = 30 and credits go 5 - 1 + 30 = 34.
			long pay = Pay(run, drawn);
			Assert.Equal(30, pay);
			Assert.Equal(5 - 1 + pay, player.getPennies());
			Assert.Equal(new long[] { 1, pay, 1 }, new[] { player.getTotalBet(), player.getTotalWon(), player.getRoundsPlayed() });
			Assert.True(run.WaitFor(() => run.Shows("WIN " + pay)));
			// A second PlayerData read from playerData.txt shows the round was saved, not just
			// held in memory.
			PlayerData saved = new PlayerData();
			saved.init("PLAYER_DATA", "playerData.txt", null);
			Assert.Equal(new long[] { 34, 1 }, new[] { saved.getPennies(), saved.getRoundsPlayed() });
			run.Tap("BET ONE");
			foreach (int spot in Marked(run.game.playingField.GetCurrentCard()).Skip(1))
				run.TapSpot(spot + 1);
			run.Tap("START");
			Assert.True(run.WaitFor(() => run.Shows("MARK MORE SPOTS")));
			Assert.Equal(new long[] { 34, 1 }, new[] { player.getPennies(), player.getRoundsPlayed() });
		}
	}

	[Fact]
	public void AutoPlayKeepsPlayingWithNewQuickPicksUntilStartAgain()
	{
		using (GameRun run = new GameRun())
		{
			run.CloseDialogs();
			run.SetOption("GAME SPEED", 4);
			run.SetOption("AUTO PLAY", 1);
			run.SetOption("AUTOMATIC QUIK PICK", 1);
			PlayerData player = run.game.playerData;
			KenoCard card = run.game.playingField.GetCurrentCard();
			List<List<int>> picks = new List<List<int>> { Marked(card) };
			run.Tap("START");
			for (int round = 1; round <= 2; round++)
			{
				Assert.True(run.WaitFor(() => player.getRoundsPlayed() == round));
				picks.Add(Marked(card));
			}
			run.Tap("START");
			// The second START stops auto play: the state settles at 550 and no round is played in
			// the following second.
			Assert.True(run.WaitFor(() => run.game.round.state == 550));
			long rounds = player.getRoundsPlayed();
			run.host.Wait(1.0);
			Assert.Equal(rounds, player.getRoundsPlayed());
			Assert.Equal(550, run.game.round.state);
			Assert.All(picks, pick => Assert.Equal(9, pick.Count));
			Assert.NotEqual(picks[0], picks[1]);
			Assert.NotEqual(picks[1], picks[2]);
		}
	}
}
