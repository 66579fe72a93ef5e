/*
 * Controls the helmet button and the helmet model worn by the player. initHelmet shows the button
 * when "helmetgrade" is above 0 or the free helmet is still unused, and loads the matching
 * "gradeNHelmet" sprite from Resources. The free helmet uses the grade 1 sprite. A click hides the
 * button, shows the model with a texture chosen by grade and marks the free helmet as used. The
 * kite and rocket powers reuse the same model with their own textures. isNewGameplay is true after
 * each init, is cleared when the helmet is used and is also changed by EnergyDrink.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelmetPower : MonoBehaviour {

	public GameObject helmetButton;
	public GameObject helmet;
	 
	public Texture[] helmetTexture;
	public Sprite helmetBtnSpriteImage;
	private bool isNewGameplay;
	public AddPowersScript powersScriptObject;
	/// <summary>
	/// Set by EnergyDrink when it cleared isNewGameplay; a helmet click clears it so the drink's
	/// expiry does not set the flag back.
	/// </summary>
	public bool doubleTap;

	public void initHelmet(){
		isNewGameplay = true;
		disableHelmetModel ();
		int helmetGradeValue = PlayerPrefs.GetInt("helmetgrade");
		Debug.Log("helmetGradeValue init"+ helmetGradeValue);
		string helmetSpriteName = string.Empty;
		if(helmetGradeValue > 0) {
			enableHelmetButton();
			helmetSpriteName = getHelmetSpriteName(helmetGradeValue);
		} else {
			int isFreeHelmetInstalled = PlayerPrefs.GetInt("isFreeHelmetInstalled");
			if(isFreeHelmetInstalled == 0) {
				enableHelmetButton();
				helmetSpriteName = getHelmetSpriteName(1);
			}
		}
		// The sprite changes only when a name was found; for grades above 4 the button is shown
		// but keeps its current sprite.
		if(helmetSpriteName != string.Empty) {
			Image helmetButtonSpriteImage = helmetButton.GetComponent<Image>();
			helmetBtnSpriteImage= Resources.Load<Sprite>(helmetSpriteName);
			helmetButtonSpriteImage.sprite=  helmetBtnSpriteImage;
		}

	}

	public void changeHelmetModelTexture(){
		int helmetGradeValue = PlayerPrefs.GetInt("helmetgrade");
		// Grade N uses helmetTexture[N - 1] (grade 3 gives index 2), and grade 0 for the free
		// helmet also uses index 0, so the array needs an entry for the highest grade stored.
		if (helmetGradeValue > 0) {
			helmetGradeValue--;
		} 
		enableHelmetModel ();
		helmet.GetComponent<Renderer>().material.mainTexture = helmetTexture[helmetGradeValue];
	}



	public void disableHelmetModel(){
		helmet.SetActive (false);
	}

	public bool isNewGamePlay(){
		return isNewGameplay;
	}

	public void setNewGamePlay(bool newGamePlay){
		isNewGameplay = newGamePlay;
	}

	public void helmetButtonOnClick(){
		isNewGameplay = false;
		doubleTap = false;
		disableHelmetButton ();
		changeHelmetModelTexture ();
		// Only the free helmet is used up; a purchased grade stays available.
		if (!isGradeHelmet()) {
			PlayerPrefs.SetInt("isFreeHelmetInstalled", 1);
		}
		powersScriptObject.disablePanelAndSecuredPowers ("helmet");
		Debug.Log ("On button click : " + PlayerPrefs.GetInt ("isFreeHelmetInstalled"));
	}


	public void kiteHelmetPower(){
		enableHelmetModel ();
		// The kite power always uses the first texture, whatever the grade.
		helmet.GetComponent<Renderer>().material.mainTexture = helmetTexture[0];
	}

	public void disableHelmetButton(){
		helmetButton.SetActive(false);
	}

	public void enableHelmetModel()
	{
		helmet.SetActive(true);
	}

	public void enableHelmetButton(){
		helmetButton.SetActive(true);
	}

	public bool isHelmetModelActiveInHierarchy(){
		bool isActive = false;
		// Returns false when no helmet is assigned or it has been destroyed.
		if (helmet != null) {
						isActive = helmet.activeInHierarchy;
				}
		return isActive;
	}

	public string getHelmetSpriteName(int level){
		string spriteName=string.Empty;
		// Only grades 1 to 4 have sprites; any other level gives an empty name.
		if(level == 1){
			spriteName = "grade1Helmet";
		}else if(level == 2){
			spriteName ="grade2Helmet";
		}else if(level == 3){
			spriteName ="grade3Helmet";
		}else if(level == 4){
			spriteName ="grade4Helmet";
		}
		return spriteName;
	}

	public bool isHelmetPowerAvailable(){
		bool isAvailable = false;
		int helmetGradeValue =PlayerPrefs.GetInt ("helmetgrade");
		// Only grades 1 to 4 count here; otherwise availability depends on the free helmet being
		// unused.
		if (helmetGradeValue > 0 && helmetGradeValue <= 4) {
			isAvailable = true;		
		} else {
			int isFreeHelmetInstalled = PlayerPrefs.GetInt("isFreeHelmetInstalled");
			if(isFreeHelmetInstalled == 0) {
				isAvailable = true;
			}
		}
		return isAvailable;
	}

	public void rocketHelmetPower() {
		int rocketGradeValue = PlayerPrefs.GetInt("rocketgrade"); 
		int index = 0;
		// Uses the same grade-minus-one mapping as the helmet, so "rocketgrade" 2 uses texture
		// index 1.
		if (rocketGradeValue > 0) {
			index = rocketGradeValue - 1; 
		}
		enableHelmetModel ();
		helmet.GetComponent<Renderer>().material.mainTexture = helmetTexture[index];
	}

	public int getHelmetGradeValue(){
		int helmetGradeValue = PlayerPrefs.GetInt ("helmetgrade");
		return helmetGradeValue;
	}

	public bool isGradeHelmet(){
		bool isgradeHelmet = false;
		int helmetGradeValue = PlayerPrefs.GetInt ("helmetgrade");
		// Any positive grade counts as a purchased helmet.
		if(helmetGradeValue > 0){
			isgradeHelmet = true;
		}
		return isgradeHelmet;
	}
}
