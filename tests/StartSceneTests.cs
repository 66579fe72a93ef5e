/*
 * Tests the start scene by playing it. Each test starts from Play.Fresh, which resets prefs, power
 * flags, the store and the ad stubs. It then clicks through Play.Do and checks sprites, texts and
 * PlayerPrefs. Balances writes funds straight into PlayerPrefs between clicks, so one test can
 * check both outcomes of a button: with too little money the top-up panel opens, and with enough
 * the purchase goes through.
 */
using UnityEngine;
using Xunit;

public class StartSceneTests : SceneTest
{
	/// <summary>
	/// The scene reads these two keys, so changing them between clicks changes whether a purchase
	/// is affordable.
	/// </summary>
	static void Balances (int coins, int diamonds)
	{
		PlayerPrefs.SetInt ("TotalCoins", coins);
		PlayerPrefs.SetInt ("TotalDiamonds", diamonds);
	}

	[Fact]
	public void TabsShowOnePanelEach ()
	{
		Play.Fresh ("StartScene");
		Play.Do ("click storeTab");
		// Each tab shows its own panel and hides the other two.
		Assert.True (Play.Active ("storePanel") && !Play.Active ("powerPanel") && !Play.Active ("freebiesPanel"));
		Assert.Equal ("storeTabPressed", Play.Sprite ("storeTab"));
		Play.Do ("click freebiesTab");
		Assert.True (Play.Active ("freebiesPanel") && !Play.Active ("storePanel"));
		// Choosing another tab puts the store tab's normal sprite back.
		Assert.Equal ("storeTab", Play.Sprite ("storeTab"));
		Play.Do ("click powerTab");
		Assert.True (Play.Active ("powerPanel") && !Play.Active ("freebiesPanel"));
		Assert.Equal ("powerTabPressed", Play.Sprite ("powerTab"));
	}

	[Theory]
	[InlineData ("buyEyeglasses", "EyeglassesPurchased", 0, 20, "DiamondShopBasic", "Eyeglasses")]
	[InlineData ("buyMagnet", "MagnetPurchased", 5000, 0, "CoinShopBox", "Magnet")]
	[InlineData ("buy2X", "2XPurchased", 5000, 0, "CoinShopBox", "2XDoubleUp")]
	[InlineData ("buy4X", "4XPurchased", 0, 50, "DiamondShopWallet", "4XMultiplier")]
	[InlineData ("buyShield", "ShieldPurchased", 5000, 0, "CoinShopBox", "Shield")]
	[InlineData ("buyGlider", "KitePurchased", 0, 50, "DiamondShopWallet", "Glider")]
	[InlineData ("buyEnergyDrink", "EnergyDrinkPurchased", 0, 75, "DiamondShopBox", "EnergyDrink")]
	public void PowerPurchases (string button, string key, int coins, int diamonds, string shortBanner, string power)
	{
		Play.Fresh ("StartScene");
		Play.Do ("click " + button);
		// The first click runs with a fresh install's zero balances, so the top-up panel must
		// open. A nonzero coins value marks a coin-priced power: the buyMagnet row has 5000, so
		// coinsPurchase and coinBanner are checked.
		string panel = coins > 0 ? "coinsPurchase" : "diamondsPurchase";
		Assert.True (Play.Active (panel));
		Assert.Equal (shortBanner, Play.Sprite (coins > 0 ? "coinBanner" : "diamondBanner"));
		// Each row's balance is the exact price, so the zero sum checked below proves the whole
		// amount was taken.
		Balances (coins, diamonds);
		Play.Do ("click " + button);
		Assert.Equal (power + " purchased successfully.", Play.Text ("message"));
		Assert.Equal ("True", PlayerPrefs.GetString (key));
		Assert.Equal (0, Play.Pref ("TotalCoins") + Play.Pref ("TotalDiamonds"));
		// After the message is dismissed, buying again must be refused.
		Play.Do ("click ok;click " + button);
		Assert.StartsWith ("Already Purchased", Play.Text ("message"));
		Play.Do ("click ok");
		Assert.False (Play.Active ("messagePanel"));
	}

