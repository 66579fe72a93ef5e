/*
 * Runs the pre-run countdown and the countdown after a continue. Start caches the character's
 * CharacterControl, BoxCollider and Animator, disables control and starts CountdownFunction. That
 * coroutine shows countMax down to "GO!" one second per step, then starts the run: it triggers the
 * "start" animation, enables obstacles and character control, shows the panels and applies the
 * music preference. playContinue pauses control and runs ContinueFromPoint, a frame-counted
 * countdown that clears gamePaused, restores Time.timeScale to 1 and resumes play.
 */
using UnityEngine;
using System.Collections;

public class CountdownScript : MonoBehaviour {

	public GameObject character;
	public GameObject scoresPanel;
	public GameObject powersPanel;
	public ContinueOrGameOver  continueOrGameovrObj;
	public int countMax;
	private int countDown;
	public GUIText guiTextCountdown;
	public ObstaclesControlScript obstaclesControlScript;
	public AddPowersScript addPowerScriptObject;
	public AudioSource bgMusic;
	public ContinueOrGameOver continueOrGameOverObj;
	/// <summary>
	/// Read once in Start from the "musiccheck" preference: 1 pauses bgMusic, 0 or 2 plays it, and
	/// any other value leaves it as it is.
	/// </summary>
	int musiccheck;
	CharacterControl characterScript;
	BoxCollider characterBoxComp;
	Animator characterAnim;

	public void Awake()
	{
		Debug.Log("awake in CountdownScript");
	}
	void Start () {
		musiccheck = PlayerPrefs.GetInt("musiccheck");
		this.characterScript = this.character.GetComponent<CharacterControl>();
		this.characterBoxComp = this.character.GetComponent<BoxCollider>();
		this.characterAnim = this.character.GetComponent<Animator>();
		this.characterScript.enabled = false;
		// The collider stays enabled only while waiting and is turned off once the countdown ends.
		this.characterBoxComp.enabled = true;
		StartCoroutine (CountdownFunction ());
	}

	IEnumerator CountdownFunction(){
		guiTextCountdown.enabled = true;
		obstaclesControlScript.enabled = false;
		countDown = countMax;
		// Runs countMax + 1 steps, so countMax 3 shows 3, 2, 1, GO! for about four seconds; with
		// countMax below 0 the loop is skipped and the run starts at once.
		while(countDown > -1)
		{
			if(countDown != 0){
				guiTextCountdown.text = countDown.ToString ();
				yield return new WaitForSeconds (1);
			}
			else{
				guiTextCountdown.text = "GO!";
				yield return new WaitForSeconds (1);	
			}
			countDown--;
		}
		guiTextCountdown.text = string.Empty ;
		guiTextCountdown.enabled = false;
		characterAnim.SetBool("start", true);
		this.characterBoxComp.enabled = false;
		obstaclesControlScript.enabled = true;
		if (musiccheck == 1) {
			bgMusic.Pause ();
		} else if (musiccheck == 2 || musiccheck == 0) {
			bgMusic.Play ();
		}
		this.characterScript.enabled = true;
		scoresPanel.SetActive (true);
		powersPanel.SetActive(true);

	}
	public void playContinue()
	{
		// With the coin magnet active, its timeout is scheduled five seconds after the continue is
		// chosen.
		if (AddPowersScript.attractCoins) {
			Invoke ("CallMagnetTimeOut", 5f);
		}
		addPowerScriptObject.buttonNonInteractable ();
		scoresPanel.SetActive (false);
		this.characterScript.enabled = false;
		StartCoroutine (ContinueFromPoint ());
		Debug.Log ("end of play_continue");
	}

	public void CallMagnetTimeOut() {
		addPowerScriptObject.onMagnetTimeOut ();
	}
	
	IEnumerator ContinueFromPoint()
	{
		guiTextCountdown.enabled = true;
		// Each stage lasts 20 frames rather than seconds: yielding 0 keeps advancing even when
		// Time.timeScale is 0, where WaitForSeconds would stall, and the scale is only set back to
		// 1 after the countdown.
		for (int i=0; i < 20; i++) {
			yield return 0;
			guiTextCountdown.text  = "3";
		}
		for (int i=0; i < 20; i++) {
			yield return 0;
			guiTextCountdown.text  = "2";
		}
		for (int i=0; i < 20; i++) {
			yield return 0;
			guiTextCountdown.text  = "1";
		}
		for (int i=0; i < 20; i++) {
			yield return 0;
			guiTextCountdown.text  = "GO!";
			// gamePaused is cleared on every "GO!" frame, so it is already false before character
			// control returns.
			continueOrGameOverObj.gamePaused = false;
		}
		this.characterScript.enabled = true;
		Time.timeScale = 1f;
		guiTextCountdown.enabled = false;
		print ("obstaclesControlScript.powerIsOnRoad ====== "+obstaclesControlScript.powerIsOnRoad);
		// The power button becomes usable again only when no power pickup is currently on the
		// road.
		if(!obstaclesControlScript.powerIsOnRoad) {
			addPowerScriptObject.buttonInteractable ();
		}
		if (musiccheck == 1) {
			bgMusic.Pause ();
		} else if (musiccheck == 2 || musiccheck == 0) {
			bgMusic.Play ();
		}
		scoresPanel.SetActive (true);
		yield return 0;
	}

}
