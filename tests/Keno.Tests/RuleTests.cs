/*
 * Tests rules and helpers directly, without starting the game: the pay table, the ball machine's
 * bias, the shuffle's fairness, how fetched tuning values merge and persist, texture drawing and
 * the framed box.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Each group pays 10 for 3 hits and 1 for 2, summed and times the bet: (3, 2, 1) at bet 4 is
	/// (10 + 1 + 0) × 4 = 44.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 0, 7, 0)]
	[InlineData(1, 1, 1, 7, 0)]
	[InlineData(2, 0, 1, 7, 7)]
	[InlineData(0, 3, 0, 5, 50)]
	[InlineData(2, 2, 2, 1, 3)]
	[InlineData(3, 2, 1, 4, 44)]
	[InlineData(3, 3, 3, 70, 2100)]
	public void PayTablePaysPerGroupByHits(int a, int b, int c, long bet, long pay)
	{
		Assert.Equal(pay, new PayTable().pay(a, b, c, bet));
	}

	[Fact]
	public void BallMachineDrawsTwentyDistinctBallsBiasedByTheOdds()
	{
		// Nine spots are marked; odds 1 must put all nine among the 20 balls and odds -1 none,
		// while odds 0 only needs distinct balls in range.
		bool[] spots = new bool[80];
		foreach (int spot in new[] { 0, 7, 19, 20, 41, 55, 63, 70, 79 })
			spots[spot] = true;
		BallMachine machine = new BallMachine();
		machine.init();
		foreach (double odds in new[] { 0.0, 1.0, -1.0 })
		{
			for (int round = 0; round < 5; round++)
			{
				machine.reset();
				machine.shuffle(odds, spots);
				machine.rewind();
				int[] balls = Enumerable.Range(0, 20).Select(i => machine.nextBall()).ToArray();
				Assert.Equal(20, balls.Distinct().Count());
				Assert.All(balls, ball => Assert.InRange(ball, 0, 79));
				int hits = balls.Count(ball => spots[ball]);
				if (odds != 0)
					Assert.Equal(odds > 0 ? 9 : 0, hits);
			}
		}
	}

	[Fact]
	public void ShuffleGivesEveryOrderAlike()
	{
		Utils.init();
		int[] counts = new int[6];
		for (int round = 0; round < 6000; round++)
		{
			var list = new System.Collections.Generic.List<int> { 0, 1, 2 };
			Utils.randomSort(list);
			// Each of the six orders of three gets its own slot: first element × 2, plus 1 if the
			// second is larger than the third, so [2, 0, 1] counts in 4. 6000 rounds expect 1000
			// per slot.
			counts[list[0] * 2 + (list[1] > list[2] ? 1 : 0)]++;
		}
		Assert.All(counts, count => Assert.InRange(count, 850, 1150));
	}

	[Fact]
	public void FetchedValuesOverrideTheirKeysAndKeepTheOtherDefaults()
	{
		GameTuningValues store = new GameTuningValues();
		store.setAllDefaultValues();
		store.persistPath = Path.Combine(GameRun.NewFolder(), "networkconfig.txt");
		// The merge overrides two keys and adds NEW_KEY; after a save and a load over fresh
		// defaults, TON and ADJ_SV keep their defaults.
		store.values = Utils.merge_dict(store.values, Utils.parse_json("{\"VIAL_CHIPS_1\": 300, \"ADJ_HV\": 0.5, \"NEW_KEY\": 2}"));
		store.save();
		GameTuningValues loaded = new GameTuningValues();
		loaded.setAllDefaultValues();
		loaded.load(store.persistPath);
		Assert.Equal(300, loaded.getVialChips());
		Assert.Equal(0.5, loaded.getAdjHV());
		Assert.Equal(2, loaded.getLong("NEW_KEY"));
		Assert.Equal(200000, loaded.getTonChips());
		Assert.Equal(-0.005, loaded.getAdjSV(), 6);
	}

	/// <summary>
	/// Unity textures count rows from the bottom, so y is flipped to count from the top.
	/// </summary>
	static Color32 Pixel(StarlingTexture texture, int x, int y)
	{
		Texture2D t = texture.GetTexture();
		return t.GetPixel32(x, t.height - 1 - y);
	}

	static StarlingTexture Filled(int w, int h, byte r, byte g, byte b, byte a)
	{
		StarlingTexture texture = new StarlingTexture(w, h);
		texture.SetPixelsMatt(r, g, b, a);
		return texture;
	}

	[Fact]
	public void RoundedCornersAreTransparentAndTheCentreOpaque()
	{
		// On a 20 × 16 opaque red fill, radius 6 clears the four corner pixels while the centre
		// and mid-edges stay opaque.
		StarlingTexture texture = Filled(20, 16, 255, 0, 0, 255);
		texture.AppendCornerRounded(6);
		foreach (int[] corner in new[] { new[] { 0, 0 }, new[] { 19, 0 }, new[] { 0, 15 }, new[] { 19, 15 } })
			Assert.Equal(0, Pixel(texture, corner[0], corner[1]).a);
		Assert.Equal(new Color32(255, 0, 0, 255), Pixel(texture, 10, 8));
		Assert.Equal(255, Pixel(texture, 0, 8).a);
		Assert.Equal(255, Pixel(texture, 10, 0).a);
	}

	[Fact]
	public void AppendedTexturesBlendOrCopyAndAreClipped()
	{
		Color32 blue = new Color32(0, 0, 255, 255);
		StarlingTexture half = Filled(2, 2, 255, 0, 0, 128);
		StarlingTexture texture = Filled(4, 4, 0, 0, 255, 255);
		// Inline appending blends: half-transparent red over blue gives 128 red and 127 blue,
		// fully opaque, only inside the 2 × 2 at (1, 1).
		texture.AppendTextureInline(half, 1, 1);
		Assert.Equal(new Color32(128, 0, 127, 255), Pixel(texture, 2, 2));
		Assert.Equal(blue, Pixel(texture, 0, 0));
		Assert.Equal(blue, Pixel(texture, 3, 3));
		texture = Filled(4, 4, 0, 0, 255, 255);
		// AppendTexture copies pixels, alpha included, and clips: at (-1, 3) only (0, 3) is
		// covered, and a texture outside or with zero width changes nothing.
		texture.AppendTexture(half, -1, 3);
		texture.AppendTexture(half, 10, 10);
		texture.AppendTexture(new StarlingTexture(0, 5), 0, 0);
		for (int y = 0; y < 4; y++)
			for (int x = 0; x < 4; x++)
				Assert.Equal(x == 0 && y == 3 ? new Color32(255, 0, 0, 128) : blue, Pixel(texture, x, y));
		Assert.Equal(0, new StarlingTexture(-3, 4).GetTexture().width);
		Assert.Equal(0, new StarlingTexture(3, 0).GetTexture().height);
	}

	[Fact]
	public void FramedBoxBordersAreEvenOnEverySide()
	{
		// Each pixel must match the one at the opposite corner, so the border is even all round;
		// at row 15 it ends between columns 11 and 12.
		Texture2D box = new CItem().framedBox(40, 30, 0, 0, 229);
		for (int y = 0; y < 30; y++)
			for (int x = 0; x < 40; x++)
				Assert.Equal(box.GetPixel32(x, y), box.GetPixel32(39 - x, 29 - y));
		Assert.Equal(new Color32(0, 0, 0, 255), box.GetPixel32(11, 15));
		Assert.Equal(new Color32(0, 0, 229, 255), box.GetPixel32(12, 15));
	}
}
