using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.UI;

public class FreebiesScript : MonoBehaviour {
	
	[SerializeField] private string gameID;
	public Text coinCountText;
	public Text diamondCountText;
	public Text infoText;

	public GameObject shopPopup;
	public HelmetPowerStore helmetPowerStoreObject;
	public RocketPowerStore rocketPowerStoreObject;
	public DiamondManagement diamondManagementObj;
	public CoinsManagement coinManagemnetObj;

	public Text notEnoughBaltext;
	public GameObject cannotPurchasePanel;

	public bool videoAvail = true;

	int i=0;

	int j;

	public Sprite fbInactiveSprite;
	public GameObject fbButton;

	public GameObject playAdButton;

	public string appVersion = "2.2";
	
	public string appId ;
	public string zoneId ;


    public TapjoySample TapjoySampleObject;


	void Awake()
	{
		Debug.Log (" Freebies Awake called------------------------.");
		
		Debug.Log ("START OF APP CONTROLLER-------------------------");

        gameID = "YOUR_UNITY_ADS_GAME_ID";
        Advertisement.Initialize( gameID, false);
        Vungle.init( "YOUR_VUNGLE_ANDROID_APP_ID", "YOUR_VUNGLE_IOS_APP_ID" );

        ConfigureZoneString();
        AdColony.Configure( appVersion, appId, new string[] { zoneId } );

        AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;
        AdColony.OnV4VCResult = OnV4VCResult;


        // checks if power btn is pressed in lease board activity
        int powerPressed = PlayerPrefs.GetInt("PowerPressed");
        if (powerPressed==1)
        {
            print("PowerPressed in scene 1----------" + powerPressed);
            PlayerPrefs.SetInt("PowerPressed", 0);
            print("PowerPressed in scene 1----------" + powerPressed);
            OnShopClicked();
        }
    }
		

	
	
	// Update is called once per frame
	void Update () {
        coinCountText.text = string.Empty + coinManagemnetObj.getTotalNumberOfCoins();
		diamondCountText.text = string.Empty + diamondManagementObj.getTotalNumberOfdiamonds();

		// add coins if user posted message in facebook
		if (PlayerPrefs.GetInt ("FacebookMessagePosted") == 1 && i == 0) {
            coinManagemnetObj.addCoinsToTotalNumberOfCoins(100);
            coinCountText.text = string.Empty + coinManagemnetObj.getTotalNumberOfCoins();
			i++;
			Image btnSpriteFB = fbButton.GetComponent<Image> ();
			btnSpriteFB.sprite = fbInactiveSprite;
			PlayerPrefs.SetInt ("FacebookMessagePosted", 0);
		}

	}

	public void OnWatchVideoClicked()
	{
		Debug.Log (" triggered playing a videoads.");


		if (Advertisement.isReady ())
		{
			Debug.Log (" triggered playing a video ad from Unity ads trng to show.");
			
			Debug.Log(" <<<<<<<<<<<........................>>>>>>>>>>>>>>>>>>>>>>");
			
			ShowAd("rewardedVideoZone");
			Debug.Log (" triggered playing a video ad from Unity ads.");
		}

		else if (Vungle.isAdvertAvailable ())
		{
			Vungle.playAd(false, string.Empty);
			
			Debug.Log(" triggered playing a video ad from  vungle ad");
		}

        else if (AdColony.IsVideoAvailable( zoneId ) )
        {
            Debug.Log(" triggered playing a video ad from Adcolony.");

            AdColony.ShowV4VC(false,zoneId);
        }

		else
		{
			// NOTHING TO PLAY 
			notEnoughBaltext.text= "No video Ads Available.";
			cannotPurchasePanel.SetActive(true);
		}
	}

	void OnEnable()
	{
		//Subscribes to methods
		Vungle.onAdStartedEvent += onAdStartedEvent;
		Vungle.onAdEndedEvent += onAdEndedEvent;
		Vungle.onAdViewedEvent += onAdViewedEvent;
		Vungle.onCachedAdAvailableEvent += onCachedAdAvailableEvent;
	}

	void OnDisable()
	{
		//Unsubscribe methods
		Vungle.onAdStartedEvent -= onAdStartedEvent;
		Vungle.onAdEndedEvent -= onAdEndedEvent;
		Vungle.onAdViewedEvent -= onAdViewedEvent;
		Vungle.onCachedAdAvailableEvent -= onCachedAdAvailableEvent;
	}

	void onAdStartedEvent()
	{
		Debug.Log("onAdStartedEvent");
	}

	void onAdEndedEvent()
	{
		Debug.Log("onAdEndedEvent");
	}
	
	void onAdViewedEvent(double watched, double length)
	{
        coinManagemnetObj.addCoinsToTotalNumberOfCoins(100);
        coinCountText.text = string.Empty + coinManagemnetObj.getTotalNumberOfCoins();
		Debug.Log("onAdViewedEvent. watched:+++++++++++++ "+watched+", length: "+length);
	}

	void onCachedAdAvailableEvent()
	{
		Debug.Log("onCachedAdAvailableEvent");
	}



	public void ShowAd(string zone="")
	{
		// If the empty string is passed to Advertisement.show(),the default
		// zone will be displayed.
		if (string.Equals(zone, string.Empty))
		{
			zone = null;
		}

		// Optional ShowOptions callback
		ShowOptions opts = new ShowOptions();
		opts.resultCallback = AdCallbackhandler;
		
		// zone 'rewardedVideoZone' is set up on the Unity Ads website.
		if (Advertisement.isReady(zone))
		{
			Advertisement.Show(zone, opts);
		}
	}
	
