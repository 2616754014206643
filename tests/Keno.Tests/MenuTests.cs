/*
 * Drives the main menu of a started game and checks each item: links land in
 * Application.openedUrls, a gift pick credits chips once and stays refused after a restart,
 * options reach gameoptions.txt only on CLOSE and come back at the next start, and the debug menu
 * shows a device report. TapAt turns a node's position into the screen point the host taps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Closes the dialogs the first screen opens so the menu button can be reached.
	/// </summary>
	static GameRun Start(string data = null)
	{
		GameRun run = new GameRun(data: data);
		run.CloseDialogs();
		return run;
	}

	/// <summary>
	/// The waits let the menu open before the item is tapped and let the chosen screen appear
	/// before the caller checks it.
	/// </summary>
	static void Choose(GameRun run, string item)
	{
		run.Tap("MENU");
		run.host.Wait(0.5);
		run.Tap(item);
		run.host.Wait(0.6);
	}

	/// <summary>
	/// Walks up through the containers, scaling the point by each and adding its offset: a node at
	/// x 10 in a container at x 5 scaled 2 lands at 25. Half the screen size is added because node
	/// coordinates centre on the screen.
	/// </summary>
	static void TapAt(GameRun run, FNode node)
	{
		float x = 0, y = 0;
		for (FNode n = node; n != null; n = n.container)
		{
			x = x * n.scaleX + n.x;
			y = y * n.scaleY + n.y;
		}
		run.host.Tap(x + Futile.screen.width / 2f, y + Futile.screen.height / 2f);
	}

	[Fact]
	public void MoreGamesAndTipsOpenTheirUrlsAndEmailShowsTheAddress()
	{
		using (GameRun run = Start())
		{
			run.Tap("MENU");
			run.host.Wait(0.5);
			Assert.True(run.Shows("1.0"));
			run.Tap("MORE GAMES");
			run.host.Wait(0.6);
			Assert.Equal(new[] { AppSettings.GetMoreGamesUrl() }, Application.openedUrls);
			Choose(run, "TIPS & HELP");
			Assert.Equal(new[] { AppSettings.GetMoreGamesUrl(), AppSettings.GetWebsiteUrl() }, Application.openedUrls);
			// Choosing EMAIL ME! only shows the address: the count of opened URLs stays at two.
			Choose(run, "EMAIL ME!");
			Assert.True(run.Shows("EMAIL ME"));
			Assert.Contains(run.Texts(), text => text.Contains(AppSettings.GetContactEmail()));
			Assert.Equal(2, Application.openedUrls.Count);
		}
	}

	[Fact]
	public void AGiftPickAddsItsChipsAndTheNextTryWithinFourHoursIsRefused()
	{
		string data;
		using (GameRun run = Start())
		{
			data = run.data;
			long before = run.game.playerData.getPennies();
			Choose(run, "FREE GIFT GAME!");
			// Prize label 7 sits at the same index as the tapped button, so its text is the number
			// of chips this pick should add.
			TapAt(run, run.game.giftGame.giftButtons[7]);
			FLabel prize = run.game.giftGame.prizeLabels[7];
			long chips = long.Parse(prize.text);
			Assert.True(run.WaitFor(() => run.game.playerData.getPennies() != before, 9));
			Assert.Equal(before + chips, run.game.playerData.getPennies());
			Assert.True(prize.isVisible && prize.alpha > 0);
			Assert.True(run.WaitFor(() => run.Shows("CLOSE")));
			run.CloseDialogs();
			Choose(run, "FREE GIFT GAME!");
			Assert.True(run.Shows("NO GIFT GAME"));
			Assert.Equal(before + chips, run.game.playerData.getPennies());
		}
		// A new run on the same data folder still refuses the gift, so the refusal is kept on
		// disk.
		using (GameRun run = new GameRun(data: data))
		{
			Assert.False(run.Shows("FREE GIFT!"));
			Choose(run, "FREE GIFT GAME!");
			Assert.True(run.Shows("NO GIFT GAME"));
		}
	}

	[Fact]
	public void OptionsSetInThePanelAreSavedOnCloseAndComeBackAtTheNextStart()
	{
		Dictionary<string, int> expected = new Dictionary<string, int>
		{
			{ "GAME SPEED", 2 }, { "MAIN VOLUME", 0 }, { "EFFECTS VOLUME", 0 }, { "AMBIENT VOLUME", 3 },
			{ "BALL BOUNCE VOLUME", 3 }, { "AUTO PLAY", 0 }, { "AUTOMATIC QUIK PICK", 1 },
		};
		string data;
		using (GameRun run = Start())
		{
			data = run.data;
			Assert.False(run.Shows("MAIN VOLUME IS OFF"));
			Choose(run, "GAME OPTIONS");
			foreach (string caption in new[] { "NORMAL", "OFF", "LOUDEST", "LOUDEST" })
				run.Tap(caption);
			string file = Path.Combine(data, "gameoptions.txt");
			// Nothing is written while the panel is open; CLOSE saves the file.
			Assert.False(File.Exists(file));
			run.Tap("CLOSE");
			Assert.True(File.Exists(file));
			Dictionary<string, object> saved = (Dictionary<string, object>)MiniJSON.Json.Deserialize(File.ReadAllText(file));
			Assert.Equal(expected, saved.ToDictionary(pair => pair.Key, pair => Convert.ToInt32(pair.Value)));
		}
		using (GameRun run = new GameRun(data: data))
		{
			Assert.Equal(expected, run.game.options.optionButtons.ToDictionary(pair => pair.Key, pair => pair.Value.selected));
			Assert.True(run.Shows("MAIN VOLUME IS OFF"));
		}
	}

	[Fact]
	public void DebugMenuShowsTheDeviceReportUntilClosed()
	{
		using (GameRun run = Start())
		{
			Choose(run, "DEBUG MENU");
			Func<bool> report = () => run.Texts().Any(text => text.StartsWith("DEBUG MENU") && text.Contains("UNIQUE DEVICE ID = " + SystemInfo.deviceUniqueIdentifier));
			Assert.True(report());
			float y = run.game.debugMenu.y;
			run.game.debugMenu.isScrollEnabled = true;
			// With scrolling enabled, a touch that begins and then moves 100 points must leave the
			// menu where it was.
			run.game.debugMenu.HandleMultiTouch(new[] { new FTouch { phase = TouchPhase.Began } });
			run.game.debugMenu.HandleMultiTouch(new[] { new FTouch { phase = TouchPhase.Moved, position = new Vector2(0, 100) } });
			Assert.Equal(y, run.game.debugMenu.y);
			run.game.debugMenu.isScrollEnabled = false;
			run.Tap("CLOSE");
			Assert.False(report());
		}
	}
}
