using System;
using UnityEngine;

public class O2591 : O486
{
	static readonly string[] groups = { "A", "B", "C" };
	static readonly Color captionColor = new Color(1f, 1f, 1f);
	static readonly Color amountColor = new Color(1f, 1f, 0f);
	static readonly Color paidColor = new Color(1f, 0.4f, 0f);
	O559[] captions = new O559[6];
	O559[] amounts = new O559[6];
	long lastBet = 1;
	float fieldWidth, rowHeight;

	public void O2607(float w, float h)
	{
		fieldWidth = w;
		rowHeight = h / 8;
		if (!Futile.atlasManager.O58("PAY_TABLE_BG"))
		{
			CItem item = new CItem();
			Futile.atlasManager.O60("PAY_TABLE_BG", item.Normal_BlockTexture(0, 0, 0, 160));
		}
		O730 background = new O730("PAY_TABLE_BG");
		background.O763(new Vector2(0f, 0f));
		background.O746 = w;
		background.O747 = h;
		AddChild(background);

		O559 title = addLabel("HelveticaStroke", 0.5f, w / 2, h - rowHeight * 0.75f, captionColor);
		setText(title, "PAY TABLE", w * 0.9f);
		for (int g = 0; g < 3; g++)
		{
			for (int r = 0; r < 2; r++)
			{
				int row = g * 2 + r;
				float y = h - rowHeight * (1.75f + g * 2.1f + r);
				captions[row] = addLabel("Helvetica", 0f, w * 0.05f, y, captionColor);
				setText(captions[row], groups[g] + " " + (3 - r) + " HITS", w * 0.44f);
				amounts[row] = addLabel("HelveticaStroke", 1f, w * 0.95f, y, amountColor);
			}
		}
		O2605();
	}

	O559 addLabel(string font, float anchorX, float x, float y, Color color)
	{
		O559 label = new O559(font, string.Empty);
		label.O597(anchorX, 0.5f);
		label.x = x;
		label.y = y;
		label.O580 = color;
		AddChild(label);
		return label;
	}

	void setText(O559 label, string text, float maxWidth)
	{
		label.O577 = text;
		label.scale = 1f;
		label.scale = Math.Min(rowHeight * 0.6f / label.O581.height, maxWidth / Math.Max(1f, label.O581.width));
	}

	public long O2599()
	{
		return 2;
	}

	public long O2600(int a, int b, int c, long bet)
	{
		int[] hits = { a, b, c };
		long pay = 0;
		for (int g = 0; g < 3; g++)
		{
			long groupPay = hits[g] == 3 ? 10 : hits[g] == 2 ? 1 : 0;
			pay += groupPay;
			highlight(g * 2, hits[g] == 3);
			highlight(g * 2 + 1, hits[g] == 2);
		}
		if (bet != lastBet)
		{
			lastBet = bet;
			O2605();
		}
		return pay * bet;
	}

	void highlight(int row, bool on)
	{
		if (captions[row] == null)
		{
			return;
		}
		captions[row].O580 = on ? paidColor : captionColor;
		amounts[row].O580 = on ? paidColor : amountColor;
	}

	public void O2605()
	{
		for (int row = 0; row < 6; row++)
		{
			if (amounts[row] != null)
			{
				setText(amounts[row], "PAYS " + lastBet * (row % 2 == 0 ? 10 : 1), fieldWidth * 0.44f);
			}
		}
	}

	public void O2606()
	{
		for (int row = 0; row < 6; row++)
		{
			highlight(row, false);
		}
	}
}
