using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Top-up packs bought through the app store; a banner name from the diamond or coin shop names
/// the pack.
/// </summary>
public class StoreScript : MonoBehaviour {

	public GameObject cannotPurchasePanel;

	public Text notEnoughBaltext;

	public DiamondManagement diamondManagementObj;

	public CoinsManagement coinsManagementObj;

	// The steps of RocketPowerStore.getStorePurchaseBannerName and HelmetPowerStore.getCoinBannerName.
	private Dictionary<string, int> diamondPacks = new Dictionary<string, int> {
		{ "DiamondShopBasic", 20 }, { "DiamondShopWallet", 50 }, { "DiamondShopBox", 100 },
		{ "DiamondShopCrate", 250 }, { "DiamondShopTrunk", 600 }, { "DiamondShopBash", 2000 }
	};

	private Dictionary<string, int> coinPacks = new Dictionary<string, int> {
		{ "CoinShopBasic", 1000 }, { "CoinShopWallet", 2500 }, { "CoinShopBox", 5000 },
		{ "CoinShopCrate", 10000 }, { "CoinShopTrunk", 25000 }, { "CoinShopBash", 100000 }
	};

	/// <summary>
	/// Asks the app store to buy the named pack; an empty or unknown name buys nothing.
	/// </summary>
	public void coinAndDiamonds(string bannerName)
	{
		if (string.IsNullOrEmpty (bannerName) || !(diamondPacks.ContainsKey (bannerName) || coinPacks.ContainsKey (bannerName))) {
			return;
		}
		AppStore.Purchase (bannerName, onPurchaseResult);
	}

	void onPurchaseResult(string bannerName, bool paid)
	{
		if (!paid) {
			notEnoughBaltext.text = "The purchase did not go through.";
		} else if (diamondPacks.ContainsKey (bannerName)) {
			diamondManagementObj.addDiamondCountToTotal (diamondPacks [bannerName]);
			notEnoughBaltext.text = diamondPacks [bannerName] + " diamonds added.";
		} else {
			coinsManagementObj.addCoinsToTotalNumberOfCoins (coinPacks [bannerName]);
			notEnoughBaltext.text = coinPacks [bannerName] + " coins added.";
		}
		cannotPurchasePanel.SetActive (true);
	}
}
