using UnityEngine;

/// <summary>
/// On the player: its collisions with coins, pickups and obstacles, the crash that opens the
/// continue panel, and giving up.
/// </summary>
public class ContinueOrGameOver : MonoBehaviour {

	public bool gamePaused;

	public bool isGameOver;

	public GameObject continuePanel;

	public AddPowersScript addPowerScriptObject;

	public CoinsManagement coinManagementObj;

	public ScoreManagement scoreManagementScriptObj;

	public CharacterControl characterControlObj;

	public EnergyDrink energyDrinkObject;

	public HelmetPower helmetPowerObject;

	public RocketPower rocketPowerObject;

	void OnTriggerEnter(Collider other)
	{
		GameObject hitObject = other.gameObject;
		if (hitObject.tag == "coin") {
			coinManagementObj.coinDetectionWithSparkEffect (other);
		} else if (hitObject.name == "kite") {
			addPowerScriptObject.manageKitePower (other);
		} else if (hitObject.name == "twox") {
			addPowerScriptObject.manage2XPower (other);
		} else if (hitObject.name == "fourx") {
			addPowerScriptObject.manage4XPower (other);
		} else if (hitObject.name == "magnet") {
			addPowerScriptObject.manageMagnetPower (other);
		} else if (hitObject.name == "shield") {
			addPowerScriptObject.manageShieldPower (other);
		} else if (hitObject.name == "eyeglass") {
			addPowerScriptObject.manageEyeglassesPower (other);
		} else if (hitObject.tag == "obstacle" && !AddPowersScript.shieldAquired && !energyDrinkObject.isEnergyDrinkAcquired ()) {
			// The shield and the energy drink let the player through; the helmet takes the hit
			// once, ends the rocket and kite states and gives the power buttons back; otherwise the
			// player crashes. The obstacle stays on the road for ObstaclesControlScript to pass and
			// hide, which ends its set.
			if (helmetPowerObject.isHelmetModelActiveInHierarchy ()) {
				helmetPowerObject.disableHelmetModel ();
				rocketPowerObject.destroyRocketPower ();
				addPowerScriptObject.destroyKitePower ();
				addPowerScriptObject.activatePanelAndSecuredPowers ();
			} else {
				gamePaused = true;
				Time.timeScale = 0;
				continuePanel.SetActive (true);
			}
		}
	}

	/// <summary>
	/// The continue panel's give-up button: the run ends, its coins are added to the total once and
	/// its score is kept.
	/// </summary>
	public void giveUp()
	{
		if (isGameOver) {
			return;
		}
		isGameOver = true;
		addPowerScriptObject.disablePowerOnClickOfGiveup ();
		coinManagementObj.addCoinsToTotalNumberOfCoins ();
		int score = characterControlObj.getCurrentScore ();
		scoreManagementScriptObj.checkAndUpdateHighScore (score);
		scoreManagementScriptObj.SaveScoreToLeaderboard (score);
	}
}
