using System;
using System.Collections.Generic;

public class O1634
{
	const int BallCount = 80;
	const int DrawCount = 20;
	int[] balls;
	int next;
	O2889 random = new O2889();

	public void O1657()
	{
		balls = new int[BallCount];
		O1648();
	}

	public void O1648()
	{
		for (int i = 0; i < BallCount; i++)
		{
			balls[i] = i;
		}
		next = 0;
	}

	int below(int n)
	{
		return (int)(random.O2910() % (uint)n);
	}

	bool marked(bool[] spots, int ball)
	{
		return spots != null && ball < spots.Length && spots[ball];
	}

	void swap(int a, int b)
	{
		int t = balls[a];
		balls[a] = balls[b];
		balls[b] = t;
	}

	public void O1654(double odds, bool[] spots)
	{
		for (int i = BallCount - 1; i > 0; i--)
		{
			swap(i, below(i + 1));
		}
		double chance = Math.Abs(odds);
		List<int> candidates = new List<int>();
		for (int spot = 0; spot < BallCount; spot++)
		{
			if (!marked(spots, spot) || (random.O2910() & 0xFFFFFF) / 16777216.0 >= chance)
			{
				continue;
			}
			int at = Array.IndexOf(balls, spot);
			bool inside = at < DrawCount;
			if (inside == odds > 0)
			{
				continue;
			}
			candidates.Clear();
			int from = inside ? DrawCount : 0;
			int to = inside ? BallCount : DrawCount;
			for (int i = from; i < to; i++)
			{
				if (!marked(spots, balls[i]))
				{
					candidates.Add(i);
				}
			}
			if (candidates.Count > 0)
			{
				swap(at, candidates[below(candidates.Count)]);
			}
		}
		next = 0;
	}

	public void O1642()
	{
		next = 0;
	}

	public int O1665()
	{
		int ball = balls[next % BallCount];
		next++;
		return ball;
	}
}