	[Fact]
	public void RocketGradesBoughtWithDiamonds ()
	{
		Play.Fresh ("StartScene");
		// 30 diamonds is too few, so the basic diamond banner shows. With 150, three clicks spend
		// all of it, and the third reports all rockets with rocketgrade at 2.
		Balances (0, 30);
		Play.Do ("click storeTab;click buyRocket");
		Assert.Equal ("DiamondShopBasic", Play.Sprite ("diamondBanner"));
		Balances (0, 150);
		Play.Do ("click buyRocket");
		Assert.Equal ("Upgraded to Grade1 Rocket", Play.Text ("message"));
		Assert.Equal ("Rocket_01", Play.Sprite ("rocketPicture"));
		Play.Do ("click buyRocket;click buyRocket");
		Assert.Equal ("Upgraded To All Rockets", Play.Text ("message"));
		Assert.Equal (2, Play.Pref ("rocketgrade"));
		Assert.Equal (0, Play.Pref ("TotalDiamonds"));
	}

	[Fact]
	public void HelmetGradesBoughtWithCoins ()
	{
		Play.Fresh ("StartScene");
		// 500 coins is too few and leaves helmetgrade at 0. 1000 buys grade one and leaves
		// nothing.
		Balances (500, 0);
		Play.Do ("click storeTab;click buyHelmet");
		Assert.Equal ("CoinShopBasic", Play.Sprite ("coinBanner"));
		Assert.Equal (0, Play.Pref ("helmetgrade"));
		Balances (1000, 0);
		Play.Do ("click buyHelmet");
		Assert.Equal ("Upgraded to Grade1 Helmet", Play.Text ("message"));
		Assert.Equal ("Helmet_01", Play.Sprite ("helmetPicture"));
		Assert.Equal (0, Play.Pref ("TotalCoins"));
		Balances (20000, 0);
		// With helmetgrade forced to 4, the click reports all helmets and the 20000 coins are left
		// untouched.
		PlayerPrefs.SetInt ("helmetgrade", 4);
		Play.Do ("click buyHelmet");
		Assert.Equal ("Upgraded To All Helmets", Play.Text ("message"));
		Assert.Equal (20000, Play.Pref ("TotalCoins"));
	}

	[Fact]
	public void ShopTabShowsTheNextGradesBought ()
	{
		Play.Fresh ("StartScene");
		Balances (1000, 50);
		// Leaving the store tab and coming back must still show the pictures for the grades just
		// bought.
		Play.Do ("click storeTab;click buyHelmet;click buyRocket;click powerTab;click storeTab");
		Assert.Equal ("Helmet_01", Play.Sprite ("helmetPicture"));
		Assert.Equal ("Rocket_01", Play.Sprite ("rocketPicture"));
	}

	[Fact]
	public void TopUpPacksOnlyWhenPaid ()
	{
		Play.Fresh ("StartScene");
		Balances (0, 10);
		PlayerPrefs.SetInt ("rocketgrade", 1);
		// With 10 diamonds, the glider click reopens the top-up with the wallet banner.
		Play.Do ("click storeTab;click buyRocket;click powerTab;click buyGlider");
		Assert.Equal ("DiamondShopWallet", Play.Sprite ("diamondBanner"));
		Play.Do ("click buyDiamonds");
		// Fresh made the store refuse payment, so the balance stays 10. Once it pays, a pack takes
		// it from 10 to 60.
		Assert.Equal ("The purchase did not go through.", Play.Text ("message"));
		Assert.Equal (10, Play.Pref ("TotalDiamonds"));
		AppStore.SetPaysForTest (true);
		Play.Do ("click buyDiamonds");
		Assert.Equal (60, Play.Pref ("TotalDiamonds"));
		Play.Do ("click storeTab;click buyHelmet;click buyCoins");
		Assert.Equal ("1000 coins added.", Play.Text ("message"));
		Assert.Equal (1000, Play.Pref ("TotalCoins"));
	}

