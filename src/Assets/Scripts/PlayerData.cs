/// <summary>
/// Typed getters and setters over named long values of a JsonStore: credits in pennies, the
/// denomination, running totals of bets and wins, rounds and cycles. Each add method reads the
/// stored value, adds the amount and writes the sum back; the defaults are 1 for the denomination
/// and 0 for the rest.
/// </summary>
public class PlayerData : JsonStore
{
	public PlayerData() : base()
	{
	}

	void add(string key, long amount)
	{
		setLong(key, getLong(key) + amount);
	}

	public void setPennies(long pennies)
	{
		setLong("PENNIES", pennies);
	}
	public long getPennies()
	{
		return getLong("PENNIES");
	}
	public void addPennies(long amount)
	{
		add("PENNIES", amount);
	}

	public void setDenomination(long denomination)
	{
		setLong("DENOMINATION", denomination);
	}
	public long getDenomination()
	{
		return getLong("DENOMINATION");
	}

	public long getTotalBet()
	{
		return getLong("TOTAL_BET");
	}
	public void addTotalBet(long amount)
	{
		add("TOTAL_BET", amount);
	}

	public long getTotalWon()
	{
		return getLong("TOTAL_WON");
	}
	public void addTotalWon(long amount)
	{
		add("TOTAL_WON", amount);
	}

	public long getRoundsPlayed()
	{
		return getLong("ROUNDS");
	}
	public void addRoundsPlayed(long amount)
	{
		add("ROUNDS", amount);
	}

	public long getCycles()
	{
		return getLong("CYCLES");
	}
	public void addCycles(long amount)
	{
		add("CYCLES", amount);
	}

	public override void setAllDefaultValues()
	{
		setPennies(0);
		setDenomination(1);
		setLong("TOTAL_BET", 0);
		setLong("TOTAL_WON", 0);
		setLong("ROUNDS", 0);
		setLong("CYCLES", 0);
	}
}
