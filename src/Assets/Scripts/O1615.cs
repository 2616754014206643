using System;
using System.Collections.Generic;
using UnityEngine;

public class O1615 : O486
{
	const int Columns = 2;
	const int Rows = 10;
	KenoGame game;
	List<O559> places = new List<O559>();
	int shown;
	double lastBallTime;
	bool settled = true;

	public O1615(KenoGame game)
	{
		this.game = game;
	}

	public void O1631(float side, float height)
	{
		O730 background = new O730("green");
		background.O745 = new Color(0.1f, 0.1f, 0.2f);
		background.O763(new Vector2(0f, 0f));
		background.O746 = side;
		background.O747 = height;
		AddChild(background);

		float cellWidth = side / Columns;
		float cellHeight = height / Rows;
		for (int column = 0; column < Columns; column++)
		{
			for (int row = 0; row < Rows; row++)
			{
				O559 label = new O559("HelveticaStroke", "#80");
				label.scale = Math.Min(cellHeight * 0.6f / label.O581.height, cellWidth * 0.9f / label.O581.width);
				label.O577 = string.Empty;
				label.x = cellWidth * (column + 0.5f);
				label.y = height - cellHeight * (row + 0.5f);
				AddChild(label);
				places.Add(label);
			}
		}
	}

	public void O1624()
	{
		foreach (O559 label in places)
		{
			label.O577 = string.Empty;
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
		O559 label = places[shown++];
		label.O577 = "#" + number;
		label.O580 = hit ? new Color(1f, 1f, 0f) : new Color(1f, 1f, 1f);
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
