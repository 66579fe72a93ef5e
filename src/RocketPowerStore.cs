/*
 * Runs the store's rocket upgrade. It reads the saved rocket grade and prices the next grade in
 * diamonds. It then either raises the grade and deducts the cost, or opens a diamond purchase
 * panel with a banner sized to the shortfall. rocketSpriteName later passes that banner name, or
 * the name from PowersScript when fromPower is set, to StoreScript.
 */
using UnityEngine;
using UnityEngine.UI;

public class RocketPowerStore : MonoBehaviour {

	public string message;

	public StoreScript storeObject;

	public GameObject rocketPurchaseTexture;

	public GameObject diamondsPurchase;

	public GameObject rocketTexture;

	public string spriteNameRocket;

	public Sprite spriteImage;

	public GameObject cannotPurchasePanel;

	public Text notEnoughBaltext;

	public DiamondManagement diamondManagementObj;

	public PowersScript powerScriptObject;


	#region normalfunctions

	public void rocketPowerClick()
	{
		Debug.Log ("enter to roket clicked");
		int rocketLevel = PlayerPrefs.GetInt ("rocketgrade");
        Debug.Log("RocketGrade" + rocketLevel);

        // Grade 2 is the highest grade, so only the maxed-out message is shown.
        if(rocketLevel == 2)
        {
            notEnoughBaltext.text = "Upgraded To All Rockets";
            cannotPurchasePanel.SetActive(true);
            return;
        }
		int currentdiamonds = diamondManagementObj.getTotalNumberOfdiamonds ();
		Debug.Log ("Currentdiamonds : " + currentdiamonds);
		// The price is for the next grade: grade 0 pays 50 for grade 1, and grade 1 pays 100 for
		// grade 2.
		int reqDiamonds = getRequiredDiamondsForRocketPurchase (rocketLevel + 1);
		Debug.Log("reqDiamonds : " + reqDiamonds);

		if (rocketLevel < 3) {
			if (currentdiamonds < reqDiamonds) {
				
				Debug.Log ("Go in app purchase: " + reqDiamonds);
				// Clearing fromPower makes rocketSpriteName pass this banner rather than the
				// PowersScript one.
				powerScriptObject.fromPower = false;
				// With 30 diamonds and a price of 50, the shortfall is 20, which picks
				// "DiamondShopBasic".
				int diamonds = reqDiamonds - currentdiamonds;
				Image img = this.rocketPurchaseTexture.GetComponent <Image> ();
				spriteNameRocket = getStorePurchaseBannerName (diamonds);
				this.spriteImage = Resources.Load<Sprite> (spriteNameRocket);
				img.sprite = spriteImage;
				diamondsPurchase.SetActive (true);

			} else {
                
				rocketLevel = rocketLevel + 1;
				Debug.Log ("required coins: "  + reqDiamonds);
				PlayerPrefs.SetInt ("rocketgrade", rocketLevel);
			
				rocketLevel = PlayerPrefs.GetInt ("rocketgrade");
				// This local hides the message field, which is left unchanged.
				string message = getRocketNameForPopupDialog (rocketLevel);
				// The store image shows the grade after the new one: an upgrade to 1 loads
				// "Rocket_01", and an upgrade to 2 gives level 3, which also maps to "Rocket_01".
				rocketLevel = rocketLevel + 1;
				Image img = this.rocketTexture.GetComponent <Image> ();
				spriteNameRocket = getRocketStoreSpriteTexture (rocketLevel);
				Debug.Log("spriteName: "+spriteNameRocket);
				this.spriteImage = Resources.Load<Sprite> (spriteNameRocket);
				img.sprite = spriteImage;
				Debug.Log("rocketGradeValue"+rocketLevel);


                notEnoughBaltext.text = "Upgraded to " + message;
                cannotPurchasePanel.SetActive (true);

                // Diamonds are deducted only after the grade is saved and the popup is shown.
                diamondManagementObj.decrementDiamondCountFromTotal (reqDiamonds);
			}
		}
	}




	public int getCurrentDiamonds()
	{
		// Reads the total straight from PlayerPrefs rather than through diamondManagementObj.
		int diamonds = PlayerPrefs.GetInt ("TotalDiamonds");
		return diamonds;
	}

	public string getRocketNameForPopupDialog(int level)
	{
		string message = string.Empty;
		if (level == 1) {
			message = "Grade1 Rocket";
		} else if(level ==2)
		{
			message = "Grade2 Rocket";
		}
		return message;
	}


	public int getRequiredDiamondsForRocketPurchase(int level)
	{
        int reqDiamonds = 0;
		if (level == 1) {
            reqDiamonds = 50;
		} else if(level ==2)
		{
            reqDiamonds = 100;
		}
		return reqDiamonds;
	}

	public string getRocketStoreSpriteTexture(int level)
	{
		string spritename = string.Empty;
		print ("LEVEL " + level);
		if (level == 1) {
			spritename = "Rocket_00";
		} else if(level == 2 || level == 3 )
		{
			spritename = "Rocket_01";
		}
		return spritename;
	}

	public string getStorePurchaseBannerName(int requiredDiamonds)
	{
		string spriteName = string.Empty;
		// Each band includes its upper bound; a shortfall of 2000 or more matches none, and no
		// banner name is chosen.
		if (requiredDiamonds <= 20) {
			spriteName = "DiamondShopBasic";
		} else if (requiredDiamonds <= 50) {
			spriteName = "DiamondShopWallet";
		} else if (requiredDiamonds <= 100) {
			spriteName = "DiamondShopBox";
		} else if (requiredDiamonds <= 250) {
			spriteName = "DiamondShopCrate";
		} else if (requiredDiamonds <= 600) {
			spriteName = "DiamondShopTrunk";
		} else if (requiredDiamonds < 2000) {
			spriteName = "DiamondShopBash";
		}
		return spriteName;
	}

	public void diamondsInAppPurchaseClose()
	{
		diamondsPurchase.SetActive (false);
	}

	public void rocketSpriteName()
	{
        if (powerScriptObject.fromPower)
        {
            string spritename = powerScriptObject.getSpriteName();
            this.storeObject.coinAndDiamonds(spritename);
        }
        else
        {
            this.storeObject.coinAndDiamonds(spriteNameRocket);
        }
		Debug.Log (" coinAndDiamonds in app");
	}
	#endregion
}
