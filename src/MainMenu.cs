/*
 * Runs the main menu's buttons: most open a named board through TW, and others rate the game, show
 * the leaderboard or show a warning. The sound button flips a saved flag. UpdateSound reads that
 * flag and applies it three ways: the menu audio source object, the icon sprite and SoundManager's
 * mute switch. It runs at Start and after every toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
    /// <summary>
    /// AUDIO ÂM THANH
    /// </summary>
	public AudioSource AUDIOSOURCE;
    public Sprite[] AUDIO_SPRITES;
    public Image IMAGE_SOUND;
    // Use this for initialization
    void Start () {
        UpdateSound();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnClickDiamond()
    {

    }
    public void OnClickLeaderBoard()
    {
        TW.I.AddLeaderBoard(2);

    }
    public void OnClickRate()
    {
        TI.ClickRate();
    }
    public void OnClickShop()
    {
        TW.AddTWByName_s("Shop");
    }
    public void OnClickSound()
    {
        // Any value other than 0 counts as on, so a toggle sets 0 to 1 and every other value to 0.
        if (PlayerInfo2.IS_SOUND.Get() == 0)
        {
            PlayerInfo2.IS_SOUND.SetAndSave(1);
        }
        else
        {
            PlayerInfo2.IS_SOUND.SetAndSave(0);
        }
        UpdateSound();
    }
    public void OnClickSetting()
    {
        TW.AddTWByName_s("TWSettingInGame");
    }
    public void OnClickOnline()
    {
        TW.I.AddWarning(string.Empty, "We are working on it !");
    }
    public void UpdateSound()
    {
        if (PlayerInfo2.IS_SOUND.Get() == 0)
        {
            AUDIOSOURCE.gameObject.SetActive(false);
            IMAGE_SOUND.sprite = AUDIO_SPRITES[1];
            SoundManager.mutedSound = true;
        }
        else
        {
            SoundManager.mutedSound = false;
            IMAGE_SOUND.sprite = AUDIO_SPRITES[0];
            AUDIOSOURCE.gameObject.SetActive(true);
        }
    }
}
