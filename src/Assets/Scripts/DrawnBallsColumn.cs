/*
 * Shows up to 20 drawn numbers in a 2-by-10 grid and reports when the draw has gone quiet.
 * showBall writes the next free cell and restarts the timer. process, called repeatedly, sets the
 * settled flag once 2 × game.gameSpeed has passed on Utils.getTimestamp since the last ball. clear
 * empties the cells but leaves that flag alone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DrawnBallsColumn : FContainer
{
	const int Columns = 2;
	const int Rows = 10;
	KenoGame game;
	List<FLabel> places = new List<FLabel>();
	int shown;
	double lastBallTime;
	bool settled = true;

	public DrawnBallsColumn(KenoGame game)
	{
		this.game = game;
	}

	public void createView(float side, float height)
	{
		FSprite background = new FSprite("green");
		background.color = new Color(0.1f, 0.1f, 0.2f);
		background.SetAnchor(new Vector2(0f, 0f));
		background.width = side;
		background.height = height;
		AddChild(background);

		float cellWidth = side / Columns;
		float cellHeight = height / Rows;
		for (int column = 0; column < Columns; column++)
		{
			for (int row = 0; row < Rows; row++)
			{
				FLabel label = new FLabel("HelveticaStroke", "#80");
				// Each label is sized against the sample text #80 and then emptied, so every
				// number fits its cell at one scale: the smaller of 60% of cell height and 90% of
				// cell width.
				label.scale = Math.Min(cellHeight * 0.6f / label.textRect.height, cellWidth * 0.9f / label.textRect.width);
				label.text = string.Empty;
				label.x = cellWidth * (column + 0.5f);
				label.y = height - cellHeight * (row + 0.5f);
				AddChild(label);
				// Cells are added column by column, so balls 1 to 10 fill the left column top to
				// bottom and balls 11 to 20 fill the right.
				places.Add(label);
			}
		}
	}

	public void clear()
	{
		foreach (FLabel label in places)
		{
			label.text = string.Empty;
		}
		shown = 0;
	}

	public void showBall(int number, bool hit)
	{
		lastBallTime = Utils.getTimestamp();
		settled = false;
		// A 21st ball still restarts the timer but is not shown.
		if (shown >= places.Count)
		{
			return;
		}
		FLabel label = places[shown++];
		label.text = "#" + number;
		label.color = hit ? new Color(1f, 1f, 0f) : new Color(1f, 1f, 1f);
	}

	public void process()
	{
		if (!settled && Utils.getTimestamp() - lastBallTime > 2.0 * game.gameSpeed)
		{
			settled = true;
		}
	}

	public bool isSettled()
	{
		return settled;
	}
}
