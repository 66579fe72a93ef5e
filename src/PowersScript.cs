/*
 * Sells one-time powers for coins or diamonds and refreshes the balance labels every frame. Each
 * purchase handler reads a PlayerPrefs string flag, checks the balance against a fixed price, then
 * deducts the price, saves the flag as "True" and shows a confirmation. When the balance is too
 * low, it works out the shortfall, asks a store object for a banner name, loads that sprite from
 * Resources and opens the top-up popup. shop_tab sets the helmet and rocket upgrade images from
 * their saved grades.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowersScript : MonoBehaviour {

	// Not enough balance panel TextField
	public Text notEnoughBaltext;

	// Not enough balance panel GameObject
	public GameObject cannotPurchasePanel;

	public Text coinCountText;
	public Text diamondCountText;

	/// <summary>
	/// Besides helmet and rocket upgrades, these supply banner names. The helmet store names coin
	/// top-up banners and the rocket store names diamond top-up banners.
	/// </summary>
	public HelmetPowerStore helmetpowerStoreObject;
	public RocketPowerStore rocketpowerStoreObject;
	public PowerManagerScript powerManagerScriptObject;
	/// <summary>
	/// Diamond top-up popup and the object whose Image shows the shortfall banner.
	/// </summary>
	public GameObject diamondPurchaseTexture;
	public GameObject diamondsPurchase;

	/// <summary>
	/// Coin top-up popup and its banner Image holder.
	/// </summary>
	public GameObject coinPurchaseTexture;
	public GameObject coinsPurchase;
	/// <summary>
	/// Last read value of each power's purchased flag; each handler refreshes its own flag before
	/// using it.
	/// </summary>
	private string energyDrinkPurchased;
	private string ShieldPurchased;
	private string TwoXpurchased;
	private string FourXpurchased;
	private string Eyeglassespurchased;
	private string Magnetpurchased;
	private string Kitepurchased;
    public CoinsManagement coinsManagementScriptObj;
    public DiamondManagement diamondManagementObj;
	public string spriteNameDiamond;
	public StoreScript storeObject;

	/// <summary>
	/// Banner name from the most recent shortfall, exposed through getSpriteName.
	/// </summary>
	private string spriteName;
	public bool fromPower;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		}
        // Rewritten every frame, so the labels follow any balance change made elsewhere.
        coinCountText.text = string.Empty + coinsManagementScriptObj.getTotalNumberOfCoins();
         diamondCountText.text = string.Empty + diamondManagementObj.getTotalNumberOfdiamonds();
	}

	public void OnPurchaseEyeglasses ()
	{
		int diamondCount = diamondManagementObj.getTotalNumberOfdiamonds();
		// GetString gives an empty string for a missing key, so a power never bought counts as not
		// purchased; only the exact value "True" blocks a repeat purchase.
		Eyeglassespurchased = PlayerPrefs.GetString("EyeglassesPurchased");

		if (Eyeglassespurchased != "True") {
			// Price is 20 diamonds; the comparison is inclusive, so exactly 20 succeeds and leaves
			// 0.
			if (diamondCount >= 20) {
                diamondManagementObj.decrementDiamondCountFromTotal(20);
				notEnoughBaltext.text = "Eyeglasses purchased successfully.";
				cannotPurchasePanel.SetActive (true);
				PlayerPrefs.SetString ("EyeglassesPurchased", "True");
				PlayerPrefs.SetInt ("isFreeEyeglassFirstInstalled", 1);
				powerManagerScriptObject.updatePaidPower ("eyeglass", 1);
			} else {
				fromPower = true;
				int shortFallInDiamond;
                // Example: with 12 diamonds the shortfall is 20 - 12 = 8, and 8 is passed to
                // getStorePurchaseBannerName.
                shortFallInDiamond = 20 - diamondCount;
				spriteName = rocketpowerStoreObject.getStorePurchaseBannerName (shortFallInDiamond);
				
				Image imgTexture = diamondPurchaseTexture.GetComponent<Image> ();
				Sprite sprite = Resources.Load<Sprite> (spriteName);
				imgTexture.sprite = sprite;
				diamondsPurchase.SetActive (true);
			}
		} else {
			notEnoughBaltext.text = "Already Purchased Eyeglasses.";
			cannotPurchasePanel.SetActive (true);
		}
	}

	/// <summary>
	/// Null until some purchase has fallen short; after that it holds the latest banner name.
	/// </summary>
	public string getSpriteName(){
		return spriteName;
	}
	
	public void OnPurchaseMagneticBag ()
	{
		int coinCount = coinsManagementScriptObj.getTotalNumberOfCoins();
		Magnetpurchased = PlayerPrefs.GetString ("MagnetPurchased");
		if (Magnetpurchased != "True") {
			// Price is 5000 coins.
			if (coinCount >= 5000) {
                coinsManagementScriptObj.DecrementTotalNumberOfCoins(5000);
				notEnoughBaltext.text = "Magnet purchased successfully.";
				cannotPurchasePanel.SetActive (true);
				PlayerPrefs.SetString ("MagnetPurchased", "True");

				powerManagerScriptObject.updatePaidPower ("magnet", 1);
			} else {
				fromPower = true;
				int shortFallInCoin;
                // Example: with 3200 coins the shortfall is 5000 - 3200 = 1800, and 1800 picks the
                // coin banner.
                shortFallInCoin = 5000 - coinCount;
				spriteName = helmetpowerStoreObject.getCoinBannerName (shortFallInCoin);
				
				Image imgTexture = coinPurchaseTexture.GetComponent<Image> ();
				Sprite sprite = Resources.Load<Sprite> (spriteName);
				imgTexture.sprite = sprite;
				coinsPurchase.SetActive (true);
			}
		} else {
			notEnoughBaltext.text = "Already Purchased MagneticBag.";
			cannotPurchasePanel.SetActive (true);
		}
	}
	
	public void OnPurchase2XDoubleUp ()
	{
        int coinCount = coinsManagementScriptObj.getTotalNumberOfCoins();
		TwoXpurchased = PlayerPrefs.GetString ("2XPurchased");
		
		if (TwoXpurchased != "True") {
			if (coinCount >= 5000) {
                coinsManagementScriptObj.DecrementTotalNumberOfCoins(5000);
				notEnoughBaltext.text = "2XDoubleUp purchased successfully.";
				PlayerPrefs.SetString ("2XPurchased", "True");
				cannotPurchasePanel.SetActive (true);
				powerManagerScriptObject.updatePaidPower ("twox", 1);

			} else {
				fromPower = true;
				int shortFallInCoin;
                shortFallInCoin = 5000 - coinCount;
				spriteName = helmetpowerStoreObject.getCoinBannerName (shortFallInCoin);
				
				Image imgTexture = coinPurchaseTexture.GetComponent<Image> ();
				Sprite sprite = Resources.Load<Sprite> (spriteName);
				imgTexture.sprite = sprite;
				coinsPurchase.SetActive (true);
			}
		} else {
			notEnoughBaltext.text = "Already Purchased 2XDoubleUp.";
			cannotPurchasePanel.SetActive (true);
		}
	}
	
	/// <summary>
	/// Price is 50 diamonds, stored under the "4XPurchased" key.
	/// </summary>
	public void OnPurchase4XMultiplier ()
	{
        int diamondCount = diamondManagementObj.getTotalNumberOfdiamonds();
		FourXpurchased = PlayerPrefs.GetString ("4XPurchased");

		if (FourXpurchased != "True") {
			if (diamondCount >= 50) {
                diamondManagementObj.decrementDiamondCountFromTotal(50);
				PlayerPrefs.SetString ("4XPurchased", "True");
				notEnoughBaltext.text = "4XMultiplier purchased successfully.";
				cannotPurchasePanel.SetActive (true);
				PlayerPrefs.SetString ("4XPurchased", "True");
				powerManagerScriptObject.updatePaidPower ("fourx", 1);
				
			} else {
				fromPower = true;
				int shortFallInDiamond;
                shortFallInDiamond = 50 - diamondCount;
				spriteName = rocketpowerStoreObject.getStorePurchaseBannerName (shortFallInDiamond);
				
				Image imgTexture = diamondPurchaseTexture.GetComponent<Image> ();
				Sprite sprite = Resources.Load<Sprite> (spriteName);
				imgTexture.sprite = sprite;
				diamondsPurchase.SetActive (true);
			}
		} else {
			notEnoughBaltext.text = "Already Purchased 4XMultiplier.";
			cannotPurchasePanel.SetActive (true);
		}
	}

	
	
	/// <summary>
	/// Price is 5000 coins; a success also sets isFreeShieldFirstInstalled to 1.
	/// </summary>
	public void OnPurchaseShield ()
	{
		int coinCount = coinsManagementScriptObj.getTotalNumberOfCoins();
		ShieldPurchased = PlayerPrefs.GetString ("ShieldPurchased");

		if (ShieldPurchased != "True") {
			if (coinCount >= 5000) {
				coinsManagementScriptObj.DecrementTotalNumberOfCoins(5000);
				notEnoughBaltext.text = "Shield purchased successfully.";
				cannotPurchasePanel.SetActive (true);
				PlayerPrefs.SetString ("ShieldPurchased", "True");
				PlayerPrefs.SetInt ("isFreeShieldFirstInstalled", 1);

				powerManagerScriptObject.updatePaidPower ("shield", 1);
			} else {
				fromPower = true;
				int shortFallInCoin;
                shortFallInCoin = 5000 - coinCount;
				spriteName = helmetpowerStoreObject.getCoinBannerName (shortFallInCoin);
				
				Image imgTexture = coinPurchaseTexture.GetComponent<Image> ();
				Sprite sprite = Resources.Load<Sprite> (spriteName);
				imgTexture.sprite = sprite;
				coinsPurchase.SetActive (true);
			} 
		} else {
			notEnoughBaltext.text = "Already Purchased Shield.";
			cannotPurchasePanel.SetActive (true);
		}
	}
	
	/// <summary>
	/// Sold as the glider but saved under the "KitePurchased" key and reported to the power manager
	/// as "kite"; price is 50 diamonds.
	/// </summary>
	public void OnPurchaseGlider ()
	{
		int diamondCount = diamondManagementObj.getTotalNumberOfdiamonds();
		Kitepurchased = PlayerPrefs.GetString ("KitePurchased");
		if (Kitepurchased != "True") {
			if (diamondCount >= 50) {
                diamondManagementObj.decrementDiamondCountFromTotal(50);
				notEnoughBaltext.text = "Glider purchased successfully.";
				cannotPurchasePanel.SetActive (true);
				
				PlayerPrefs.SetString ("KitePurchased", "True");
				PlayerPrefs.SetInt ("isFreekiteFirstInstalled", 1);
				powerManagerScriptObject.updatePaidPower ("kite", 1);
			} else {
				fromPower = true;
				int shortFallInDiamond;
                shortFallInDiamond = 50 - diamondCount;
				spriteName = rocketpowerStoreObject.getStorePurchaseBannerName (shortFallInDiamond);
				
				Image imgTexture = diamondPurchaseTexture.GetComponent<Image> ();
				Sprite sprite = Resources.Load<Sprite> (spriteName);
				imgTexture.sprite = sprite;
				diamondsPurchase.SetActive (true);
			}
		} else {
			notEnoughBaltext.text = "Already Purchased Glider.";
			cannotPurchasePanel.SetActive (true);
		}
	}
	
	/// <summary>
	/// Price is 75 diamonds; for example, 40 diamonds gives a shortfall of 35.
	/// </summary>
	public void OnPurchaseEnergyDrink ()
	{
		int diamondCount = diamondManagementObj.getTotalNumberOfdiamonds();
	
		energyDrinkPurchased = PlayerPrefs.GetString ("EnergyDrinkPurchased");

		if (energyDrinkPurchased != "True") {
			if (diamondCount >= 75) {
                diamondManagementObj.decrementDiamondCountFromTotal(75);
				notEnoughBaltext.text = "EnergyDrink purchased successfully.";
				cannotPurchasePanel.SetActive (true);
				PlayerPrefs.SetString ("EnergyDrinkPurchased", "True");
				
			} else {
				fromPower = true;
				int shortFallInDiamond;
                shortFallInDiamond = 75 - diamondCount;
				spriteName = rocketpowerStoreObject.getStorePurchaseBannerName (shortFallInDiamond);
				
				Image imgTexture = diamondPurchaseTexture.GetComponent<Image> ();
				Sprite sprite = Resources.Load<Sprite> (spriteName);
				imgTexture.sprite = sprite;
				diamondsPurchase.SetActive (true);
			}
		} else {
			notEnoughBaltext.text = "Already Purchased EnergyDrink.";
			cannotPurchasePanel.SetActive (true);
		}
	}
	
	/// <summary>
	/// Helmet and rocket upgrades are multi-grade, so their pricing and saving are left to the
	/// store objects.
	/// </summary>
	public void OnPurchaseHelmet ()
	{
		Debug.Log("hekmet clicked");
        helmetpowerStoreObject.helmetPowerClick();
		
	}
	
	public void OnPurchaseRocketHelmet ()
	{
		Debug.Log("roket clicked");
       rocketpowerStoreObject.rocketPowerClick();
		
	}


	/// <summary>
	/// Closes the shared message panel that the purchase handlers open.
	/// </summary>
	public void OnOKClicked()
	{
		if (cannotPurchasePanel.activeInHierarchy)
		{
			cannotPurchasePanel.SetActive(false);
		}
	}


	/// <summary>
	/// Sets the helmet and rocket store images to the next grade to buy. A missing grade key reads
	/// as 0.
	/// </summary>
	public void shop_tab()
	{
		int helmetLevelCount = PlayerPrefs.GetInt ("helmetgrade");
		
		//Helmet Texture
		Image helmetTextureImage = helmetpowerStoreObject.helmetTexture.GetComponent<Image> ();
		
		string spriteNameForHelmet;
		// Below grade 4 the next grade is shown, so grade 2 shows grade 3's banner and grade 0
		// shows grade 1's. At 4 or above the saved grade itself is shown.
		if (helmetLevelCount < 4)
		{
			spriteNameForHelmet = helmetpowerStoreObject.getHelmetBannerName (helmetLevelCount+1);
		}
		else
		{
			spriteNameForHelmet = helmetpowerStoreObject.getHelmetBannerName (helmetLevelCount);
		}
		
		Debug.Log ("spriteName: " + spriteNameForHelmet);
		// Saved on the store object as well, so that object keeps the sprite now on screen.
		helmetpowerStoreObject.spriteImage = Resources.Load<Sprite> (spriteNameForHelmet);
		helmetTextureImage.sprite = helmetpowerStoreObject.spriteImage;
		
		// to change rocket sprite
		int rocketLevelCount = PlayerPrefs.GetInt ("rocketgrade");
		
		//Rocket Texture
		Image rocketTextureImage = rocketpowerStoreObject.rocketTexture.GetComponent<Image> ();
		
		string rocketSpriteName;
		
		// Rocket grades cap lower: 0 shows 1, 1 shows 2, and 2 or more shows the saved grade.
		if (rocketLevelCount < 2) {
			
			Debug.Log ("rocketLevelCount in unibill in if " + rocketLevelCount);
			rocketSpriteName = rocketpowerStoreObject.getRocketStoreSpriteTexture (rocketLevelCount + 1);
		} else {
			Debug.Log ("rocketLevelCount in unibill in else " + rocketLevelCount);
			rocketSpriteName = rocketpowerStoreObject.getRocketStoreSpriteTexture (rocketLevelCount);
		}
		
		Debug.Log ("spriteName: " + rocketSpriteName);
		rocketpowerStoreObject.spriteImage = Resources.Load<Sprite> (rocketSpriteName);
		rocketTextureImage.sprite = rocketpowerStoreObject.spriteImage;

	}

}
