using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the scenes as a player would, through the host's own commands.
/// </summary>
public static class Play
{
	static Play ()
	{
		Scenes.Register ();
	}

	/// <summary>
	/// A fresh install, as a new process would start it, then the scene.
	/// </summary>
	public static void Fresh (string scene, float seconds = 0)
	{
		PlayerPrefs.DeleteAll ();
		AddPowersScript.shieldAquired = AddPowersScript.eyeglassesAquired = AddPowersScript.kiteHolded = false;
		RocketPower.rocketButtonClick = false;
		Time.timeScale = 1;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		AppStore.SetPaysForTest (false);
		Vungle.adAvailable = AdColony.videoAvailable = false;
		Facebook.LogOut ();
		Facebook.leaderboard.Clear ();
		Tapjoy.SpendCurrency (Tapjoy.GetCurrencyBalance ());
		Engine.errors.Clear ();
		Load (scene, seconds);
	}

	public static void Load (string scene, float seconds = 0)
	{
		Engine.LoadScene (scene);
		Engine.Run (seconds);
	}

	/// <summary>
	/// Runs host commands, separated by ';', and returns what they print.
	/// </summary>
	public static string Do (string commands)
	{
		StringWriter output = new StringWriter ();
		foreach (string command in commands.Split (';')) {
			Host.Execute (command, output);
		}
		return output.ToString ();
	}

	public static GameObject Obj (string name)
	{
		return Engine.Find (name);
	}

	public static T Get<T> (string name) where T : class
	{
		return Obj (name).GetComponent<T> ();
	}

	public static string Text (string name)
	{
		return Get<Text> (name)?.text ?? Get<GUIText> (name).text;
	}

	public static bool Active (string name)
	{
		return Obj (name).activeInHierarchy;
	}

	public static Vector3 Pos (string name)
	{
		return Obj (name).transform.position;
	}

	public static string Sprite (string name)
	{
		return Get<Image> (name).sprite?.name;
	}

	public static int Pref (string key)
	{
		return PlayerPrefs.GetInt (key);
	}

	public static bool OneShotPlayed ()
	{
		return Engine.Objects ().Where (o => o.name == "One shot audio").Any (o => o.GetComponent<AudioSource> ().isPlaying);
	}
}
