using System;
using System.Collections.Generic;
using UnityEngine;

public class O1615 : FContainer
{
	const int Columns = 2;
	const int Rows = 10;
	KenoGame game;
	List<FLabel> places = new List<FLabel>();
	int shown;
	double lastBallTime;
	bool settled = true;

	public O1615(KenoGame game)
	{
		this.game = game;
	}

	public void O1631(float side, float height)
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
				label.scale = Math.Min(cellHeight * 0.6f / label.textRect.height, cellWidth * 0.9f / label.textRect.width);
				label.text = string.Empty;
				label.x = cellWidth * (column + 0.5f);
				label.y = height - cellHeight * (row + 0.5f);
				AddChild(label);
				places.Add(label);
			}
		}
	}

	public void O1624()
	{
		foreach (FLabel label in places)
		{
			label.text = string.Empty;
		}
		shown = 0;
	}

	public void O1626(int number, bool hit)
	{
		lastBallTime = Utils.getTimestamp();
		settled = false;
		if (shown >= places.Count)
		{
			return;
		}
		FLabel label = places[shown++];
		label.text = "#" + number;
		label.color = hit ? new Color(1f, 1f, 0f) : new Color(1f, 1f, 1f);
	}

	public void O1629()
	{
		if (!settled && Utils.getTimestamp() - lastBallTime > 2.0 * game.earlyMouseDownY)
		{
			settled = true;
		}
	}

	public bool O1630()
	{
		return settled;
	}
}
