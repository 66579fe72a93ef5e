using UnityEngine;
using UnityEngine.UI;

public class HelmetPowerStore : MonoBehaviour {

	public StoreScript storeObject;

	public GameObject helmetPurchaseTexture;

	public GameObject coinsPurchase;

	public GameObject helmetTexture;

	public string spriteNameHelmet;

	public Sprite spriteImage;

	public GameObject cannotPurchasePanel;

	public Text notEnoughBaltext;

	public CoinsManagement coinsManagementObj;

	public PowersScript powerScriptObject;


	#region normalfunctions

	/// <summary>
	/// Buys the next helmet grade with coins. If the player is short, it shows a coin-shop banner
	/// sized to the shortfall.
	/// </summary>
	public void helmetPowerClick()
	{
		int helmetLevel = PlayerPrefs.GetInt ("helmetgrade");

		// Grade 4 is the highest grade; no purchase is attempted past it.
		if (helmetLevel == 4) {
			notEnoughBaltext.text = "Upgraded To All Helmets";
			cannotPurchasePanel.SetActive (true);
			return;
		}
		int currentCoins = coinsManagementObj.getTotalNumberOfCoins ();
		int reqCoins = getRequiredCoinsForHelmetPurchase (helmetLevel + 1);

		if (currentCoins < reqCoins) {
			// Makes helmetSpriteName send this helmet banner, not the powers one, to the store.
			powerScriptObject.fromPower = false;
			Image img = this.helmetPurchaseTexture.GetComponent <Image> ();
			spriteNameHelmet = getCoinBannerName (reqCoins - currentCoins);
			this.spriteImage = Resources.Load<Sprite> (spriteNameHelmet);
			img.sprite = spriteImage;
			coinsPurchase.SetActive (true);
		} else {
			helmetLevel = helmetLevel + 1;
			PlayerPrefs.SetInt ("helmetgrade", helmetLevel);

			// The store image then shows the grade after it, or the last one at grade 4.
			Image img = this.helmetTexture.GetComponent <Image> ();
			this.spriteImage = Resources.Load<Sprite> (getHelmetBannerName (Mathf.Min (helmetLevel + 1, 4)));
			img.sprite = spriteImage;

			notEnoughBaltext.text = "Upgraded to Grade" + helmetLevel + " Helmet";
			cannotPurchasePanel.SetActive (true);

			coinsManagementObj.DecrementTotalNumberOfCoins (reqCoins);
		}
	}

	public int getRequiredCoinsForHelmetPurchase(int level)
	{
		int reqCoins = 0;
		if (level == 1) {
			reqCoins = 1000;
		} else if (level == 2) {
			reqCoins = 2500;
		} else if (level == 3) {
			reqCoins = 5000;
		} else if (level == 4) {
			reqCoins = 10000;
		}
		return reqCoins;
	}

	/// <summary>
	/// Levels outside 1 to 4 give an empty name.
	/// </summary>
	public string getHelmetBannerName(int level)
	{
		string spritename = string.Empty;
		if (level >= 1 && level <= 4) {
			spritename = "Helmet_0" + (level - 1);
		}
		return spritename;
	}

	/// <summary>
	/// Picks the smallest coin pack that covers the shortfall. Shortfalls of 100000 or more get an
	/// empty name.
	/// </summary>
	public string getCoinBannerName(int requiredCoins)
	{
		string spriteName = string.Empty;
		if (requiredCoins <= 1000) {
			spriteName = "CoinShopBasic";
		} else if (requiredCoins <= 2500) {
			spriteName = "CoinShopWallet";
		} else if (requiredCoins <= 5000) {
			spriteName = "CoinShopBox";
		} else if (requiredCoins <= 10000) {
			spriteName = "CoinShopCrate";
		} else if (requiredCoins <= 25000) {
			spriteName = "CoinShopTrunk";
		} else if (requiredCoins < 100000) {
			spriteName = "CoinShopBash";
		}
		return spriteName;
	}

	public void helmetSpriteName()
	{
		if (powerScriptObject.fromPower) {
			this.storeObject.coinAndDiamonds (powerScriptObject.getSpriteName ());
		} else {
			this.storeObject.coinAndDiamonds (spriteNameHelmet);
		}
	}
	#endregion
}
