/*
 * Shows the rocket power button with a grade sprite chosen from saved PlayerPrefs. On click it
 * raises the static rocketButtonClick flag that RocketAndGlider consumes to start a flight, and it
 * records that rocket power is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class RocketPower : MonoBehaviour {

	public GameObject rocketButton;

	public GameObject energyDrinkBtn;

	public GameObject helmetButton;

	public int rocketTimeLimit;

	public Sprite rocketSprite;

	public GameObject rocketModel;

	public static bool rocketButtonClick;

	private bool rocketEnabled;

	public AddPowersScript powersScriptObject;

	public HelmetPower helmetPowerObject;

	public bool cameraPositionRocketKite;

	#region normal functions
	public void initRocket()
	{
		int rocketGrade = PlayerPrefs.GetInt ("rocketgrade");
		string spriteName = string.Empty;
		// A bought grade always shows the button. Otherwise a single free grade-1 rocket is
		// offered until isFreeRocketInstalled is set, and if neither applies the button is left as
		// it is.
		if (rocketGrade > 0) {
			this.rocketButton.SetActive (true);
			spriteName = this.getRocketSpriteTexture (rocketGrade);
			this.rocketTimeLimit = this.getRocketTimeLimit (rocketGrade);
		}
		else if (PlayerPrefs.GetInt("isFreeRocketInstalled") == 0)
		{
			this.rocketButton.SetActive (true);
			spriteName = this.getRocketSpriteTexture (1);
			this.rocketTimeLimit = this.getRocketTimeLimit (1);
		}
		if (spriteName != string.Empty) {
			Image img = this.rocketButton.GetComponent<Image> ();
			this.rocketSprite = Resources.Load<Sprite> (spriteName);
			img.sprite = rocketSprite;
		}
	}

	public void rocketButtonOnClick()
	{
		cameraPositionRocketKite = true;

		// The new-gameplay flag is consumed once here and turned into doubleTap on the helmet
		// power.
		if (helmetPowerObject.isNewGamePlay()) {
			this.helmetPowerObject.setNewGamePlay (false);
			this.helmetPowerObject.doubleTap = true;
		} 
		RocketPower.rocketButtonClick = true;
		this.rocketEnabled = true;
		this.enableRocketModel ();
		this.disableRocketButton ();
		// Using the rocket at grade 0 spends the free rocket, so initRocket stops offering it.
		if (PlayerPrefs.GetInt ("rocketgrade") == 0) {
			PlayerPrefs.SetInt ("isFreeRocketInstalled", 1);
		}
		this.powersScriptObject.disablePanelAndSecuredPowers ("rocket");
	}
		

	public string getRocketSpriteTexture(int rocketlevel)
	{
		string spriteName = string.Empty;
		if (rocketlevel == 1) {
			spriteName = "grade1rocket";
		} else if(rocketlevel == 2)
		{
			spriteName = "grade2rocket";
		}
		return spriteName;
	}

	public bool isRocketPowerEnabled()
	{
		return this.rocketEnabled;
	}

	public bool destroyRocketPower()
	{
		// Always returns false.
		this.rocketEnabled = false;
		return this.rocketEnabled;
	}

	public int getRocketTimeLimit(int rocketLevel)
	{
		int rocketTimeLimit = 0;
		// Grade 0 shares grade 1's 10 seconds; any grade other than 0, 1 or 2 gives 0.
		if (rocketLevel == 1 || rocketLevel == 0) {
			rocketTimeLimit = 10;
		} else if(rocketLevel == 2) {
			
			rocketTimeLimit = 12;
		}
		return rocketTimeLimit;
	}

	public void disableRocketButton()
	{
		rocketButton.SetActive (false);
	}

	public void enbaleRocketButton()
	{
		rocketButton.SetActive (true);
	}

	public void enableRocketModel()
	{
       
		this.rocketModel.SetActive (true);
		this.powersScriptObject.EnableCoinsBunch ();
	}

	public void disableRocketModel()
	{
        rocketModel.SetActive (false);
	}
	#endregion
}
