/*
 * Drives the settings panel: sound and music toggles, Facebook login and logout, and an offline
 * check for the leaderboard. Sound and music states live in PlayerPrefs as integers and are
 * mirrored onto ON/OFF button sprites. Opening the panel through Setting syncs the sprites. The
 * toggles flip the saved value and the sprite together.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class SettingsScript : MonoBehaviour {

    public GameObject sound;
    public GameObject Music;
    public GameObject Leaderboard;
    private bool showShopPanel;
    public string message;
    /// <summary>
    /// Saved encoding: 1 means off and 2 means on; 0, a never-set key, is shown as on.
    /// </summary>
    public int soundcheck;
    public int musiccheck;
    public Sprite ON;
    public Sprite OFF;
    public GameObject settings;
    public GameObject facebook;
    public Text settingsToast;
    // Not enough balance panel TextField
    public Text notEnoughBaltext;

    // Not enough balance panel GameObject
    public GameObject cannotPurchasePanel;

    /// <summary>
    /// Syncs the sprites after activating the panel, so they match the values saved by earlier
    /// toggles.
    /// </summary>
    public void Setting()
    {       
        settings.SetActive(true);
        CheckSoundOnOff();
        CheckMusicOnOff();
    }

    void Update()
    {
        // Checked every frame, so the Facebook button switches to ON as soon as the facebooklogin
        // key becomes 1.
        if (PlayerPrefs.GetInt("facebooklogin") == 1)
        {
            ChangeSpriteToOn();
        }
    }

    /// <summary>
    /// Any saved value other than 0, 1 or 2 leaves the sprite as it is.
    /// </summary>
    public void CheckSoundOnOff()
    {
        soundcheck = PlayerPrefs.GetInt("soundcheck");
        Image soundImage = sound.GetComponent<Image>();
        if (soundcheck == 1)
        {
            print("++++++++++++++++++++++++");
            soundImage.sprite = OFF;
        }
        else if (soundcheck == 2)
        {
            print("***********************");
            soundImage.sprite = ON;
        }
        else if (soundcheck == 0)
        {
            print("-------------");
            soundImage.sprite = ON;
        }
    }
    public void CheckMusicOnOff()
    {
        musiccheck = PlayerPrefs.GetInt("musiccheck");
        Image musicImage = Music.GetComponent<Image>();
        if (musiccheck == 1)
        {
            print("++++++++++++++++++++++++");
            musicImage.sprite = OFF;

        }
        else if (musiccheck == 2)
        {
            print("***********************");
            musicImage.sprite = ON;

        }
        else if (musiccheck == 0)
        {
            print("-------------");
            musicImage.sprite = ON;
        }
    }

    /// <summary>
    /// Flips the saved state: 1 becomes 2 and shows ON; 2 or an unset 0 becomes 1 and shows OFF.
    /// </summary>
    public void SoundOnOff()
    {
        soundcheck = PlayerPrefs.GetInt("soundcheck");
        Image soundImage = sound.GetComponent<Image>();

        if (soundcheck == 1)
        {
            print("++++++++++++++++++++++++");
            soundImage.sprite = ON;
            PlayerPrefs.SetInt("soundcheck", 2);

        }
        else if (soundcheck == 2)
        {
            print("***********************");
            soundImage.sprite = OFF;
            PlayerPrefs.SetInt("soundcheck", 1);
        }
        else if (soundcheck == 0)
        {
            print("-------------");
            soundImage.sprite = OFF;
            PlayerPrefs.SetInt("soundcheck", 1);
        }
        
    }

    /// <summary>
    /// Same encoding and transitions as SoundOnOff, stored under musiccheck.
    /// </summary>
    public void MusicOnOff()
    {
        musiccheck = PlayerPrefs.GetInt("musiccheck");
        Image musicImage = Music.GetComponent<Image>();
        
        if (musiccheck == 1)
        {
            print("++++++++++++++++++++++++");
            musicImage.sprite = ON;
            PlayerPrefs.SetInt("musiccheck", 2);

        }
        else if (musiccheck == 2)
        {
            print("***********************");
            musicImage.sprite = OFF;
            PlayerPrefs.SetInt("musiccheck", 1);

        }
        else if (musiccheck == 0)
        {
            print("-------------");
            musicImage.sprite = OFF;
            PlayerPrefs.SetInt("musiccheck", 1);
        }
        
    }

    public void LeaderboardOnOff()
    {

        // When offline, closes settings and reuses the shared message panel.
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            notEnoughBaltext.text = "Please check your internet connection.";
            cannotPurchasePanel.SetActive(true);
            settings.SetActive(false);
        }
        else
        {
        }
    }
   
    /// <summary>
    /// Must be run through StartCoroutine. The delay counts scaled game time, so it stretches when
    /// Time.timeScale is lowered.
    /// </summary>
    public IEnumerator ShowMessageInSettings(string text, float delay)
    {
        settingsToast.enabled = true;
        settingsToast.text = string.Empty + text;
        yield return new WaitForSeconds(delay);
        settingsToast.enabled = false;
    }

   

    public void OnpressSettingsCloseBtn()
    {
        settings.SetActive(false);
    }

    public void facebookLoginAndLogout()
    {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            notEnoughBaltext.text = "Please check your internet connection.";
            settings.SetActive(false);
            cannotPurchasePanel.SetActive(true);
        }
        else
        {
            if (PlayerPrefs.GetInt("facebooklogin") == 0)
            {
                // The sprite is not changed here; Update turns it ON once the facebooklogin key
                // reads 1.
                FacebookService.ConnectWithFacebook();
            }
            else
            {
                FacebookService.DisConnectWithFacebook();
                // The key is reset to 0 as well; while it stays 1, Update would set the sprite
                // back to ON on the next frame.
                ChangeSpriteToOff();
                PlayerPrefs.SetInt("facebooklogin", 0);
            }
        }
    }

    public void ChangeSpriteToOff()
    {
        Image facebookImage = facebook.GetComponent<Image>();
        facebookImage.sprite = OFF;
    }

    public void ChangeSpriteToOn()
    {
        Image facebookImage = facebook.GetComponent<Image>();
        facebookImage.sprite = ON;
    }
}
