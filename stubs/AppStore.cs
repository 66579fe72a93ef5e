// Stand-in for the app store's in-app purchase service, not the store itself. It answers unpaid;
// only a test's own call may make it pay.
using System;

public static class AppStore
{
	static bool pays;

	/// <summary>
	/// For a test's own call only: whether the coming purchases are paid.
	/// </summary>
	public static void SetPaysForTest (bool value)
	{
		pays = value;
	}

	/// <summary>
	/// Asks the store to buy a product; the answer comes back through onResult.
	/// </summary>
	public static void Purchase (string productId, Action<string, bool> onResult)
	{
		onResult (productId, pays);
	}
}
