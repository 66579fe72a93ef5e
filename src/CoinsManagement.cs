using UnityEngine;

/*
 * This script is attached to player to have complete management of coins i.e adding up collected coins to the total number of coins and so forth.
 */ 
public class CoinsManagement : MonoBehaviour
{

	/// <summary>
	/// Counts this run only. addCoinsToTotalNumberOfCoins() adds it to the saved "TotalCoins", and
	/// since it is not cleared, a second call adds it again.
	/// </summary>
	public int coins;   //to store number of coins collected if total number of coins needs to be incremented for current number of coins.
	public GameObject coinSpark; //sparkeffect attached to coin when collided with player
	GameObject collisionCoin;
	int soundcheck;
	GameObject coinSoundObj;
	AudioSource source;
	public AudioClip coinSound;

	/*
	 * Code in 'Start()' function gets executed only once i.e, at the beginning of the level loading.
	 */ 
	void Start ()
	{
		soundcheck = PlayerPrefs.GetInt ("soundcheck");
		coinSoundObj = new GameObject ("One shot audio");
		source = coinSoundObj.AddComponent<AudioSource> ();
		// Cached here, so coinDetectionWithSparkEffect must not run before Start.
		_psystem = coinSpark.GetComponent<ParticleSystem> (); 
	}

	/*
	 * This method is used to return total number of coins collected.
	 * 
	 * @return: returns total number of coins available.
	 */ 
	public int getTotalNumberOfCoins ()
	{
		// A missing key reads as 0, so a new install starts with no coins.
		int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
		return totalCoins;
	}
	/*
	 * This method is used to increment total number of coins collected with current number of coins i.e, 'coins'.
	 * 
	 * @return: returns total number of coins available.
	 */ 
	public int addCoinsToTotalNumberOfCoins ()
	{
		int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
		totalCoins = totalCoins + coins;
		PlayerPrefs.SetInt ("TotalCoins", totalCoins);
		return totalCoins;
	}

	/*
	 * This method is used to increment total number of coins collected with coins parameterized.
	 * 
	 * @param: takes input of coins to increment on total number of coins i.e, 'coins'.
	 * @return: returns total number of coins available.
	 */ 

	public int addCoinsToTotalNumberOfCoins (int coins)
	{
		// The parameter hides the 'coins' field, so only the passed amount is added.
		int totalCoins = PlayerPrefs.GetInt ("TotalCoins");
		totalCoins = totalCoins + coins;
		PlayerPrefs.SetInt ("TotalCoins", totalCoins);
		return totalCoins;
	}

	/*
	 * This method is used to decrement total number of coins collected to count that specified as parameter.
	 * 
	 * @param: takes input of count to decrement on total number of coins i.e, 'coins'.
	 * @return: returns total number of coins available.
	 */ 
	public int DecrementTotalNumberOfCoins (int count)
	{
		// Nothing bounds the result: a total of 30 minus 50 stores -20.
		int totalCoins = getTotalNumberOfCoins ();
		totalCoins = totalCoins - count;
		PlayerPrefs.SetInt ("TotalCoins", totalCoins);
		return totalCoins;
	}


	/*
	 * Method which gets called when a valid coin and player collides.
	 * When onTriggerEnter collides with any gameObject, the collided object is copied to 'collisionCoin' to hide the coin.
	 * The order of lines is importatnt in order not to throw up 'nulPointerException' 
	 *  
	 */ 
	 ParticleSystem _psystem; 
	/// <summary>
	/// Plays the sound and spark and counts one coin. Only the coin's renderer is disabled; the
	/// object and its collider stay in the scene.
	/// </summary>
	public void coinDetectionWithSparkEffect (Collider collisionInfo)
	{
		if (soundcheck == 2 || soundcheck == 0) {
			source.PlayOneShot (coinSound, 0.3f);
		}
		_psystem.Play (); //attach with inspector
		collisionCoin = collisionInfo.gameObject;
		collisionCoin.GetComponent<Renderer> ().enabled = false;
		coins++;
	}
	/*
	 * This method is used to get current number of coins collected shown to player through "UI"
	 * 
	 * @return: current number of coins collected.
	 */ 
	public int getCurrentCoins ()
	{
		return coins;
	}

}
