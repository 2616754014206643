public class O2610 : JsonStore
{
	public O2610() : base()
	{
	}

	void add(string key, long amount)
	{
		setLong(key, getLong(key) + amount);
	}

	public void O2611(long pennies)
	{
		setLong("PENNIES", pennies);
	}
	public long O2613()
	{
		return getLong("PENNIES");
	}
	public void O2614(long amount)
	{
		add("PENNIES", amount);
	}

	public void O2618(long denomination)
	{
		setLong("DENOMINATION", denomination);
	}
	public long O2620()
	{
		return getLong("DENOMINATION");
	}

	public long O2627()
	{
		return getLong("TOTAL_BET");
	}
	public void O2628(long amount)
	{
		add("TOTAL_BET", amount);
	}

	public long O2634()
	{
		return getLong("TOTAL_WON");
	}
	public void O2635(long amount)
	{
		add("TOTAL_WON", amount);
	}

	public long O2641()
	{
		return getLong("ROUNDS");
	}
	public void O2642(long amount)
	{
		add("ROUNDS", amount);
	}

	public long O2648()
	{
		return getLong("CYCLES");
	}
	public void O2649(long amount)
	{
		add("CYCLES", amount);
	}

	public override void setAllDefaultValues()
	{
		O2611(0);
		O2618(1);
		setLong("TOTAL_BET", 0);
		setLong("TOTAL_WON", 0);
		setLong("ROUNDS", 0);
		setLong("CYCLES", 0);
	}
}
