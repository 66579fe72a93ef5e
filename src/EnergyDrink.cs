/*
 * Handles the energy drink power. initEnergyDrink shows its button when the "EnergyDrinkPurchased"
 * string is "True" or the free first drink is still unused. A click enlarges the player and passes
 * control of the power panel to AddPowersScript. Ten seconds later DestroyEnergyDrinkPower resets
 * the scale and gives the panel back, using HelmetPower's new-gameplay flag and doubleTap to
 * restore helmet state.
 */
using UnityEngine;

public class EnergyDrink : MonoBehaviour {

	public GameObject energyDrinkBtn;
	public GameObject player;
	private bool energyDrinkAcquired;
	public AddPowersScript powersScriptObject;
	public HelmetPower helmetPowerObject;

	public void initEnergyDrink() {
		string val = PlayerPrefs.GetString ("EnergyDrinkPurchased");
		if (val.Equals ("True")) {
			enableEnergyDrinkButton ();
		} else {
			//Free Energy drink comes with the first Install
			int isFreeEnergyDrinkFirstInstalled = PlayerPrefs.GetInt("isFreeEnergyDrinkFirstInstalled");
			if(isFreeEnergyDrinkFirstInstalled == 0) {
				enableEnergyDrinkButton ();
			}
		}
	}

	public void energyDrinkOnClick(){
		// If the helmet has not been used this run, the flag is cleared and doubleTap records
		// that, so the drink's expiry can set it back.
		if (helmetPowerObject.isNewGamePlay ()) {
			helmetPowerObject.setNewGamePlay (false);
			helmetPowerObject.doubleTap = true;
		}
		powersScriptObject.disablePanelAndSecuredPowers ("energydrink");
		// From a scale of 1 this gives (1.8, 1.8, 1.5).
		player.transform.localScale = new Vector3 (player.transform.localScale.x + 0.8f, player.transform.localScale.y + 0.8f,
		                                           player.transform.localScale.z + 0.5f);
		energyDrinkAcquired = true;
		disableEnergyDrinkButton ();
		Invoke ("DestroyEnergyDrinkPower", 10f);
		// Marks the free drink as used on every click, including when the drink was purchased.
		PlayerPrefs.SetInt("isFreeEnergyDrinkFirstInstalled", 1);
	}

	private void DestroyEnergyDrinkPower() {
		if (helmetPowerObject.doubleTap) {
			helmetPowerObject.setNewGamePlay (true);
		}
		// Sets the scale to exactly 1 instead of undoing the increase, so any earlier scale is
		// lost.
		player.transform.localScale = new Vector3 (1f, 1f, 1f);
		energyDrinkAcquired = false;
		powersScriptObject.activatePanelAndSecuredPowers ();
	}

	public void enableEnergyDrinkButton(){
		energyDrinkBtn.SetActive(true);
	}

	public void disableEnergyDrinkButton(){
		energyDrinkBtn.SetActive(false);
	}

	public bool isEnergyDrinkAcquired(){
		return energyDrinkAcquired;
	}
}
