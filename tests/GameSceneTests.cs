using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test fails too when a script threw while it ran.
/// </summary>
public abstract class SceneTest : IDisposable
{
	/// <summary>
	/// xUnit calls Dispose after every test, so an exception that Engine.Send or a coroutine step
	/// caught and added to Engine.errors makes the test fail even when all its assertions held.
	/// </summary>
	public void Dispose ()
	{
		Assert.Empty (Engine.errors);
	}
}

public class GameSceneTests : SceneTest
{
	/// <summary>
	/// A property and not a cached field, so that after a reload it gives the new scene's component
	/// rather than one whose object was removed.
	/// </summary>
	static CharacterControl Runner { get { return Play.Get<CharacterControl> ("Player"); } }

	static ObstaclesControlScript Road { get { return Play.Get<ObstaclesControlScript> ("Player"); } }

	/// <summary>
	/// An obstacle on the road, once one is placed.
	/// </summary>
	static GameObject ActiveObstacle ()
	{
		// Steps at most 120 frames, two simulated seconds, until either pool holds an active
		// object tagged obstacle; if none appears, First below throws and the test fails.
		for (int i = 0; i < 120 && !Road.dynamicObstacles.Concat (Road.staticObstacles).Any (o => o.activeInHierarchy && o.tag == "obstacle"); i++) {
			Engine.Step ();
		}
		return Road.dynamicObstacles.Concat (Road.staticObstacles).First (o => o.activeInHierarchy && o.tag == "obstacle");
	}

	static Touch Finger (float x, TouchPhase phase)
	{
		// Only x matters to these swipes; y is fixed and every touch counts as a single tap.
		return new Touch { position = new Vector2 (x, 400), phase = phase, tapCount = 1 };
	}

	[Fact]
	public void BothScenesLoadAndRun ()
	{
		Play.Fresh ("GameScene", 6);
		Assert.NotEqual ("", Play.Text ("scoreCount"));
		Play.Load ("StartScene", 2);
		// Engine.LoadScene refuses a name that was never registered, and the command's whole reply
		// must be this one line.
		Assert.Equal ("no scene Nope" + Environment.NewLine, Play.Do ("load Nope"));
		// Five diamonds, the same count that FirstRunOfAnInstallGivesFiveDiamondsOnce expects in
		// TotalDiamonds.
		Assert.Equal ("5", Play.Text ("diamondCount"));
	}

	[Fact]
	public void CountdownStartsTheRunAndMusic ()
	{
		Play.Fresh ("GameScene", 0.1f);
		Assert.Equal ("3", Play.Text ("countdown"));
		Assert.False (Runner.enabled || Road.enabled || Play.Active ("scoresPanel"));
		// 180 frames; the countdown must read GO! by then, and the run and its panels start within
		// the next second.
		Engine.Run (3);
		Assert.Equal ("GO!", Play.Text ("countdown"));
		Engine.Run (1);
		Assert.True (Runner.enabled && Road.enabled && Play.Active ("scoresPanel") && Play.Active ("powersPanel"));
		Assert.True (Play.Get<AudioSource> ("GameController").isPlaying);
		Engine.Run (1);
		Assert.InRange (Play.Pos ("Player").z, 7, 9);
		// With musiccheck saved as 1, the reloaded scene's music must not be playing once its
		// countdown is over.
		PlayerPrefs.SetInt ("musiccheck", 1);
		Play.Load ("GameScene", 4.1f);
		Assert.False (Play.Get<AudioSource> ("GameController").isPlaying);
	}

