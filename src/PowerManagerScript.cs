using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Which powers the player owns or still has free. Kept in PlayerPrefs, so a purchase in the start
/// scene is seen in the running game.
/// </summary>
public class PowerManagerScript : MonoBehaviour {

	// The six pickups on the road, each named as its power.
	public GameObject[] powerObjects;

	public HelmetPower helmetPowerObject;

	public RocketPower rocketPowerObject;

	public EnergyDrink energyDrinkObject;

	private string[] powers = { "shield", "kite", "eyeglass", "twox", "fourx", "magnet" };

	// The free-use flag of each power, in the order of powers; 0 while the free one is unused.
	private string[] freePowerKeys = { "isFreeShieldFirstInstalled", "isFreekiteFirstInstalled", "isFreeEyeglassFirstInstalled",
		"isFree2XDoubleFirstInstalled", "isFree4XMultiplierFirstInstalled", "isFreeMagnetFirstInstalled" };

	#region normalfunctions

	public void updatePaidPower(string powerName, int value)
	{
		PlayerPrefs.SetInt (powerName + "PaidPower", value);
	}

	public void initPaidPower()
	{
		foreach (string powerName in powers) {
			updatePaidPower (powerName, 0);
		}
	}

	public void initFreePower()
	{
		foreach (string key in freePowerKeys) {
			PlayerPrefs.SetInt (key, 0);
		}
	}

	public bool isFreePower(string powerName)
	{
		int index = System.Array.IndexOf (powers, powerName);
		return PlayerPrefs.GetInt (powerName + "PaidPower") != 1 && PlayerPrefs.GetInt (freePowerKeys [index]) == 0;
	}

	/// <summary>
	/// All six powers: 1 where the power is paid or still free, else 0.
	/// </summary>
	public Dictionary<string, int> getActivePowers()
	{
		Dictionary<string, int> activePowers = new Dictionary<string, int> ();
		foreach (string powerName in powers) {
			bool active = PlayerPrefs.GetInt (powerName + "PaidPower") == 1 || isFreePower (powerName);
			activePowers.Add (powerName, active ? 1 : 0);
		}
		return activePowers;
	}

	/// <summary>
	/// Shows only the pickups of active powers, so that only those are placed on the road, and sets
	/// up the power buttons.
	/// </summary>
	public void activatePowerObjects()
	{
		Dictionary<string, int> activePowers = getActivePowers ();
		foreach (GameObject powerObject in powerObjects) {
			powerObject.SetActive (activePowers [powerObject.name] == 1);
		}
		helmetPowerObject.initHelmet ();
		rocketPowerObject.initRocket ();
		energyDrinkObject.initEnergyDrink ();
	}
	#endregion
}
