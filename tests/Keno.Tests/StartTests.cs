/*
 * Checks a first start on an empty data folder: 1000 pennies, the main screen's labels, every spot
 * either marked or showing its number, and playerData.txt written.
 */
using System.IO;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartShowsTheGameWithAThousandPenniesAndTheFreeGift()
	{
		using (GameRun run = new GameRun())
		{
			Assert.Equal(1000, run.game.playerData.getPennies());
			foreach (string part in new[] { "MENU", "1¢", "BET ONE", "BET MAX", "START", "CREDITS $10.00", "BET 7", "PAY TABLE", "FREE GIFT!" })
				Assert.True(run.Shows(part), part);
			for (int spot = 1; spot <= 80; spot++)
				Assert.True(run.game.playingField.GetCurrentCard().isSpotSelected(spot - 1) || run.Shows(spot.ToString()), "spot " + spot);
			Assert.True(File.Exists(Path.Combine(run.data, "playerData.txt")));
		}
	}
}
