/*
 * Builds each scene in code and registers its builder under the name the load command uses. A
 * builder first creates the objects, adding script components, then assigns the scripts' fields so
 * that scripts sharing a panel, label or model hold the same object, and attaches button listeners
 * that call script methods. The settings panel is built by one method for both scenes, with a
 * close action that differs per scene. Art is loaded by name through Resources.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code on the engine stand-in as the editor's scenes would hold
/// them: the objects, the components, the fields that the scripts read and the buttons' listeners.
/// Art is a blank placeholder.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		// These are the names the load command takes; Host loads GameScene when it is given no
		// argument.
		Engine.RegisterScene ("GameScene", BuildGameScene);
		Engine.RegisterScene ("StartScene", BuildStartScene);
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject o = new GameObject (name);
		// A null parent leaves the object at the root; a null tag keeps the tag the new object
		// already has.
		o.transform.parent = parent?.transform;
		o.tag = tag ?? o.tag;
		// Activation is set last so objects passed active: false start inactive; such objects, and
		// children of inactive ones, are left out of show's listing and refused by click and hit
		// until a script activates them.
		o.SetActive (active);
		return o;
	}

	static Text Label (string name, GameObject parent)
	{
		return Obj (name, parent).AddComponent<Text> ();
	}

	static GameObject Btn (string name, GameObject parent, params Action[] listeners)
	{
		GameObject o = Picture (name, parent);
		Button button = o.AddComponent<Button> ();
		// Listeners are added in argument order, so pauseSettings runs menus.gameSettings before
		// settings.Setting.
		foreach (Action listener in listeners) {
			button.onClick.AddListener (listener);
		}
		return o;
	}

	static GameObject Picture (string name, GameObject parent)
	{
		GameObject o = Obj (name, parent);
		o.AddComponent<Image> ();
		return o;
	}

	static T Art<T> (string name) where T : UnityEngine.Object, new()
	{
		return Resources.Load<T> (name);
	}

	/// <summary>
	/// An object on the road, placed in a lane by its index, with a collider for the player to hit.
	/// </summary>
	static GameObject Roadside (string name, GameObject parent, int index, bool active, string tag = null)
	{
		GameObject o = Obj (name, parent, active, tag);
		// The lane is index mod 3, centered: indexes 0, 1 and 2 give x = -5.2, 0 and 5.2, and 3
		// wraps back to -5.2; y and z stay 0.
		o.transform.position = new Vector3 ((index % 3 - 1) * 5.2f, 0, 0);
		// The BoxCollider is what the player's trigger handler receives as other; the Renderer
		// gives show a texture line.
		o.AddComponent<BoxCollider> ();
		o.AddComponent<Renderer> ();
		return o;
	}

	static void BuildGameScene ()
	{
		GameObject player = Obj ("Player");
		Rigidbody body = player.AddComponent<Rigidbody> ();
		body.useGravity = false;
		Animator runnerAnimator = player.AddComponent<Animator> ();
		runnerAnimator.rootVelocity = new Vector3 (0, 0, 2.5f);
		runnerAnimator.eventParameter = "speed";
		runnerAnimator.eventValue = 2;
		runnerAnimator.eventClipLength = 0.8f;
		runnerAnimator.eventMessage = "OnJumpAnimationEnd";
		// The player's collider lets ContinueOrGameOver, added below on the same object, react in
		// OnTriggerEnter to coins, pickups and obstacles.
		player.AddComponent<BoxCollider> ();
		CharacterControl character = player.AddComponent<CharacterControl> ();
		CoinsManagement coins = player.AddComponent<CoinsManagement> ();
		ScoreManagement scores = player.AddComponent<ScoreManagement> ();
		DiamondManagement diamonds = player.AddComponent<DiamondManagement> ();
		RocketAndGlider flight = player.AddComponent<RocketAndGlider> ();
		EnergyDrink drink = player.AddComponent<EnergyDrink> ();
		ContinueOrGameOver crash = player.AddComponent<ContinueOrGameOver> ();
		AddPowersScript addPowers = player.AddComponent<AddPowersScript> ();
		ObstaclesControlScript road = player.AddComponent<ObstaclesControlScript> ();

		Obj ("model", player).AddComponent<Animator> ().avatar = Art<Avatar> ("runnerAvatar");
		GameObject mesh = Obj ("characterMesh", player);
		// This texture is read back as the first entry of addPowers.texture, beside the
		// magnetRunner art, so it must be set before that line.
		mesh.AddComponent<Renderer> ().material.mainTexture = Art<Texture> ("runner");
		GameObject helmet = Obj ("helmet", player, false);
		helmet.AddComponent<Renderer> ();
		// The tagged CoinSpark child becomes coins.coinSpark; ContinueOrGameOver calls
		// coinDetectionWithSparkEffect on every contact with a "coin"-tagged object.
		GameObject spark = Obj ("CoinSpark", player, true, "CoinSpark");
		spark.AddComponent<ParticleSystem> ();

		GameObject controller = Obj ("GameController");
		PowerManagerScript powerManager = controller.AddComponent<PowerManagerScript> ();
		HelmetPower helmetPower = controller.AddComponent<HelmetPower> ();
		RocketPower rocketPower = controller.AddComponent<RocketPower> ();
		CountdownScript countdown = controller.AddComponent<CountdownScript> ();
		Adds_UI_navigation menus = controller.AddComponent<Adds_UI_navigation> ();
		SettingsScript settings = controller.AddComponent<SettingsScript> ();
		AudioSource music = controller.AddComponent<AudioSource> ();

		// The road: static obstacles (slot 14 for a pickup, extraSet its fallback), dynamic ones
		// that move toward the player, the six pickups and the coins.
		GameObject staticSet = Obj ("staticSet");
		// All 15 static and 6 dynamic obstacles start inactive under active parent sets; their
		// "obstacle" tag is what ContinueOrGameOver tests for a crash, and indexes 0 to 14 cycle
		// the three lanes five times.
		GameObject[] staticObstacles = Enumerable.Range (0, 15).Select (i => Roadside ("static" + i, staticSet, i, false, "obstacle")).ToArray ();
		GameObject dynamicSet = Obj ("dynamicSet");
		GameObject[] dynamicObstacles = Enumerable.Range (0, 6).Select (i => Roadside ("dynamic" + i, dynamicSet, i, false, "obstacle")).ToArray ();
		foreach (GameObject o in dynamicObstacles) {
			o.AddComponent<TranslateObject> ().moveSpeed = 5;
		}
		string[] pickupNames = { "kite", "twox", "eyeglass", "fourx", "shield", "magnet" };
		// The names must equal those ContinueOrGameOver compares and PowerManagerScript keeps in
		// powers: activatePowerObjects indexes its six-entry dictionary by each pickup's name, and
		// another name throws. The pickups are active root objects in lanes -5.2, 0, 5.2, -5.2, 0,
		// 5.2.
		GameObject[] pickups = pickupNames.Select ((name, i) => Roadside (name, null, i, true)).ToArray ();
		GameObject coinBunch = Obj ("coinBunch", null, false);
		// The five bunch coins sit under the inactive coinBunch in lanes -5.2, 0, 5.2, -5.2, 0,
		// and are handed to addPowers as coin and allCoinBunch.
		GameObject[] bunchCoins = Enumerable.Range (0, 5).Select (i => Roadside ("coin", coinBunch, i, true, "coin")).ToArray ();
		GameObject[] roadCoins = Enumerable.Range (0, 3).Select (i => Roadside ("coin", null, 1, true, "coin")).ToArray ();
		for (int i = 0; i < roadCoins.Length; i++) {
			// This replaces the whole position, lane x included, putting the three road coins in
			// the middle lane at z = 20, 30 and 40.
			roadCoins [i].transform.position = new Vector3 (0, 0, 20 + 10 * i);
		}
		foreach (GameObject coin in bunchCoins.Concat (roadCoins)) {
			coin.AddComponent<CoinRotate> ();
		}

		// The UI.
		GameObject scoresPanel = Obj ("scoresPanel", null, false);
		Text scoreCount = Label ("scoreCount", scoresPanel);
		Text coinCount = Label ("coinCount", scoresPanel);
		Btn ("pause", scoresPanel, menus.pauseGame);
		GameObject powersPanel = Obj ("powersPanel", null, false);
		Animator panelAnimator = powersPanel.AddComponent<Animator> ();
		GameObject helmetButton = Btn ("helmetButton", powersPanel, helmetPower.helmetButtonOnClick);
		GameObject rocketButton = Btn ("rocketButton", powersPanel, rocketPower.rocketButtonOnClick);
		GameObject drinkButton = Btn ("energyDrinkButton", powersPanel, drink.energyDrinkOnClick);
		// The three power buttons are also deactivated one by one, so activating powersPanel alone
		// leaves them hidden.
		foreach (GameObject button in new [] { helmetButton, rocketButton, drinkButton }) {
			button.SetActive (false);
		}
		// The countdown label is an active root GUIText, so show lists it while it is enabled.
		GUIText countdownText = Obj ("countdown").AddComponent<GUIText> ();

		GameObject pauseMenu = Obj ("pauseMenu", null, false);
		GameObject continueMenu = Obj ("continueMenu", null, false);
		GameObject settingsMenu = Obj ("settingsMenu", null, false);
		GameObject exitMenu = Obj ("exitMenu", null, false);
		Btn ("pauseContinue", pauseMenu, menus.continueGame);
		Btn ("pauseSettings", pauseMenu, menus.gameSettings, settings.Setting);
		Btn ("pauseHome", pauseMenu, menus.homeScene);
		// Continue runs the countdown's playContinue and then hides the continue menu itself.
		Btn ("continue", continueMenu, countdown.playContinue, () => continueMenu.SetActive (false));
		// Give up calls menus.exitGame, then crash.giveUp; giveUp returns at once after its first
		// call, so repeated presses add the run's coins to the total only once.
		Btn ("giveUp", continueMenu, menus.exitGame, crash.giveUp);
		Btn ("playAgain", exitMenu, menus.playGameAgain);
		Btn ("exitHome", exitMenu, menus.homeScene);
		GameObject messagePanel = Obj ("messagePanel", null, false);
		Text message = Label ("message", messagePanel);
		// The game scene's ok only hides the message panel; the start scene's ok calls
		// powers.OnOKClicked instead.
		Btn ("ok", messagePanel, () => messagePanel.SetActive (false));
		BuildSettings (settings, settingsMenu, messagePanel, message, menus.closeGameSettings);

		// Several scripts point at one shared object: continueMenu, for instance, is both
		// character.continuePanel and crash.continuePanel.
		character.continuePanel = continueMenu;
		character.exitPanel = exitMenu;
		character.pausePanel = pauseMenu;
		character.countDownscriptObj = countdown;
		character.continueOrGameoverObj = crash;
		character.rocketAndGlider = flight;
		character.powersScriptObject = addPowers;
		character.helmetPowerObject = helmetPower;
		character.coinManagementobj = coins;
		character.scoreCountText = scoreCount;
		character.coinCountText = coinCount;
		character.scoreManagementScriptObj = scores;
		character.diamondManagementObj = diamonds;
		character.powerPanelAnimator = panelAnimator;
		character.powerManagerScriptObject = powerManager;
		character.jumpClip = Art<AudioClip> ("jump");
		character.obstaclesControlScriptObj = road;

		coins.coinSpark = spark;
		coins.coinSound = Art<AudioClip> ("coin");

		flight.addPowerScriptObject = addPowers;
		flight.rocketPowerObject = rocketPower;
		flight.helmetPowerObject = helmetPower;
		// The kite and rocket shown at the start of a flight are the bodies hidden at its end.
		flight.kiteBody = Obj ("kiteModel", player, false);
		flight.rocketBody = Obj ("rocketModel", player, false);
		flight.characterControlObj = character;
		flight.continueOrGameOverObj = crash;

		drink.energyDrinkBtn = drinkButton;
		drink.player = player;
		drink.powersScriptObject = addPowers;
		drink.helmetPowerObject = helmetPower;

		// On a hit with an obstacle, without the shield, the energy drink or an active helmet,
		// crash sets Time.timeScale to 0 and activates this panel.
		crash.continuePanel = continueMenu;
		crash.addPowerScriptObject = addPowers;
		crash.coinManagementObj = coins;
		crash.scoreManagementScriptObj = scores;
		crash.characterControlObj = character;
		crash.energyDrinkObject = drink;
		crash.helmetPowerObject = helmetPower;
		crash.rocketPowerObject = rocketPower;

		addPowers.player = player;
		addPowers.shieldModel = Obj ("shieldModel", player, false);
		addPowers.magnetModel = Obj ("magnetModel", player, false);
		addPowers.eyeGlasesModel = Obj ("eyeglassesModel", player, false);
		// addPowers.kiteModel is the same object as flight.kiteBody, and rocketPower.rocketModel
		// below is flight.rocketBody.
		addPowers.kiteModel = flight.kiteBody;
		addPowers.fourXmodel = Obj ("fourXModel", player, false);
		addPowers.twoXmodel = Obj ("twoXModel", player, false);
		addPowers.characterSkinnedMesh = mesh;
		addPowers.helmetButton = helmetButton;
		addPowers.rocketButton = rocketButton;
		addPowers.energyDrinkButton = drinkButton;
		addPowers.texture = new [] { mesh.GetComponent<Renderer> ().material.mainTexture, Art<Texture> ("magnetRunner") };
		addPowers.coin = bunchCoins;
		addPowers.allCoinBunch = coinBunch;
		addPowers.powerManagerScriptObj = powerManager;
		addPowers.characterControlObj = character;
		addPowers.staticSet = staticSet;
		addPowers.dynamicSet = dynamicSet;
		addPowers.helmetPowerObject = helmetPower;
		// Indexes 0, 2 and 4 are kite, eyeglass and shield in pickupNames; reordering that array
		// changes which pickup each field gets.
		addPowers.kiteObject = addPowers.kitePower = pickups [0];
		addPowers.eyeglassObject = addPowers.eyeglassPower = pickups [2];
		addPowers.shieldObject = addPowers.shieldPower = pickups [4];
		addPowers.rocketPowerObject = rocketPower;

		// road gets the static array that holds extraSet at its last index, and the same pickups
		// that powerManager activates by name.
		road.staticObstacles = staticObstacles;
		road.extraSet = staticObstacles [14];
		road.dynamicObstacles = dynamicObstacles;
		road.powersArray = pickups;
		road.seconds = 1;
		road.zDistance = 60;
		road.PlayerObject = player;
		road.powerManagerScriptObject = powerManager;
		road.addPowerScriptObject = addPowers;
		road.helmetPowerObject = helmetPower;

		powerManager.powerObjects = pickups;
		powerManager.helmetPowerObject = helmetPower;
		powerManager.rocketPowerObject = rocketPower;
		powerManager.energyDrinkObject = drink;

		helmetPower.helmetButton = helmetButton;
		helmetPower.helmet = helmet;
		// Entries 0 to 3 hold the grade1 to grade4 helmet textures; HelmetPowerStore keeps the
		// helmetgrade preference between 0 and 4.
		helmetPower.helmetTexture = Enumerable.Range (1, 4).Select (i => Art<Texture> ("grade" + i + "HelmetTexture")).ToArray ();
		helmetPower.powersScriptObject = addPowers;

		rocketPower.rocketButton = rocketButton;
		rocketPower.energyDrinkBtn = drinkButton;
		rocketPower.helmetButton = helmetButton;
		rocketPower.rocketModel = flight.rocketBody;
		rocketPower.powersScriptObject = addPowers;
		rocketPower.helmetPowerObject = helmetPower;

		countdown.character = player;
		countdown.scoresPanel = scoresPanel;
		countdown.powersPanel = powersPanel;
		countdown.continueOrGameovrObj = countdown.continueOrGameOverObj = crash;
		countdown.countMax = 3;
		countdown.guiTextCountdown = countdownText;
		countdown.obstaclesControlScript = road;
		countdown.addPowerScriptObject = addPowers;
		countdown.bgMusic = music;

		// menus gets the panels its listeners open and close, the settings menu through the
		// settingdMenu field.
		menus.pauseMenu = pauseMenu;
		menus.continueMenu = continueMenu;
		menus.settingdMenu = settingsMenu;
		menus.scoresmenu = scoresPanel;
		menus.exitMenu = exitMenu;
	}

	/// <summary>
	/// The settings panel of either scene, with its buttons, sprites and the shared message panel.
	/// </summary>
	static void BuildSettings (SettingsScript settings, GameObject panel, GameObject messagePanel, Text message, Action close)
	{
		settings.sound = Btn ("sound", panel, settings.SoundOnOff);
		settings.Music = Btn ("music", panel, settings.MusicOnOff);
		settings.facebook = Btn ("facebook", panel, settings.facebookLoginAndLogout);
		settings.Leaderboard = Btn ("leaderboard", panel, settings.LeaderboardOnOff);
		Btn ("closeSettings", panel, close);
		settings.ON = Art<Sprite> ("ON");
		settings.OFF = Art<Sprite> ("OFF");
		settings.settings = panel;
		// The toast label is an active child of the panel, so it shows whenever the panel does;
		// message and messagePanel are the scene's shared ones.
		settings.settingsToast = Label ("settingsToast", panel);
		settings.notEnoughBaltext = message;
		settings.cannotPurchasePanel = messagePanel;
	}

	static void BuildStartScene ()
	{
		// One ShopController object hosts every start-scene script, so the references below point
		// at components on that object.
		GameObject shop = Obj ("ShopController");
		ChangeTabScript tabs = shop.AddComponent<ChangeTabScript> ();
		PowersScript powers = shop.AddComponent<PowersScript> ();
		HelmetPowerStore helmetStore = shop.AddComponent<HelmetPowerStore> ();
		RocketPowerStore rocketStore = shop.AddComponent<RocketPowerStore> ();
		StoreScript store = shop.AddComponent<StoreScript> ();
		FreebiesScript freebies = shop.AddComponent<FreebiesScript> ();
		TapjoySample tapjoy = shop.AddComponent<TapjoySample> ();
		SettingsScript settings = shop.AddComponent<SettingsScript> ();
		CoinsManagement coins = shop.AddComponent<CoinsManagement> ();
		DiamondManagement diamonds = shop.AddComponent<DiamondManagement> ();
		PowerManagerScript powerManager = shop.AddComponent<PowerManagerScript> ();
		// This scene has no player, so the spark for coins is a separate, untagged root object
		// with its own ParticleSystem.
		coins.coinSpark = Obj ("CoinSpark");
		coins.coinSpark.AddComponent<ParticleSystem> ();

		Text coinCount = Label ("coinCount", null);
		Text diamondCount = Label ("diamondCount", null);
		GameObject messagePanel = Obj ("messagePanel", null, false);
		Text message = Label ("message", messagePanel);
		Btn ("ok", messagePanel, powers.OnOKClicked);

		// The three tabs and their panels.
		GameObject powerPanel = Obj ("powerPanel");
		// The power panel starts active and the store and freebies panels inactive, so the scene
		// opens on the power panel; each tab gets a normal and a pressed sprite.
		GameObject storePanel = Obj ("storePanel", null, false);
		GameObject freebiesPanel = Obj ("freebiesPanel", null, false);
		tabs.Power = Btn ("powerTab", null, tabs.OnclickPower);
		// The store tab also calls powers.shop_tab after tabs.OnclickStore.
		tabs.Store = Btn ("storeTab", null, tabs.OnclickStore, powers.shop_tab);
		tabs.Freebies = Btn ("freebiesTab", null, tabs.OnclickFreebies);
		tabs.powerPanel = powerPanel;
		tabs.storePanel = storePanel;
		tabs.freebiesPanel = freebiesPanel;
		tabs.powerSprite = Art<Sprite> ("powerTab");
		tabs.storeSprite = Art<Sprite> ("storeTab");
		tabs.freebiesSprite = Art<Sprite> ("freebiesTab");
		tabs.powerPressedSprite = Art<Sprite> ("powerTabPressed");
		tabs.storePressedSprite = Art<Sprite> ("storeTabPressed");
		tabs.freebiesPressedSprite = Art<Sprite> ("freebiesTabPressed");

		// The powers tab's purchases, and the store tab's helmet and rocket grades.
		Btn ("buyEyeglasses", powerPanel, powers.OnPurchaseEyeglasses);
		Btn ("buyMagnet", powerPanel, powers.OnPurchaseMagneticBag);
		Btn ("buy2X", powerPanel, powers.OnPurchase2XDoubleUp);
		Btn ("buy4X", powerPanel, powers.OnPurchase4XMultiplier);
		Btn ("buyShield", powerPanel, powers.OnPurchaseShield);
		Btn ("buyGlider", powerPanel, powers.OnPurchaseGlider);
		Btn ("buyEnergyDrink", powerPanel, powers.OnPurchaseEnergyDrink);
		Btn ("buyHelmet", storePanel, powers.OnPurchaseHelmet);
		Btn ("buyRocket", storePanel, powers.OnPurchaseRocketHelmet);
		GameObject helmetPicture = Picture ("helmetPicture", storePanel);
		GameObject rocketPicture = Picture ("rocketPicture", storePanel);

		// The top-up panels.
		GameObject diamondsPurchase = Obj ("diamondsPurchase", null, false);
		// diamondBanner is both powers.diamondPurchaseTexture and
		// rocketStore.rocketPurchaseTexture, and coinBanner is both powers.coinPurchaseTexture and
		// helmetStore.helmetPurchaseTexture, so whichever script last sets a banner's sprite
		// decides what its panel shows.
		GameObject diamondBanner = Picture ("diamondBanner", diamondsPurchase);
		Btn ("buyDiamonds", diamondsPurchase, rocketStore.rocketSpriteName);
		Btn ("closeDiamonds", diamondsPurchase, rocketStore.diamondsInAppPurchaseClose);
		GameObject coinsPurchase = Obj ("coinsPurchase", null, false);
		GameObject coinBanner = Picture ("coinBanner", coinsPurchase);
		// buyCoins runs helmetStore.helmetSpriteName, which passes store.coinAndDiamonds the
		// powers sprite name while powers.fromPower is set, else the banner name chosen by
		// helmetPowerClick, which clears fromPower before showing coinsPurchase.
		Btn ("buyCoins", coinsPurchase, helmetStore.helmetSpriteName);
		Btn ("closeCoins", coinsPurchase, () => coinsPurchase.SetActive (false));

		// The freebies tab and the shop popup.
		GameObject shopPopup = Obj ("shopPopup", null, false);
		Btn ("closeShop", shopPopup, freebies.OnCloseClicked);
		freebies.playAdButton = Btn ("watchVideo", freebiesPanel, freebies.OnWatchVideoClicked);
		Btn ("shop", freebiesPanel, freebies.OnShopClicked);
		freebies.fbButton = Btn ("fbShare", freebiesPanel, freebies.OnClickOfFBShare);

		GameObject settingsPanel = Obj ("settingsPanel", null, false);
		// The settings button is a root object; its panel closes through
		// settings.OnpressSettingsCloseBtn rather than the game scene's menus.
		Btn ("settings", null, settings.Setting);
		BuildSettings (settings, settingsPanel, messagePanel, message, settings.OnpressSettingsCloseBtn);

		// powers, helmetStore, rocketStore, store and freebies all report through the same message
		// label and panel.
		powers.notEnoughBaltext = message;
		powers.cannotPurchasePanel = messagePanel;
		powers.coinCountText = coinCount;
		powers.diamondCountText = diamondCount;
		powers.helmetpowerStoreObject = helmetStore;
		powers.rocketpowerStoreObject = rocketStore;
		powers.powerManagerScriptObject = powerManager;
		powers.diamondPurchaseTexture = diamondBanner;
		powers.diamondsPurchase = diamondsPurchase;
		powers.coinPurchaseTexture = coinBanner;
		powers.coinsPurchase = coinsPurchase;
		powers.coinsManagementScriptObj = coins;
		powers.diamondManagementObj = diamonds;
		powers.storeObject = store;

		helmetStore.storeObject = store;
		helmetStore.helmetPurchaseTexture = coinBanner;
		helmetStore.coinsPurchase = coinsPurchase;
		helmetStore.helmetTexture = helmetPicture;
		helmetStore.cannotPurchasePanel = messagePanel;
		helmetStore.notEnoughBaltext = message;
		helmetStore.coinsManagementObj = coins;
		helmetStore.powerScriptObject = powers;

		rocketStore.storeObject = store;
		rocketStore.rocketPurchaseTexture = diamondBanner;
		rocketStore.diamondsPurchase = diamondsPurchase;
		rocketStore.rocketTexture = rocketPicture;
		rocketStore.cannotPurchasePanel = messagePanel;
		rocketStore.notEnoughBaltext = message;
		rocketStore.diamondManagementObj = diamonds;
		rocketStore.powerScriptObject = powers;

		store.cannotPurchasePanel = messagePanel;
		store.notEnoughBaltext = message;
		store.diamondManagementObj = diamonds;
		store.coinsManagementObj = coins;

		freebies.coinCountText = coinCount;
		freebies.diamondCountText = diamondCount;
		freebies.shopPopup = shopPopup;
		freebies.helmetPowerStoreObject = helmetStore;
		freebies.rocketPowerStoreObject = rocketStore;
		freebies.diamondManagementObj = diamonds;
		freebies.coinManagemnetObj = coins;
		freebies.notEnoughBaltext = message;
		freebies.cannotPurchasePanel = messagePanel;
		freebies.fbInactiveSprite = Art<Sprite> ("fbInactive");
		freebies.TapjoySampleObject = tapjoy;

		tapjoy.diamondManagementObj = diamonds;
	}
}