	[Fact]
	public void SwipesChangeLaneOrJump ()
	{
		Play.Fresh ("GameScene", 4.2f);
		Play.Do ("swipe right");
		// Lanes sit 5.2 apart: one swipe right from the middle gives 5.2, and a second right at
		// the edge changes nothing.
		Assert.Equal (5.2f, Play.Pos ("Player").x, 3);
		Play.Do ("swipe right");
		Assert.Equal (5.2f, Play.Pos ("Player").x, 3);
		// From 5.2, two left swipes reach -5.2 and the third, at the far edge, is ignored.
		Play.Do ("swipe left;swipe left;swipe left");
		Assert.Equal (-5.2f, Play.Pos ("Player").x, 3);
		// Input.NextFrame takes one queued array a frame, so these play back to back: a 40-pixel
		// swipe over two frames, then a 100-pixel one whose end comes 41 frames after its start;
		// neither may change lane or jump.
		Input.QueueTouches (new [] { new [] { Finger (200, TouchPhase.Began) }, new [] { Finger (240, TouchPhase.Ended) } });
		Input.QueueTouches (new [] { new [] { Finger (200, TouchPhase.Began) } }.Concat (Enumerable.Repeat (new Touch[0], 40)).Append (new [] { Finger (300, TouchPhase.Ended) }));
		Engine.Run (1);
		Assert.Equal (-5.2f, Play.Pos ("Player").x, 3);
		Assert.False (Runner.jumpMode || Play.OneShotPlayed ());
		Play.Do ("swipe up");
		Assert.True (Runner.jumpMode && Play.OneShotPlayed ());
		Engine.Run (1);
		Assert.False (Runner.jumpMode);
		// With soundcheck saved as 1, the jump still happens but plays no sound.
		PlayerPrefs.SetInt ("soundcheck", 1);
		Play.Load ("GameScene", 4.2f);
		Play.Do ("swipe up");
		Assert.True (Runner.jumpMode);
		Assert.False (Play.OneShotPlayed ());
	}

	[Fact]
	public void ScoreGrowsFasterWith2XAnd4XAndCoinsCount ()
	{
		Play.Fresh ("GameScene", 4.2f);
		// The score gained over 60 frames; Assert.Equal with precision 0 compares both values
		// rounded to whole numbers.
		Func<float> gainInASecond = () => {
			float before = Runner.currentScore;
			Engine.Run (1);
			return Runner.currentScore - before;
		};
		// The expected rates are 6 a second plain, 24 with 2X and 60 with 4X.
		Assert.Equal (6, gainInASecond (), 0);
		Play.Do ("hit twox");
		Assert.True (Play.Active ("twoXModel"));
		Assert.Equal (24, gainInASecond (), 0);
		// 2X taken, one second measured, 9.1 more: by 10.1 seconds after the hit the power and its
		// model must be gone.
		Engine.Run (9.1f);
		Assert.False (AddPowersScript.twoXAquired || Play.Active ("twoXModel"));
		Play.Do ("hit fourx");
		Assert.Equal (60, gainInASecond (), 0);
		Engine.Run (9.1f);
		Assert.False (AddPowersScript.fourXAquired || Play.Active ("fourXModel"));
		Assert.Equal (Runner.getCurrentScore ().ToString (), Play.Text ("scoreCount"));
		// The short wait lets the coin pickup update the count and start the spark.
		Play.Do ("hit coin;wait 0.1");
		Assert.Equal ("1", Play.Text ("coinCount"));
		Assert.True (Play.Get<ParticleSystem> ("CoinSpark").isPlaying);
	}

	[Fact]
	public void ObstaclesArePlacedAheadPassedAndAlternate ()
	{
		Play.Fresh ("GameScene", 4.2f);
		// The moving obstacle farthest ahead is expected 55 to 60 units in front of the runner,
		// and one frame later it has come nearer.
		GameObject moving = Road.dynamicObstacles.Where (o => o.activeInHierarchy).OrderBy (o => -o.transform.position.z).First ();
		float z = moving.transform.position.z;
		Assert.Equal (1, Road.obstType);
		Assert.InRange (z - Play.Pos ("Player").z, 55, 60);
		Engine.Step ();
		Assert.True (moving.transform.position.z < z);
		// After 7 more seconds the road has switched to its static set, whose slot 14 holds a
		// power.
		Engine.Run (7);
		Assert.Equal (0, Road.obstType);
		Assert.Contains (Road.staticObstacles [14], Road.powersArray);
		Assert.True (Road.staticObstacles [14].activeInHierarchy);
		GameObject placed = Road.staticObstacles.First (o => o.activeInHierarchy && o.tag == "obstacle");
		float at = placed.transform.position.z;
		// An obstacle the runner has passed by 24 units is still shown, and is hidden within the
		// next half second.
		while (Play.Pos ("Player").z < at + 24) {
			Engine.Step ();
		}
		Assert.True (placed.activeInHierarchy);
		Engine.Run (0.5f);
		Assert.False (placed.activeInHierarchy);
		// At most 1800 frames, 30 simulated seconds, for the road to switch back to moving
		// obstacles.
		for (int i = 0; i < 1800 && Road.obstType == 0; i++) {
			Engine.Step ();
		}
		Assert.Equal (1, Road.obstType);
	}