	[Fact]
	public void BalancesShown ()
	{
		Play.Fresh ("StartScene");
		Balances (123, 45);
		// One step lets the scene redraw both counts from the new prefs.
		Engine.Step ();
		Assert.Equal ("123", Play.Text ("coinCount"));
		Assert.Equal ("45", Play.Text ("diamondCount"));
	}

	[Fact]
	public void FreebiesVideosAndFacebookPost ()
	{
		Play.Fresh ("StartScene");
		// A video pays 100 coins even when both ad flags are off.
		Play.Do ("click freebiesTab;click watchVideo;wait 0.1");
		Assert.Equal ("100", Play.Text ("coinCount"));
		Application.internetReachability = NetworkReachability.NotReachable;
		Play.Do ("click watchVideo");
		Assert.Equal ("No video Ads Available.", Play.Text ("message"));
		Vungle.adAvailable = AdColony.videoAvailable = true;
		// Once both ad flags are set, two more videos bring the total to 300, even though the
		// device is offline.
		Play.Do ("click watchVideo;click watchVideo");
		Assert.Equal (300, Play.Pref ("TotalCoins"));
		// The posted flag is set twice, with a step after each, yet coins rise only once, from 300
		// to 400. The share button then goes inactive.
		PlayerPrefs.SetInt ("FacebookMessagePosted", 1);
		Engine.Step ();
		PlayerPrefs.SetInt ("FacebookMessagePosted", 1);
		Engine.Step ();
		Assert.Equal (400, Play.Pref ("TotalCoins"));
		Assert.Equal ("fbInactive", Play.Sprite ("fbShare"));
	}

	[Fact]
	public void ShopPopupShowsNextGradesAndTapjoyDiamondsOnce ()
	{
		Play.Fresh ("StartScene");
		PlayerPrefs.SetInt ("helmetgrade", 1);
		PlayerPrefs.SetInt ("rocketgrade", 1);
		// Opening the shop sets isAppFirstInstalled and shows the grade-one pictures for both
		// items.
		Play.Do ("click freebiesTab;click shop");
		Assert.True (Play.Active ("shopPopup"));
		Assert.Equal (1, Play.Pref ("isAppFirstInstalled"));
		Assert.Equal ("Helmet_01", Play.Sprite ("helmetPicture"));
		Assert.Equal ("Rocket_01", Play.Sprite ("rocketPicture"));
		Tapjoy.AwardCurrency (30);
		// The 30 Tapjoy diamonds are credited only once, even though the shop is opened twice
		// more.
		Play.Do ("click closeShop;click shop;click closeShop;click shop;click closeShop");
		Assert.False (Play.Active ("shopPopup"));
		Assert.Equal (30, Play.Pref ("TotalDiamonds"));
	}

	[Fact]
	public void SettingsToggleAndGoOnline ()
	{
		Play.Fresh ("StartScene");
		// musiccheck 1 shows music as OFF, while sound, with no pref set, shows ON. Each click
		// flips its own setting.
		PlayerPrefs.SetInt ("musiccheck", 1);
		Play.Do ("click settings");
		Assert.Equal ("OFF", Play.Sprite ("music"));
		Assert.Equal ("ON", Play.Sprite ("sound"));
		Play.Do ("click sound;click music");
		Assert.Equal (1, Play.Pref ("soundcheck"));
		Assert.Equal (2, Play.Pref ("musiccheck"));
		Assert.Equal ("OFF", Play.Sprite ("sound"));
		Play.Do ("click facebook;wait 0.1");
		Assert.Equal ("ON", Play.Sprite ("facebook"));
		Play.Do ("click facebook;wait 0.1");
		Assert.Equal ("OFF", Play.Sprite ("facebook"));
		Assert.False (Facebook.isLoggedIn);
		Application.internetReachability = NetworkReachability.NotReachable;
		// When offline, both buttons show the connection message and close the settings panel.
		foreach (string button in new [] { "leaderboard", "facebook" }) {
			Play.Do ("click settings;click " + button);
			Assert.Equal ("Please check your internet connection.", Play.Text ("message"));
			Assert.False (Play.Active ("settingsPanel"));
		}
	}
}
