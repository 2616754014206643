using System;
using System.Globalization;
using UnityEngine;

public class O2812 : O486
{
	public KenoGame O2813;
	O559 creditsLabel, betLabel, winLabel;
	float cellWidth, barHeight;
	long targetWin, shownWin, winStep = 1, shownCredits = -1;

	public void O2844(float w, float h)
	{
		cellWidth = w / 3;
		barHeight = h;
		O730 background = new O730("green");
		background.O745 = new Color(0f, 0f, 0f);
		background.O763(new Vector2(0f, 0f));
		background.O746 = w;
		background.O747 = h;
		AddChild(background);
		creditsLabel = addLabel(0);
		betLabel = addLabel(1);
		winLabel = addLabel(2);
		setText(creditsLabel, "CREDITS " + dollars(0));
		setText(betLabel, "BET 0");
		setText(winLabel, "WIN 0");
	}

	O559 addLabel(int cell)
	{
		O559 label = new O559("HelveticaStroke", string.Empty);
		label.O580 = new Color(1f, 1f, 0f);
		label.x = cellWidth * (cell + 0.5f);
		label.y = barHeight / 2;
		AddChild(label);
		return label;
	}

	void setText(O559 label, string text)
	{
		label.O577 = text;
		label.scale = 1f;
		label.scale = Math.Min(barHeight * 0.6f / label.O581.height, cellWidth * 0.95f / Math.Max(1f, label.O581.width));
	}

	static string dollars(long pennies)
	{
		return "$" + (pennies / 100m).ToString("#,0.00", CultureInfo.InvariantCulture);
	}

	public void O2834()
	{
		showCredits();
		O2838(O2813.hud.GetCardBet());
	}

	void showCredits()
	{
		shownCredits = O2813.playerData.O2613();
		setText(creditsLabel, "CREDITS " + dollars(shownCredits));
	}

	public void O2838(int bet)
	{
		setText(betLabel, "BET " + bet);
	}

	public void O2840(long win)
	{
		targetWin = win;
		if (win < shownWin)
		{
			shownWin = win;
			showWin();
		}
		winStep = Math.Max(1, (targetWin - shownWin) / 60);
	}

	public void O2837()
	{
		if (O2813.playerData.O2613() != shownCredits)
		{
			showCredits();
		}
		if (shownWin >= targetWin)
		{
			return;
		}
		shownWin = Math.Min(targetWin, shownWin + winStep);
		showWin();
	}

	void showWin()
	{
		setText(winLabel, "WIN " + shownWin.ToString("#,0", CultureInfo.InvariantCulture));
	}

	public bool O2832()
	{
		return shownWin == targetWin;
	}
}