	[Fact]
	public void MagnetPullsNearCoinsForTenSeconds ()
	{
		Play.Fresh ("GameScene", 4.2f);
		// The first active coin; 0.2 seconds after the magnet is hit it must have been pulled to z
		// below 10.
		GameObject coin = Engine.Objects ().First (o => o.name == "coin" && o.activeInHierarchy);
		Play.Do ("hit magnet;wait 0.2");
		Assert.Equal ("magnetRunner", Play.Get<Renderer> ("characterMesh").material.mainTexture.name);
		Assert.True (coin.transform.position.z < 10);
		Engine.Run (10);
		Assert.False (AddPowersScript.attractCoins);
		Assert.Equal ("runner", Play.Get<Renderer> ("characterMesh").material.mainTexture.name);
	}

	[Fact]
	public void EyeglassesBringCoinsDownAndClearTheRoad ()
	{
		Play.Fresh ("GameScene", 4.2f);
		Play.Do ("hit eyeglass");
		Assert.True (Play.Active ("coinBunch") && Play.Active ("eyeglassesModel"));
		// The coin bunch is put on the ground, 50 units ahead of the runner, compared to one
		// decimal.
		Assert.Equal (0, Play.Pos ("coinBunch").y);
		Assert.Equal (Play.Pos ("Player").z + 50, Play.Pos ("coinBunch").z, 1);
		// While the eyeglasses last, the moving set is hidden and the road script is off; it comes
		// back on as they end and the moving set shows within 2 more seconds.
		Assert.False (Play.Active ("dynamicSet") || Road.enabled);
		Engine.Run (10.1f);
		Assert.False (Play.Active ("coinBunch") || Play.Active ("eyeglassesModel"));
		Assert.True (Road.enabled);
		Engine.Run (2);
		Assert.True (Play.Active ("dynamicSet"));
	}

	[Fact]
	public void KiteGlidesInLaneThenLeavesTheKiteHelmet ()
	{
		Play.Fresh ("GameScene", 4.2f);
		// 1.5 seconds after the kite the runner glides at height 10, and lane changes still work
		// in the air.
		Play.Do ("hit kite;wait 1.5;swipe right;wait 1");
		Assert.Equal (10, Play.Pos ("Player").y, 3);
		Assert.Equal (5.2f, Play.Pos ("Player").x, 3);
		Assert.True (Play.Active ("kiteModel"));
		Engine.Run (9);
		Assert.False (Play.Active ("kiteModel"));
		Assert.True (Play.Pos ("Player").y < 10);
		Assert.True (Play.Active ("helmet"));
		Assert.Equal ("grade1HelmetTexture", Play.Get<Renderer> ("helmet").material.mainTexture.name);
	}

	[Fact]
	public void RocketFliesForItsGradeTimeThenLeavesTheRocketHelmet ()
	{
		Play.Fresh ("GameScene");
		// Set between Fresh and Load so that the reloaded scene reads grade 2.
		PlayerPrefs.SetInt ("rocketgrade", 2);
		Play.Load ("GameScene", 4.2f);
		Play.Do ("click rocketButton;wait 1.5");
		Assert.False (Play.Active ("rocketButton"));
		Assert.True (Play.Active ("rocketModel"));
		Assert.Equal (12, Play.Pos ("Player").y, 3);
		// At 12.5 seconds after the click the rocket still holds height 12; within 1.5 more the
		// runner is coming down with a grade 2 helmet.
		Engine.Run (11);
		Assert.Equal (12, Play.Pos ("Player").y, 3);
		Engine.Run (1.5f);
		Assert.True (Play.Pos ("Player").y < 12);
		Assert.False (Play.Active ("rocketModel"));
		Assert.Equal ("grade2HelmetTexture", Play.Get<Renderer> ("helmet").material.mainTexture.name);
	}

