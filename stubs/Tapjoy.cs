// Stand-in for the Tapjoy offer-wall service, not the service itself: a connection and the
// balance of the currency earned on its offers, which is 0 unless a test's own call awards some.
public static class Tapjoy
{
	static int balance;

	/// <summary>
	/// There is no server to reach: the connection always succeeds.
	/// </summary>
	public static void Connect (string sdkKey)
	{
	}

	public static int GetCurrencyBalance ()
	{
		return balance;
	}

	public static void SpendCurrency (int amount)
	{
		balance -= amount;
	}

	/// <summary>
	/// For a test's own call only: currency earned on an offer.
	/// </summary>
	public static void AwardCurrency (int amount)
	{
		balance += amount;
	}
}
