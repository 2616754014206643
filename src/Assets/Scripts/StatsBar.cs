/*
 * A bar showing credits, bet and win in three equal cells. process, called repeatedly, redraws
 * credits whenever the stored pennies change and counts the win label up toward the target set by
 * setWin. game must be set before process or refreshCredits.
 */
using System;
using System.Globalization;
using UnityEngine;

public class StatsBar : FContainer
{
	public KenoGame game;
	FLabel creditsLabel, betLabel, winLabel;
	float cellWidth, barHeight;
	/// <summary>
	/// shownCredits starts at -1, so the first process call always redraws credits.
	/// </summary>
	long targetWin, shownWin, winStep = 1, shownCredits = -1;

	public void createView(float w, float h)
	{
		cellWidth = w / 3;
		barHeight = h;
		FSprite background = new FSprite("green");
		background.color = new Color(0f, 0f, 0f);
		background.SetAnchor(new Vector2(0f, 0f));
		background.width = w;
		background.height = h;
		AddChild(background);
		creditsLabel = addLabel(0);
		betLabel = addLabel(1);
		winLabel = addLabel(2);
		setText(creditsLabel, "CREDITS " + dollars(0));
		setText(betLabel, "BET 0");
		setText(winLabel, "WIN 0");
	}

	FLabel addLabel(int cell)
	{
		FLabel label = new FLabel("HelveticaStroke", string.Empty);
		label.color = new Color(1f, 1f, 0f);
		label.x = cellWidth * (cell + 0.5f);
		label.y = barHeight / 2;
		AddChild(label);
		return label;
	}

	void setText(FLabel label, string text)
	{
		label.text = text;
		label.scale = 1f;
		label.scale = Math.Min(barHeight * 0.6f / label.textRect.height, cellWidth * 0.95f / Math.Max(1f, label.textRect.width));
	}

	static string dollars(long pennies)
	{
		// 123456 pennies print as $1,234.56; the invariant culture keeps the separators
		// independent of the device locale.
		return "$" + (pennies / 100m).ToString("#,0.00", CultureInfo.InvariantCulture);
	}

	public void refreshCredits()
	{
		showCredits();
		showBet(game.playingField.GetCardBet());
	}

	void showCredits()
	{
		shownCredits = game.playerData.getPennies();
		setText(creditsLabel, "CREDITS " + dollars(shownCredits));
	}

	public void showBet(int bet)
	{
		setText(betLabel, "BET " + bet);
	}

	public void setWin(long win)
	{
		targetWin = win;
		// A lower target is shown at once. A higher one is reached in steps of one 60th of the
		// gap, at least 1: from 0 to 1000 the step is 16, and the 63rd process call moves from 992
		// to 1000.
		if (win < shownWin)
		{
			shownWin = win;
			showWin();
		}
		winStep = Math.Max(1, (targetWin - shownWin) / 60);
	}

	public void process()
	{
		if (game.playerData.getPennies() != shownCredits)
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

	public bool isWinShown()
	{
		return shownWin == targetWin;
	}
}