	[Fact]
	public void HelmetFromButtonOrDoubleTap ()
	{
		Play.Fresh ("GameScene", 4.2f);
		// A double tap gives a helmet and saves isFreeHelmetInstalled as 1; after a reload the
		// helmet button is no longer shown.
		Play.Do ("doubletap");
		Assert.True (Play.Active ("helmet"));
		Assert.Equal (1, Play.Pref ("isFreeHelmetInstalled"));
		Play.Load ("GameScene", 4.2f);
		Assert.False (Play.Active ("helmetButton"));
		// With helmetgrade saved as 3 the button shows again, with the grade 3 sprite.
		PlayerPrefs.SetInt ("helmetgrade", 3);
		Play.Load ("GameScene", 4.2f);
		Assert.Equal ("grade3Helmet", Play.Sprite ("helmetButton"));
		Play.Do ("click helmetButton");
		Assert.False (Play.Active ("helmetButton"));
		Assert.Equal ("grade3HelmetTexture", Play.Get<Renderer> ("helmet").material.mainTexture.name);
	}

	[Fact]
	public void EnergyDrinkGrowsTheRunnerWhileTheButtonsRest ()
	{
		Play.Fresh ("GameScene", 4.2f);
		Play.Do ("click energyDrinkButton");
		Assert.Equal (new Vector3 (1.8f, 1.8f, 1.5f), Play.Obj ("Player").transform.localScale);
		Assert.False (Play.Active ("energyDrinkButton") || Play.Get<Button> ("helmetButton").interactable);
		Assert.False (Play.Get<Animator> ("powersPanel").GetBool ("isPanelHidden"));
		Engine.Run (10.1f);
		Assert.Equal (new Vector3 (1, 1, 1), Play.Obj ("Player").transform.localScale);
		Assert.True (Play.Get<Button> ("helmetButton").interactable && Play.Get<Animator> ("powersPanel").GetBool ("isPanelHidden"));
	}

