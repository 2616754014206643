/*
 * Shows a pay table for three groups, A, B and C, each with a 3-hit row paying 10 and a 2-hit row
 * paying 1 per bet unit, and computes the payout. pay highlights the rows that paid. When the bet
 * differs from the last one, pay also rewrites the amounts shown.
 */
using System;
using UnityEngine;

public class PayTable : FContainer
{
	static readonly string[] groups = { "A", "B", "C" };
	static readonly Color captionColor = new Color(1f, 1f, 1f);
	static readonly Color amountColor = new Color(1f, 1f, 0f);
	static readonly Color paidColor = new Color(1f, 0.4f, 0f);
	FLabel[] captions = new FLabel[6];
	FLabel[] amounts = new FLabel[6];
	long lastBet = 1;
	float fieldWidth, rowHeight;

	public void createView(float w, float h)
	{
		fieldWidth = w;
		rowHeight = h / 8;
		if (!Futile.atlasManager.DoesContainElementWithName("PAY_TABLE_BG"))
		{
			CItem item = new CItem();
			Futile.atlasManager.LoadAtlasFromTexture("PAY_TABLE_BG", item.Normal_BlockTexture(0, 0, 0, 160));
		}
		FSprite background = new FSprite("PAY_TABLE_BG");
		background.SetAnchor(new Vector2(0f, 0f));
		background.width = w;
		background.height = h;
		AddChild(background);

		FLabel title = addLabel("HelveticaStroke", 0.5f, w / 2, h - rowHeight * 0.75f, captionColor);
		setText(title, "PAY TABLE", w * 0.9f);
		for (int g = 0; g < 3; g++)
		{
			for (int r = 0; r < 2; r++)
			{
				// Row index g*2 is the 3-hit line of group g and g*2+1 is its 2-hit line;
				// highlight and refreshAmounts both rely on this order.
				int row = g * 2 + r;
				// Rows are spaced in units of h/8 from the top, with groups 2.1 units apart; group
				// C's 2-hit row sits 1.75 + 4.2 + 1 = 6.95 units down.
				float y = h - rowHeight * (1.75f + g * 2.1f + r);
				captions[row] = addLabel("Helvetica", 0f, w * 0.05f, y, captionColor);
				setText(captions[row], groups[g] + " " + (3 - r) + " HITS", w * 0.44f);
				amounts[row] = addLabel("HelveticaStroke", 1f, w * 0.95f, y, amountColor);
			}
		}
		refreshAmounts();
	}

	FLabel addLabel(string font, float anchorX, float x, float y, Color color)
	{
		FLabel label = new FLabel(font, string.Empty);
		label.SetAnchor(anchorX, 0.5f);
		label.x = x;
		label.y = y;
		label.color = color;
		AddChild(label);
		return label;
	}

	void setText(FLabel label, string text, float maxWidth)
	{
		label.text = text;
		label.scale = 1f;
		label.scale = Math.Min(rowHeight * 0.6f / label.textRect.height, maxWidth / Math.Max(1f, label.textRect.width));
	}

	public long minimumSpots()
	{
		return 2;
	}

	public long pay(int a, int b, int c, long bet)
	{
		int[] hits = { a, b, c };
		long pay = 0;
		for (int g = 0; g < 3; g++)
		{
			// Any hit count other than 2 or 3 pays 0. With hits 3, 2 and 0 and a bet of 5, the
			// result is (10 + 1 + 0) × 5 = 55, and rows 0 and 3 light up.
			long groupPay = hits[g] == 3 ? 10 : hits[g] == 2 ? 1 : 0;
			pay += groupPay;
			highlight(g * 2, hits[g] == 3);
			highlight(g * 2 + 1, hits[g] == 2);
		}
		if (bet != lastBet)
		{
			lastBet = bet;
			refreshAmounts();
		}
		return pay * bet;
	}

	void highlight(int row, bool on)
	{
		// Before createView the labels are null, so pay can be called without a view.
		if (captions[row] == null)
		{
			return;
		}
		captions[row].color = on ? paidColor : captionColor;
		amounts[row].color = on ? paidColor : amountColor;
	}

	public void refreshAmounts()
	{
		for (int row = 0; row < 6; row++)
		{
			if (amounts[row] != null)
			{
				// lastBet starts at 1, so before the first pay the amounts read 10 and 1.
				setText(amounts[row], "PAYS " + lastBet * (row % 2 == 0 ? 10 : 1), fieldWidth * 0.44f);
			}
		}
	}

	public void clearHighlights()
	{
		for (int row = 0; row < 6; row++)
		{
			highlight(row, false);
		}
	}
}
