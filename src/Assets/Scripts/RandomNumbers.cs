/*
 * A xorshift generator seeded from the clock mixed with an instance count, so two generators made
 * in the same tick differ; zero is replaced because xorshift never leaves it.
 */
using System;

public class RandomNumbers
{
	static uint instances;
	uint state;

	public RandomNumbers()
	{
		instances++;
		state = (uint)DateTime.UtcNow.Ticks ^ (uint)(DateTime.UtcNow.Ticks >> 32) ^ (instances * 0x9E3779B9u);
		if (state == 0)
		{
			state = 0x6D2B79F5u;
		}
	}

	public uint next()
	{
		state ^= state << 13;
		state ^= state >> 17;
		state ^= state << 5;
		return state;
	}
}
