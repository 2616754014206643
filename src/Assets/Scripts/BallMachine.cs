/*
 * Keeps the numbers 0 to 79 in an order that shuffle randomizes and nextBall deals from the front,
 * with the first 20 places forming the draw. init must run first, because it allocates the array
 * that reset, shuffle and nextBall all use.
 */
using System;
using System.Collections.Generic;

public class BallMachine
{
	const int BallCount = 80;
	const int DrawCount = 20;
	int[] balls;
	int next;
	RandomNumbers random = new RandomNumbers();

	public void init()
	{
		balls = new int[BallCount];
		reset();
	}

	public void reset()
	{
		for (int i = 0; i < BallCount; i++)
		{
			balls[i] = i;
		}
		next = 0;
	}

	int below(int n)
	{
		return (int)(random.next() % (uint)n);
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

	public void shuffle(double odds, bool[] spots)
	{
		for (int i = BallCount - 1; i > 0; i--)
		{
			swap(i, below(i + 1));
		}
		double chance = Math.Abs(odds);
		List<int> candidates = new List<int>();
		for (int spot = 0; spot < BallCount; spot++)
		{
			// A marked number is moved with chance |odds|: the low 24 random bits, read as a
			// fraction in [0,1), must fall below it. So odds 0 moves none, and |odds| of 1 or more
			// moves every marked number.
			if (!marked(spots, spot) || (random.next() & 0xFFFFFF) / 16777216.0 >= chance)
			{
				continue;
			}
			int at = Array.IndexOf(balls, spot);
			bool inside = at < DrawCount;
			// Positive odds pull a marked number from outside into the draw, and negative odds
			// push one out; a number already on the side the sign asks for is skipped.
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
			// With no unmarked slot on the other side, the number stays where the shuffle put it.
			if (candidates.Count > 0)
			{
				swap(at, candidates[below(candidates.Count)]);
			}
		}
		next = 0;
	}

	public void rewind()
	{
		next = 0;
	}

	public int nextBall()
	{
		// The index wraps after 80 calls, so the 81st call deals the first ball again.
		int ball = balls[next % BallCount];
		next++;
		return ball;
	}
}