	[Fact]
	public void CrashPausesAndContinueResumes ()
	{
		// The obstacle must stay in place after the hit, with time stopped while the continue menu
		// is shown.
		Play.Fresh ("GameScene", 12);
		GameObject obstacle = Road.staticObstacles.First (o => o.activeInHierarchy && o.tag == "obstacle");
		Play.Do ("hit " + obstacle.name);
		Assert.True (Play.Get<ContinueOrGameOver> ("Player").gamePaused && Play.Active ("continueMenu"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (obstacle.activeInHierarchy);
		Play.Do ("click continue;wait 1.5");
		Assert.False (Play.Get<ContinueOrGameOver> ("Player").gamePaused || Play.Active ("continueMenu"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (Runner.enabled && Play.Active ("scoresPanel"));
		// The static set still ends, and new obstacles are placed ahead.
		Play.Do ("wait 40");
		Assert.Contains (Road.dynamicObstacles.Concat (Road.staticObstacles), o => o.activeInHierarchy && o.transform.position.z > Play.Pos ("Player").z);
	}

	[Fact]
	public void ShieldAndHelmetEachTakeAHit ()
	{
		Play.Fresh ("GameScene", 4.2f);
		// While the helmet is worn the rocket button cannot be used and the shield is not on the
		// road.
		Play.Do ("click helmetButton");
		Assert.False (Play.Get<Button> ("rocketButton").interactable || Play.Active ("shield"));
		// The helmet takes the first hit without a pause, and the rocket button and shield come
		// back.
		Play.Do ("hit " + ActiveObstacle ().name);
		Assert.False (Play.Active ("helmet") || Play.Get<ContinueOrGameOver> ("Player").gamePaused);
		Assert.True (Play.Get<Button> ("rocketButton").interactable && Play.Active ("shield"));
		Play.Do ("hit shield;hit " + ActiveObstacle ().name);
		Assert.True (Play.Active ("shieldModel"));
		Assert.False (Play.Get<ContinueOrGameOver> ("Player").gamePaused);
		Engine.Run (10.1f);
		Assert.False (AddPowersScript.shieldAquired || Play.Active ("shieldModel"));
		// With the shield over after 10.1 seconds, the next hit pauses the game.
		Play.Do ("hit " + ActiveObstacle ().name);
		Assert.True (Play.Get<ContinueOrGameOver> ("Player").gamePaused);
	}

	[Fact]
	public void GiveUpSavesCoinsAndBestScore ()
	{
		Play.Fresh ("GameScene", 4.2f);
		// A saved best of 1, so this run's score is the new best when the player gives up.
		PlayerPrefs.SetInt ("HighScore", 1);
		Play.Do ("hit coin;hit " + ActiveObstacle ().name + ";click giveUp;click giveUp");
		Assert.True (Play.Active ("exitMenu") && Play.Get<ContinueOrGameOver> ("Player").isGameOver);
		Assert.Equal (1, Play.Pref ("TotalCoins"));
		Assert.Equal (Runner.getCurrentScore (), Play.Pref ("HighScore"));
		// Not logged in, so nothing was posted.
		Assert.Empty (Facebook.leaderboard);
		FacebookService.ConnectWithFacebook ();
		PlayerPrefs.SetInt ("HighScore", 100000);
		Play.Do ("click playAgain;wait 4.2");
		Play.Do ("hit " + ActiveObstacle ().name + ";click giveUp");
		Assert.Equal (100000, Play.Pref ("HighScore"));
		Assert.Equal (Runner.getCurrentScore (), Facebook.leaderboard [Facebook.playerId]);
	}

	[Fact]
	public void MenusPauseSettingsAndLeave ()
	{
		Play.Fresh ("GameScene", 4.2f);
		Play.Do ("click pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Play.Active ("pauseMenu") && !Play.Active ("scoresPanel"));
		Play.Do ("click pauseSettings");
		Assert.True (Play.Active ("settingsMenu") && !Play.Active ("pauseMenu"));
		Play.Do ("click closeSettings");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Play.Active ("scoresPanel") && !Play.Active ("settingsMenu"));
		Play.Do ("click pause;click pauseContinue;click continue;wait 1.5");
		Assert.Equal (1, Time.timeScale);
		// Application.LoadLevel only loads at the end of the frame, hence the 0.1 second wait
		// before the scene name is checked.
		Play.Do ("hit shield;click pause;click pauseHome;wait 0.1");
		Assert.Equal ("StartScene", Application.loadedLevelName);
		// The shield ends with the run it was taken in.
		Play.Do ("load GameScene;wait 4.2");
		Play.Do ("hit " + ActiveObstacle ().name);
		Assert.True (Play.Get<ContinueOrGameOver> ("Player").gamePaused);
	}

	[Fact]
	public void FirstRunOfAnInstallGivesFiveDiamondsOnce ()
	{
		// A second load of the scene must not give the five diamonds again.
		Play.Fresh ("GameScene");
		Play.Load ("GameScene");
		Assert.Equal (5, Play.Pref ("TotalDiamonds"));
	}

	[Fact]
	public void PowersOwnedOrFreeArePlacedOthersHidden ()
	{
		Play.Fresh ("GameScene", 4.2f);
		// On a first run every power slot is filled and all three power buttons are shown.
		Assert.All (Road.powersArray, p => Assert.True (p.activeInHierarchy));
		Assert.True (Play.Active ("helmetButton") && Play.Active ("rocketButton") && Play.Active ("energyDrinkButton"));
		// A free magnet once taken is not placed again after a reload, while 2X still is.
		Play.Do ("hit magnet");
		Play.Load ("GameScene", 0.1f);
		Assert.False (Play.Active ("magnet"));
		Assert.True (Play.Active ("twox"));
		PlayerPrefs.SetInt ("TotalCoins", 5000);
		// Bought in the start scene with 5000 coins, the magnet is placed again, now as owned and
		// not as free.
		Play.Do ("load StartScene;click buyMagnet;load GameScene;wait 0.1");
		Assert.True (Play.Active ("magnet"));
		Assert.False (Play.Get<PowerManagerScript> ("GameController").isFreePower ("magnet"));
	}
}