	private void AdCallbackhandler(ShowResult result)
	{
		Debug.Log ("AdCallbackhandler Rewarding player.................>>>>..");
		switch (result)
		{

		case ShowResult.Finished:
			Debug.Log("Ad Finished. Rewarding player...");
            coinManagemnetObj.addCoinsToTotalNumberOfCoins(100);
			coinCountText.text = string.Empty + coinManagemnetObj.getTotalNumberOfCoins();
			
			break;
		case ShowResult.Skipped:
			Debug.Log("Ad skipped. Son, I am dissapointed in you");
			break;
		case ShowResult.Failed:
			Debug.Log("I swear this has never happened to me before");
			break;
		}
	}
	
	private IEnumerator WaitForAd()
	{
		float currentTimeScale = Time.timeScale;
		Time.timeScale = 0f;
		
		yield return null;
		
		while (Advertisement.isShowing)
		{
			yield return null;
		}
		
		Time.timeScale = currentTimeScale;
	}


	public void ConfigureZoneString()
	{
		#if UNITY_IOS                        
		appId = "YOUR_ADCOLONY_IOS_APP_ID";
		zoneId = "YOUR_ADCOLONY_IOS_ZONE_ID";
		#elif UNITY_ANDROID
		appId = "YOUR_ADCOLONY_ANDROID_APP_ID";
		zoneId = "YOUR_ADCOLONY_ANDROID_ZONE_ID";
		#else
		appId = "YOUR_ADCOLONY_ANDROID_APP_ID";
		zoneId = "YOUR_ADCOLONY_ANDROID_ZONE_ID";
		#endif
	}

	public void OnAdAvailabilityChange( bool available, string zoneIdChanged )
	{
		if(available && zoneId == zoneIdChanged )
		{
		}
	}
	
	public void OnV4VCResult( bool success, string name, int amount )
	{
		Debug.Log ("On Video Finished------------------------------------------------>");
		if (success) {
			// adcolony
			Debug.Log ("ad_was_shown------------------------------------------------>"+success);
            coinManagemnetObj.addCoinsToTotalNumberOfCoins(100);
            coinCountText.text = string.Empty + coinManagemnetObj.getTotalNumberOfCoins();
		} 
		else {
			Debug.Log("ad_was_shown*************************************************>"+success);}
		}
	


	private void activatePlayVideoButton()
	{
		playAdButton.GetComponent<Button>().interactable = true;
	}








	public void OnShopClicked()
	{
		shopPopup.SetActive (true);


        int isAppFirstInstalled = PlayerPrefs.GetInt("isAppFirstInstalled");
        print("isAppFirstInstalled--------->");
        if (isAppFirstInstalled == 0)
        {
            print("isAppFirstInstalled---------> " + isAppFirstInstalled);
            TapjoySampleObject.CallTapjoyMethodFirst();
        }
        else
        {
            print("isAppFirstInstalled---------> " + isAppFirstInstalled);
            TapjoySampleObject.AddTapjoyDiamondsToTotalDiamonds();
        }




        // to change helmet sprite
        int helmetLevelCount = PlayerPrefs.GetInt ("helmetgrade");

		//Helmet Texture
		Image helmetTextureImage = helmetPowerStoreObject.helmetTexture.GetComponent<Image> ();
		
		string spriteNameForHelmet;
		if (helmetLevelCount < 4)
		{
			spriteNameForHelmet = helmetPowerStoreObject.getHelmetBannerName (helmetLevelCount+1);
		}
		else
		{
			spriteNameForHelmet = helmetPowerStoreObject.getHelmetBannerName (helmetLevelCount);
		}
		
		Debug.Log ("spriteName: " + spriteNameForHelmet);
		helmetPowerStoreObject.spriteImage = Resources.Load<Sprite> (spriteNameForHelmet);
		helmetTextureImage.sprite = helmetPowerStoreObject.spriteImage;

		// to change rocket sprite
		int rocketLevelCount = PlayerPrefs.GetInt ("rocketgrade");

		//Rocket Texture
		Image rocketTextureImage = rocketPowerStoreObject.rocketTexture.GetComponent<Image> ();

		string rocketSpriteName;

		if (rocketLevelCount < 2) {

			Debug.Log ("rocketLevelCount in unibill in if " + rocketLevelCount);
			rocketSpriteName = rocketPowerStoreObject.getRocketStoreSpriteTexture (rocketLevelCount + 1);
				} else {
			Debug.Log ("rocketLevelCount in unibill in else " + rocketLevelCount);
			rocketSpriteName = rocketPowerStoreObject.getRocketStoreSpriteTexture (rocketLevelCount);
				}

		Debug.Log ("spriteName: " + rocketSpriteName);
		rocketPowerStoreObject.spriteImage = Resources.Load<Sprite> (rocketSpriteName);
		rocketTextureImage.sprite = rocketPowerStoreObject.spriteImage;


	 
	}

	public void OnCloseClicked()
	{
		shopPopup.SetActive (false);
	}


    public void OnClickOfTapjoy()
    {
    }

    public void OnClickOfFBShare()
    {
        if(PlayerPrefs.GetInt("showFacebookMessage") == 1)
        {
            notEnoughBaltext.text = "Your internet connection is not working or you are not logged in to facebook. Please go to settings for login to facebook.";
            cannotPurchasePanel.SetActive(true);
        }
    }
}
