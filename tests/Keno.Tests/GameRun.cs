using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as stubs/Player does: KenoMain through the host, on a fresh data folder and,
// when asked, with the server stand-in on a free loopback port.
public sealed class GameRun : IDisposable
{
	public readonly string data;
	public readonly string serverData;
	public readonly EngineHost host = new EngineHost();
	private readonly KenoMain main = new KenoMain();
	private readonly GameServer server;

	public GameRun(bool serve = false, string data = null, string serverData = null)
	{
		this.data = data ?? NewFolder();
		// Set before host.Start runs KenoMain's Start.
		Environment.SetEnvironmentVariable("KENO_DATA", this.data);
		string url = "http://127.0.0.1:9";
		if (serve || serverData != null)
		{
			this.serverData = serverData ?? ServerFolder();
			server = new GameServer(this.serverData);
			url = server.Start();
		}
		Environment.SetEnvironmentVariable("KENO_SERVER", url);
		// These stubs keep static state from the previous run, so each run clears it; the assembly
		// attribute keeps the tests from running side by side.
		Application.openedUrls.Clear();
		EtceteraAndroid.shown.Clear();
		StoreBilling.answerPaid = false;
		host.Start(main);
		host.Wait(0.2);
		if (server != null)
			Assert.True(WaitFor(() => Field(game.installView, "verifyRequest") == null && typeof(JsonStore).GetField("loader", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game.networkConfig) == null), "the server did not answer");
	}

	public static string NewFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "keno-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		return folder;
	}

	// A copy of the server's sample data, so that what a test does is not remembered by the next.
	public static string ServerFolder()
	{
		string folder = NewFolder();
		foreach (string file in new[] { "config.txt", "popup.txt", "codes.txt" })
			File.Copy(Path.Combine(AppContext.BaseDirectory, "data", file), Path.Combine(folder, file));
		return folder;
	}

	public KenoGame game
	{
		get { return (KenoGame)Field(Field(main, "app"), "game"); }
	}

	public static object Field(object target, string name)
	{
		return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
	}

	public bool Shows(string text)
	{
		return host.Find(text) != null;
	}

	public List<string> Texts()
	{
		// This undoes Show's format. The text is cut at the last " @ ", so a text that itself
		// holds " @ " survives, and \n turns back into a line break.
		return host.Show().Select(line => line.Substring(0, line.LastIndexOf(" @ ")).Replace("\\n", "\n")).ToList();
	}

	public void Tap(string text)
	{
		Assert.True(host.TapText(text), "no label " + text + " in:\n" + string.Join("\n", host.Show()));
		host.Wait(0.1);
	}

	// Closes the dialogs that are open, the topmost first.
	public void CloseDialogs()
	{
		while (game.darkenModel.childNodes.Count > 1 && host.TapText("CLOSE"))
			host.Wait(0.1);
		Assert.True(WaitFor(game.darkenModel.isIdle), "a dialog is still open");
	}

	// The centre of spot n (1..80) of the card, in screen points.
	public void TapSpot(int n)
	{
		PlayingField field = game.playingField;
		int row = (n - 1) / 10;
		int column = (n - 1) % 10;
		// Row 0 is drawn at the top, because y grows upward. Rows 0 to 3 sit above a gap. Spot 1
		// has y = field.y + 7.5 tiles + gap; spot 80 has y = field.y + 0.5 tile.
		float y = field.y + (7 - row) * field.tileSize + field.tileSize / 2 + (row < 4 ? field.gapHeight : 0);
		host.Tap(field.x + column * field.tileSize + field.tileSize / 2, y);
		host.Wait(0.1);
	}

	public bool WaitFor(Func<bool> done, double seconds = 10)
	{
		// The timeout is wall-clock time. Each check runs 50 ms of frames first.
		DateTime end = DateTime.UtcNow.AddSeconds(seconds);
		while (!done())
		{
			if (DateTime.UtcNow > end)
				return false;
			host.Wait(0.05);
		}
		return true;
	}

	// Options as a player sets them: GAME SPEED FASTEST keeps rounds short.
	public void SetOption(string name, int state)
	{
		game.options.optionButtons[name].setSelected(state);
	}

	// START, then waits until the round's 20 balls are drawn and the round is over.
	public void PlayRound()
	{
		Tap("START");
		Assert.True(WaitFor(() => game.round.state == 1100 || game.round.state == 1200), "the round did not start");
		Assert.True(WaitFor(() => game.round.ballsDrawn == 20 && game.round.state < 1000), "the round did not end");
	}

	public void Dispose()
	{
		// Quit sends OnApplicationQuit to the game before the server stops.
		host.Quit();
		if (server != null)
			server.Stop();
	}
}
