using UnityEngine;

/// <summary>
/// The game's joint to Tapjoy: the currency earned on its offers becomes diamonds.
/// </summary>
public class TapjoySample : MonoBehaviour {

	public DiamondManagement diamondManagementObj;

	public void CallTapjoyMethodFirst()
	{
		Tapjoy.Connect ("YOUR_TAPJOY_SDK_KEY");
		PlayerPrefs.SetInt ("isAppFirstInstalled", 1);
	}

	/// <summary>
	/// The earned currency is added to the diamonds and spent on Tapjoy, so that it counts once.
	/// </summary>
	public void AddTapjoyDiamondsToTotalDiamonds()
	{
		int earned = Tapjoy.GetCurrencyBalance ();
		if (earned > 0) {
			diamondManagementObj.addDiamondCountToTotal (earned);
			Tapjoy.SpendCurrency (earned);
		}
	}
}
