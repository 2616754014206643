using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ServerTests
{
	/// <summary>
	/// Reads the first line of a server data file split into fields, such as a code and its
	/// credits.
	/// </summary>
	static string[] ServerLine(GameRun run, string file, char separator)
	{
		return File.ReadAllLines(Path.Combine(run.serverData, file))[0].Split(separator);
	}

	[Fact]
	public void ACodeAwardsItsCreditsOnceAndAnUnknownOneIsRefused()
	{
		using (GameRun run = new GameRun(true))
		{
			run.CloseDialogs();
			string[] code = ServerLine(run, "codes.txt", ' ');
			// A code whose credits are not a number, to check the error answer.
			File.AppendAllText(Path.Combine(run.serverData, "codes.txt"), "\nNOTANUMBER n/a\n");
			foreach ((string typed, string title, long award) in new[] { (code[0], "AWARD " + code[1] + " CREDITS", long.Parse(code[1])), (code[0], "CODE HAS BEEN USED", 0), ("NOSUCHCODE", "BAD CODE", 0L), ("NOTANUMBER", "ERROR", 0L) })
			{
				long before = run.game.playerData.getPennies();
				run.Tap("MENU");
				run.host.Wait(0.5);
				// Holding EMAIL ME! for 3.5 seconds opens the code entry with the keyboard up.
				Assert.True(run.host.HoldText("EMAIL ME!", 3.5));
				Assert.True(run.Shows("REDEEM CODE") && TouchScreenKeyboard.current.active);
				run.host.Type(typed);
				Assert.True(run.WaitFor(() => run.Shows(title)), title);
				// Credits change only by the award: the repeated code, the unknown one and the bad
				// line add nothing.
				Assert.Equal(before + award, run.game.playerData.getPennies());
				run.CloseDialogs();
			}
		}
	}

	[Fact]
	public void TheFirstStartGrantsWelcomeChipsAndTheNextDoesNot()
	{
		string data, serverData;
		using (GameRun run = new GameRun(true))
		{
			data = run.data;
			serverData = run.serverData;
			Assert.True(run.Shows("WELCOME"));
			Assert.Equal(1000 + 15000, run.game.playerData.getPennies());
		}
		// Restarting on both old folders must neither greet again nor add the chips twice.
		using (GameRun run = new GameRun(true, data, serverData))
		{
			Assert.False(run.Shows("WELCOME"));
			Assert.Equal(1000 + 15000, run.game.playerData.getPennies());
		}
	}

	[Fact]
	public void TheServerConfigIsMergedAndSaved()
	{
		using (GameRun run = new GameRun(true))
		{
			Dictionary<string, object> config = (Dictionary<string, object>)MiniJSON.Json.Deserialize(File.ReadAllText(Path.Combine(run.serverData, "config.txt")));
			Assert.NotEqual(250L, config["VIAL_CHIPS_1"]);
			// Waits until the vial value leaves 250, the sign that the fetched config has been
			// applied.
			Assert.True(run.WaitFor(() => run.game.networkConfig.getVialChips() != 250));
			Dictionary<string, object> saved = (Dictionary<string, object>)MiniJSON.Json.Deserialize(File.ReadAllText(Path.Combine(run.data, "networkconfig.txt")));
			foreach (KeyValuePair<string, object> pair in config)
			{
				// Compared as doubles, so integer and float forms of a value count as equal.
				Assert.Equal(Convert.ToDouble(pair.Value), Convert.ToDouble(run.game.networkConfig.values[pair.Key]));
				Assert.Equal(Convert.ToDouble(pair.Value), Convert.ToDouble(saved[pair.Key]));
			}
			run.CloseDialogs();
			run.Tap("MENU");
			run.host.Wait(0.5);
			run.Tap("GET MORE CREDITS");
			Assert.True(run.Shows("VIAL " + config["VIAL_CHIPS_1"] + " CHIPS"));
		}
	}

	[Fact]
	public void TheAdvertShowsWhenARoundStartsAndOkayOpensItsLink()
	{
		using (GameRun run = new GameRun(true))
		{
			string[] advert = ServerLine(run, "popup.txt", '|');
			AdvertLoader loader = (AdvertLoader)GameRun.Field(run.game.advert, "advertLoader");
			Assert.True(run.WaitFor(loader.isReady));
			run.CloseDialogs();
			run.SetOption("GAME SPEED", 4);
			Assert.False(run.Shows("OKAY!"));
			run.Tap("START");
			Assert.True(run.WaitFor(() => run.Shows("OKAY!")));
			// Only the text before the first literal \n has to start a shown label.
			Assert.Contains(run.Texts(), text => text.StartsWith(advert[0].Split("\\n")[0]));
			run.Tap("OKAY!");
			Assert.Equal(new[] { advert[1] }, Application.openedUrls);
			string log = Path.Combine(run.serverData, "log.txt");
			// OKAY! opens the advert's link, and the server log records the advert with res=1.
			Assert.True(run.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("ADPOP&txt=")));
			Assert.Contains(File.ReadAllLines(log), line => line.Contains("ADPOP&txt=") && line.EndsWith("&res=1"));
		}
	}
}
