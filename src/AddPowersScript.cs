/*
 * Applies in-run power-up pickups (kite, shield, eyeglasses, magnet, 2X and 4X) by setting flags,
 * switching models and textures, and ending timed effects with Invoke timers. The kite, shield and
 * eyeglasses pickups also lock the action buttons and hide the other protected pickups. When a
 * shield or eyeglasses effect ends, the buttons are unlocked and pickups are shown again according
 * to TempPaidPowers. TempPaidPowers is filled once in Awake from PowerManagerScript's active
 * powers and is then lowered to 0 by repeat pickups. Effect flags are static and are reset in
 * Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.Impl;
public class AddPowersScript : MonoBehaviour {
	public GameObject player;
	public GameObject shieldModel;
	public GameObject magnetModel;
	public GameObject eyeGlasesModel;
	public GameObject kiteModel;
	public GameObject fourXmodel;
	public GameObject twoXmodel;
	/// <summary>
	/// Static so other code can read them without a reference to this component; static values also
	/// outlive the scene, hence the reset in Start.
	/// </summary>
	public static bool attractCoins;
	public bool grabedKitePower;
	public static bool shieldAquired;
	public static bool twoXAquired;
	public static bool fourXAquired;
	public  static bool kiteHolded;
	public static bool eyeglassesAquired;
//Inner Properties
	public GameObject TimerImage;
	public GameObject characterSkinnedMesh;

	public GameObject helmetButton;
	public GameObject rocketButton;
	public GameObject energyDrinkButton;

	public Texture [] texture;
	public Text timerText;
	public GameObject[] coin;
	bool kiteEnabled;
	public GameObject allCoinBunch;
	ObstaclesControlScript obstControlScript;
	public PowerManagerScript powerManagerScriptObj;
	public CharacterControl characterControlObj;

	public GameObject staticSet;
	public GameObject dynamicSet;


	/// <summary>
	/// Cached by EnableCoinsBunch while eyeglasses are active, so DisableCoinsBunch restores the
	/// same obstacle set it hid.
	/// </summary>
	int obstType;
	public HelmetPower helmetPowerObject;

	private float cd = 10f;
	public GameObject kiteObject;
	public GameObject eyeglassObject;
	public GameObject shieldObject;

	/// <summary>
	/// Per protected power: 1 means active and not free, 2 means free or inactive, and 0 means
	/// picked up again in this run after its first-ever pickup.
	/// </summary>
	Dictionary<string,int> TempPaidPowers;


	/// <summary>
	/// Each collected pickup is moved this many units behind this object on z.
	/// </summary>
	int newZPos=15;
	public RocketPower rocketPowerObject;
   

	Button helmetButtonComponent;
	Button rocketButtonComponent;
	Button energyDrinkButtonComponent;
	Renderer playerMeshRendererComponent;
	public GameObject eyeglassPower;
	public GameObject shieldPower;
	public GameObject kitePower;


    /// <summary>
    /// The dictionary must exist before enableSecuredPowers adds its keys, and Add throws on
    /// duplicates, so the fill runs once per instance.
    /// </summary>
    void Awake()
    {
		Debug.Log ("awake in PowerManagerScript");
		TempPaidPowers = new Dictionary<string, int> ();
		enableSecuredPowers ();
    }
	// Use this for initialization
	void Start () {
		obstControlScript = gameObject.GetComponent<ObstaclesControlScript> ();
			
		helmetButtonComponent = helmetButton.GetComponent<Button> ();
		rocketButtonComponent = rocketButton.GetComponent<Button> ();
		energyDrinkButtonComponent = energyDrinkButton.GetComponent<Button> ();
	
		playerMeshRendererComponent = characterSkinnedMesh.GetComponent<Renderer> ();
		twoXmodel.SetActive(false);
		fourXmodel.SetActive(false);


		attractCoins = false;
		shieldAquired = false;
		eyeglassesAquired = false;
		kiteHolded = false;

		fourXAquired = false;
		twoXAquired = false;


	}
	
	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// Moves the coin group 50 units ahead of the player, for example player z 120 gives z 170.
	/// With eyeglasses it sits at height 0 and the current obstacle set is hidden. Otherwise it
	/// sits at height 11 and obstacles are left alone.
	/// </summary>
	public void EnableCoinsBunch(){

	  	

		if (eyeglassesAquired) {
			obstType = obstControlScript.obstType;
			if (obstType == 0) {
				staticSet.SetActive (false);
			} else if (obstType == 1) {
				dynamicSet.SetActive (false);
			}

			allCoinBunch.transform.position = new Vector3 (allCoinBunch.transform.position.x, 0, player.transform.position.z + 50f);
			allCoinBunch.SetActive (true);
		} else {
			allCoinBunch.transform.position = new Vector3 (allCoinBunch.transform.position.x, 11, player.transform.position.z + 50f);
			allCoinBunch.SetActive (true);
		}
	}

	/// <summary>
	/// Runs 2 s after eyeglasses end. It uses the obstType cached at enable time, and does nothing
	/// if that value is neither 0 nor 1.
	/// </summary>
	public void DisableCoinsBunch(){
		if (obstType == 0) {
			staticSet.SetActive (true);
		} else if (obstType == 1) {
			dynamicSet.SetActive (true);
		}
	}



	/// <summary>
	/// Kite has no timer in this class: kiteEnabled stays true until destroyKitePower is called,
	/// and kiteHolded is cleared only in Start.
	/// </summary>
	public void manageKitePower(Collider collisionInfo){
		disablePanelAndSecuredPowers ("kite");
		rocketPowerObject.cameraPositionRocketKite = true;

		print ("helmetPowerObject.isNewGamePlay () Kite == " + helmetPowerObject.isNewGamePlay ());
		// When a new gameplay state is active, it is suspended and doubleTap records that the
		// shield or eyeglasses end handlers should restore it.
		if (helmetPowerObject.isNewGamePlay ()) {
			helmetPowerObject.setNewGamePlay (false);
			helmetPowerObject.doubleTap = true;
		}

		kiteHolded = true;
		kiteEnabled = true;

		// The flag is read before it is set at the end of the method. The first-ever pickup leaves
		// the kite state unchanged, and any later pickup marks it 0. PlayerPrefs.GetInt returns 0
		// for a missing key.
		if (PlayerPrefs.GetInt ("isFreekiteFirstInstalled") == 1) {
			TempPaidPowers ["kite"] = 0;
		}
		collisionInfo.gameObject.transform.position = new Vector3 (collisionInfo.gameObject.transform.position.x,
			collisionInfo.gameObject.transform.position.y,
			gameObject.transform.position.z-newZPos);
		EnableCoinsBunch ();
		kiteModel.SetActive (true);
		PlayerPrefs.SetInt ("isFreekiteFirstInstalled",1);
	}
	public bool isKitePowerEnabled(){
		return kiteEnabled;
		
	}
	public bool destroyKitePower(){
		kiteEnabled = false;
		return kiteEnabled;
	}
	//2x power
	public void manage2XPower(Collider collisionInfo) {

		twoXAquired = true;
		PlayerPrefs.SetInt("isFree2XDoubleFirstInstalled",1);
		collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x,
			collisionInfo.gameObject.transform.position.y,
			gameObject.transform.position.z-newZPos);
		twoXmodel.SetActive(true);
		// Cancelling first makes a repeat pickup restart the full 10 s window instead of letting
		// the older timer end it early.
		CancelInvoke("destroy2XPower");
		Invoke("destroy2XPower", 10f);
	}
	public void destroy4XPower(){
		fourXAquired = false;
		fourXmodel.SetActive(false);

	}
	//4x power
	public void manage4XPower(Collider collisionInfo) {
		fourXAquired = true;
		PlayerPrefs.SetInt("isFree4XMultiplierFirstInstalled",1);
		collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x,
			collisionInfo.gameObject.transform.position.y,
			gameObject.transform.position.z-newZPos);
		fourXmodel.SetActive(true);
		CancelInvoke("destroy4XPower");
		Invoke("destroy4XPower", 10f);
	}
	public void destroy2XPower(){
		twoXAquired = false;
		twoXmodel.SetActive(false);
	}
	/// <summary>
	/// Requires texture to hold at least two entries: index 1 is the magnet skin and index 0 the
	/// normal one.
	/// </summary>
	public void manageMagnetPower(Collider collisionInfo) {
		playerMeshRendererComponent.material.mainTexture = texture[1];
		collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x,
			collisionInfo.gameObject.transform.position.y,
			gameObject.transform.position.z-newZPos);
		attractCoins = true;
		PlayerPrefs.SetInt("isFreeMagnetFirstInstalled",1);
		// Earlier pending timeouts are not cancelled, so the first scheduled onMagnetTimeOut ends
		// the effect.
		Invoke("onMagnetTimeOut",10f);
	}

	public void onMagnetTimeOut(){
		attractCoins = false;
		playerMeshRendererComponent.material.mainTexture= texture[0];
	}

	public bool inMagnetAttracting(){
		return attractCoins;
	}

	/// <summary>
	/// The returned value is always true, because shieldAquired is set just before the return.
	/// </summary>
	public bool manageShieldPower(Collider collisionInfo) {
		print ("helmetPowerObject.isNewGamePlay ()  shield == " + helmetPowerObject.isNewGamePlay ());
		if (helmetPowerObject.isNewGamePlay ()) {
			helmetPowerObject.setNewGamePlay (false);
			helmetPowerObject.doubleTap = true;
		}


		shieldModel.SetActive(true);

		if (PlayerPrefs.GetInt ("isFreeShieldFirstInstalled") == 1) {
			TempPaidPowers ["shield"]=0;
		} 
		PlayerPrefs.SetInt("isFreeShieldFirstInstalled",1);
		collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x,
			collisionInfo.gameObject.transform.position.y,
			gameObject.transform.position.z-newZPos);
		shieldAquired = true;
		disablePanelAndSecuredPowers ("shield");
		CancelInvoke("destroyShieldPower");
		Invoke("destroyShieldPower", 10f);
		return shieldAquired;

	}
	
	
	/// <summary>
	/// Undoes the new-gameplay suspension made at pickup only if doubleTap marks that one was made.
	/// It then re-enables the panel and shows pickups again.
	/// </summary>
	public void destroyShieldPower() {
		if (helmetPowerObject.doubleTap) {
			helmetPowerObject.setNewGamePlay (true);
			helmetPowerObject.doubleTap = false;
		}
		shieldAquired = false;
		shieldModel.SetActive(false);
		activatePanelAndSecuredPowers ();
	}
	public void destroyEyeglassesPower() {
		print ("helmetPowerObject.isNewGamePlay ()  eyeglasses == " + helmetPowerObject.isNewGamePlay ());
		if (helmetPowerObject.doubleTap) {
			helmetPowerObject.setNewGamePlay (true);
			helmetPowerObject.doubleTap = false;
		}

		eyeglassesAquired = false;
		// The coin group is hidden at once, but the hidden obstacle set comes back only 2 s later
		// through DisableCoinsBunch.
		allCoinBunch.SetActive (false);
		eyeGlasesModel.SetActive (false);
		activatePanelAndSecuredPowers ();
		Invoke ("DisableCoinsBunch", 2f);
		obstControlScript.enabled = true;
		obstControlScript.powerIsOnRoad = false;
	}


	/// <summary>
	/// While eyeglasses are active the obstacle control component is disabled, which stops Unity
	/// from calling its Update, and its pickup object is hidden. destroyEyeglassesPower reverses
	/// both after 10 s.
	/// </summary>
	public void manageEyeglassesPower(Collider collisionInfo){
		if (helmetPowerObject.isNewGamePlay ()) {
			helmetPowerObject.setNewGamePlay (false);
			helmetPowerObject.doubleTap = true;
		}

		if (PlayerPrefs.GetInt ("isFreeEyeglassFirstInstalled") == 1) {
			TempPaidPowers ["eyeglass"]=0;
		}
		PlayerPrefs.SetInt("isFreeEyeglassFirstInstalled",1);
		collisionInfo.gameObject.transform.position = new Vector3(collisionInfo.gameObject.transform.position.x,
			collisionInfo.gameObject.transform.position.y,
			gameObject.transform.position.z-newZPos);
		eyeGlasesModel.SetActive(true);
		eyeglassesAquired = true;
		EnableCoinsBunch ();
		eyeglassObject.SetActive (false);
		disablePanelAndSecuredPowers ("eyeglass");
		Invoke ("destroyEyeglassesPower", 10f);
		obstControlScript.enabled = false;
	}


	/// <summary>
	/// Ends every timed effect at once. Each shield and eyeglasses end handler re-enables the
	/// panel, and the kite state is not touched.
	/// </summary>
	public void disablePowerOnClickOfGiveup(){
		destroyShieldPower ();
		onMagnetTimeOut ();
		destroyEyeglassesPower ();
		destroy2XPower ();
		destroy4XPower ();
	}

	public void buttonInteractable(){
		helmetButtonComponent.interactable = true;
		rocketButtonComponent.interactable = true;
		energyDrinkButtonComponent.interactable = true;
	}
	public void buttonNonInteractable(){
		helmetButtonComponent.interactable = false;
		rocketButtonComponent.interactable = false;
		energyDrinkButtonComponent.interactable = false;
	}

	/// <summary>
	/// Each of shield, kite and eyeglass is handled in turn. A free power shows its own object. A
	/// state-0 power shows the other state-1 powers. A state-1 power shows itself and the other
	/// state-1 powers. Example: shield 1, kite 0, eyeglass 2, none free shows only shieldObject.
	/// </summary>
	public void activatePanelAndSecuredPowers(){
		bool kiteStatus = false;
		bool eyeglassStatus = false;
		bool shieldStatus = false;
		buttonInteractable ();
		characterControlObj.buttonPanelVisible ();
		if (powerManagerScriptObj.isFreePower ("shield")) {
			shieldStatus = true;
		} else if (TempPaidPowers ["shield"] == 0) {
			if (TempPaidPowers ["kite"] == 1) {
				kiteObject.SetActive (true);
			}
			if (TempPaidPowers ["eyeglass"] == 1) {
				eyeglassObject.SetActive (true);
			}
		} else if (TempPaidPowers ["shield"] == 1) {
			shieldObject.SetActive (true);
			if (TempPaidPowers ["kite"] == 1) {
				kiteObject.SetActive (true);
			}
			if (TempPaidPowers ["eyeglass"] == 1) {
				eyeglassObject.SetActive (true);
			}
		}
			

			if (shieldStatus) {
			shieldObject.SetActive (true);
			}

			
		if (powerManagerScriptObj.isFreePower ("kite")) {
			kiteStatus = true;
		} else if (TempPaidPowers ["kite"] == 0) {
			if (TempPaidPowers ["shield"] == 1) {
				shieldObject.SetActive (true);
			}
			if (TempPaidPowers ["eyeglass"] == 1) {
				eyeglassObject.SetActive (true);
			}
		} else if (TempPaidPowers ["kite"] == 1) {
			kiteObject.SetActive (true);
			if (TempPaidPowers ["shield"] == 1) {
				shieldObject.SetActive (true);
			}
			if (TempPaidPowers ["eyeglass"] == 1) {
				eyeglassObject.SetActive (true);
			}
		}


			if (kiteStatus) {
			kiteObject.SetActive (true);
			}

		if (powerManagerScriptObj.isFreePower ("eyeglass")) {
			eyeglassStatus = true;
		} else if (TempPaidPowers ["eyeglass"] == 0) {
			if (TempPaidPowers ["shield"] == 1) {
				shieldObject.SetActive (true);
			}
			if (TempPaidPowers ["kite"] == 1) {
				kiteObject.SetActive (true);
			}
		} else if (TempPaidPowers ["eyeglass"] == 1) {
			eyeglassObject.SetActive (true);
			if (TempPaidPowers ["shield"] == 1) {
				shieldObject.SetActive (true);
			}
			if (TempPaidPowers ["kite"] == 1) {
				kiteObject.SetActive (true);
			}
		}

			if (eyeglassStatus) {
					eyeglassObject.SetActive (true);
		}
	}

	/// <summary>
	/// Used on pickup of a protected power, which locks the three buttons, hides the button panel
	/// and hides the other protected pickups.
	/// </summary>
	public void disablePanelAndSecuredPowers(string currentPowerTag){
		buttonNonInteractable ();
		characterControlObj.buttonPanelInvisible ();
		disableSecuredPowers (currentPowerTag);
	}

//disable the rest of kite,shield and eyeglass
	public void disableSecuredPowers(string currentPowerTag){

		if (eyeglassPower != null && !currentPowerTag.Equals ("eyeglass")) {
			eyeglassPower.SetActive (false);
		}
		if (shieldPower != null && !currentPowerTag.Equals ("shield")) {
			shieldPower.SetActive (false);
		}
		if (kitePower != null && !currentPowerTag.Equals ("kite")) {
			kitePower.SetActive (false);
		}
	}

	//enable protected powers
	public void enableSecuredPowers(){
		Dictionary<string, int> activePowers = powerManagerScriptObj.getActivePowers ();
		if (activePowers ["shield"] == 1) {
			if (powerManagerScriptObj.isFreePower ("shield")) {
				TempPaidPowers.Add ("shield", 2);
			} else {
				TempPaidPowers.Add ("shield", 1);
			}
		} else {
			TempPaidPowers.Add ("shield", 2);
		}

		if (activePowers ["kite"] == 1) {
			if (powerManagerScriptObj.isFreePower ("kite")) {
				TempPaidPowers.Add ("kite", 2);
			} else {
				TempPaidPowers.Add ("kite", 1);
			}
		} else {
			TempPaidPowers.Add ("kite", 2);
		}

		if (activePowers ["eyeglass"] == 1) {
			if (powerManagerScriptObj.isFreePower ("eyeglass")) {
				TempPaidPowers.Add ("eyeglass", 2);
			} else {
				TempPaidPowers.Add ("eyeglass", 1);
			}
		} else {
			TempPaidPowers.Add ("eyeglass", 2);
		}
	}
	
}
