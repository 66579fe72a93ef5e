/*
 * Button handlers that switch which menu panel is shown and freeze or resume play through
 * Time.timeScale. pauseGame sets the scale to 0 and swaps the score panel for the pause panel,
 * while homeScene, closeGameSettings and playGameAgain set it back to 1.
 */
using UnityEngine;

public class Adds_UI_navigation : MonoBehaviour
{
	private const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000000";
	private const string INTERSTITIAL_ID = "ca-app-pub-0000000000000000/1111111111";
	
	Rect buttonPositionShowInterstitial;
	public GameObject pauseMenu, continueMenu,settingdMenu,scoresmenu,exitMenu;

	void Awake ()
    {
	}

	void Start()
    {		
    }
	
	public void pauseGame()
    {
        Time.timeScale = 0f;
		Debug.Log ("pause cliked");
		scoresmenu.SetActive (false);
		pauseMenu.SetActive (true);		
	}

	public void continueGame()
	{

		continueMenu.SetActive (true);
		pauseMenu.SetActive (false);
	}
	public void homeScene()
	{
        // The time scale is reset before leaving, because Time.timeScale is global and would
        // otherwise stay at 0 in the start scene after a pause.
        Time.timeScale = 1f;
		Application.LoadLevel ("StartScene");
	}
	public void gameSettings()
	{
		settingdMenu.SetActive (true);
		pauseMenu.SetActive(false);
	}
	public void closeGameSettings()
	{
		settingdMenu.SetActive (false);
		scoresmenu.SetActive (true);
        Time.timeScale = 1f;
	}
	public void exitGame()
	{

		continueMenu.SetActive (false);
		exitMenu.SetActive (true);

	}
	public void playGameAgain()
	{
		// Reloads the scene that is currently loaded, which restarts the run.
		Application.LoadLevel (Application.loadedLevelName);
		exitMenu.SetActive (false);
		scoresmenu.SetActive (true);
        Time.timeScale = 1f;
	}
	public void onOffSettings()
	{
		
	}
	
	// Update is called once per frame
	void Update () {		
	}

	void OnEnable () {
	}

	private void HandleAdLoaded() {
	}
	
	private void HandleInterstitialLoaded() {
	}
}
