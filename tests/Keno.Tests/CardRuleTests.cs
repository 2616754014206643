/*
 * Checks how KenoCard puts marked spots into groups A, B and C and how a card saves and loads by
 * number. Each card is pointed at a folder from GameRun.NewFolder through the KENO_DATA
 * environment variable, which is set before the card is built.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class CardRuleTests
{
	static readonly int[] spots = { 5, 17, 23, 40, 41, 42, 70, 71, 79 };

	// A spot is marked as a touch marks it: into the first group with a free slot.
	static KenoCard Card(string data, params int[] marked)
	{
		Environment.SetEnvironmentVariable("KENO_DATA", data);
		KenoCard card = new KenoCard();
		foreach (int spot in marked)
		{
			card.addToSlot(spot, card.getFreeSlot());
			card.toggleSpot(spot);
		}
		return card;
	}

	static void Unmark(KenoCard card, int spot)
	{
		card.removeFromSlot(spot, card.getSlot(spot));
		card.toggleSpot(spot);
	}

	[Fact]
	public void SpotsFillGroupsAThenBThenCAndARemovalFreesItsSlot()
	{
		KenoCard card = Card(GameRun.NewFolder(), spots);
		// Nine spots fill all three groups three at a time, so no slot is free and the answer is
		// Z.
		Assert.Equal("Z", card.getFreeSlot());
		for (int spot = 0; spot < 80; spot++)
		{
			int at = Array.IndexOf(spots, spot);
			Assert.Equal(at >= 0 && at < 3, card.isInSlotA(spot));
			Assert.Equal(at >= 3 && at < 6, card.isInSlotB(spot));
			Assert.Equal(at >= 6, card.isInSlotC(spot));
		}
		// Spot 41 sits in B's middle slot. Unmarking it frees B, and spot 60 then takes that
		// place, giving 40, 60, 42.
		Unmark(card, 41);
		Assert.Equal("X", card.getSlot(41));
		Assert.False(card.isInSlotB(41));
		Assert.Equal("B", card.getFreeSlot());
		card.addToSlot(60, card.getFreeSlot());
		card.toggleSpot(60);
		Assert.Equal(new[] { 40, 60, 42 }, card.slotB);
		Assert.True(card.isInSlotB(60));
		// A toggle alone unmarks spot 5, but it still leaves spot 5 stored in slotA.
		card.toggleSpot(5);
		Assert.Equal(5, card.slotA[0]);
		Assert.False(card.isInSlotA(5));
	}

	[Fact]
	public void CardSavesAndLoadsItsSpotsAndGroups()
	{
		string data = GameRun.NewFolder();
		KenoCard card = Card(data, spots);
		Unmark(card, 17);
		card.setCardFile(3);
		card.save();
		KenoCard loaded = Card(data);
		loaded.setCardFile(3);
		loaded.load();
		Assert.Equal(card.spots, loaded.spots);
		Assert.Equal(new[] { card.slotA, card.slotB, card.slotC }, new[] { loaded.slotA, loaded.slotB, loaded.slotC });
		// Spot 17 was second in A, so that place reads -1 after the save and the load.
		Assert.Equal(new[] { 5, -1, 23 }, loaded.slotA);
		KenoCard fresh = Card(data);
		fresh.setCardFile(4);
		fresh.load();
		Assert.Equal(0, fresh.countSpots());
		Assert.Equal("A", fresh.getFreeSlot());
		// Card 4 was never saved, yet this load gives an empty card, and the test expects the file
		// to exist afterwards.
		Assert.True(File.Exists(Path.Combine(data, "kenoCard4.txt")));
	}
}
