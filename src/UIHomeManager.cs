/*
 * Home-screen menu controller that swaps the home and settings panels, loads the level-selection
 * scene, opens the app's store page and manages mute settings. Mute state is stored in PlayerPrefs
 * under SoundVolume and MusicVolume, where 1 means muted and 0 (the default) means audible.
 * CheckVolume applies the stored values at Start to SoundManager's sources and to the on-icons.
 * SoundOn and MusicOn then flip the state and write it back. Every method relies on
 * SoundManager.instance already being set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class UIHomeManager : MonoBehaviour
{
    public static UIHomeManager instance;
    public GameObject home, setting, soundOn, musicOn;
    /// <summary>
    /// Mirror the stored PlayerPrefs flags so the toggles know which way to flip; true means muted.
    /// </summary>
    bool checkMuteMusic, checkMuteSound;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        CheckVolume();
    }

    public void OpenSettings()
    {
        SoundManager.instance.ClickButtonUI();
        home.SetActive(false);
        setting.SetActive(true);
    }
    public void CloseSettings()
    {
        SoundManager.instance.ClickButtonUI();
        home.SetActive(true);
        setting.SetActive(false);
    }
    public void SelectLevel()
    {
        SoundManager.instance.ClickButtonUI();
        Application.LoadLevel("SelectLevel");
    }
    public void Rate()
    {
        SoundManager.instance.ClickButtonUI();
        // Builds the store link from Application.identifier, so it follows whatever package id the
        // build has.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
    public void CheckVolume()
    {
        // Example: a stored SoundVolume of 1 sets checkMuteSound true, hides the sound-on icon and
        // zeroes Player, ClickUI and GamePlay. Music is checked separately below.
        if (PlayerPrefs.GetInt("SoundVolume", 0) == 1)
        {
            checkMuteSound = true;
            soundOn.SetActive(false);
            SoundManager.instance.Player.volume = 0;
            SoundManager.instance.ClickUI.volume = 0;
            SoundManager.instance.GamePlay.volume = 0;
        }
        else
        {
            checkMuteSound = false;
            soundOn.SetActive(true);
            SoundManager.instance.Player.volume = 1;
            SoundManager.instance.ClickUI.volume = 1;
            SoundManager.instance.GamePlay.volume = 1;
        }
        if (PlayerPrefs.GetInt("MusicVolume", 0) == 1)
        {
            checkMuteMusic = true;
            musicOn.SetActive(false);
            SoundManager.instance.BG.volume = 0;
        }
        else
        {
            checkMuteMusic = false;
            musicOn.SetActive(true);
            SoundManager.instance.BG.volume = 1;
        }
    }
    public void SoundOn()
    {
        SoundManager.instance.ClickButtonUI();
        // Despite the name, this toggles: the flag, the icon, the PlayerPrefs value and the three
        // effect volumes change together. The click sound is played before the volumes change.
        if (checkMuteSound == false)
        {
            checkMuteSound = true;
            soundOn.SetActive(false);
            PlayerPrefs.SetInt("SoundVolume", 1);
            SoundManager.instance.Player.volume = 0;
            SoundManager.instance.ClickUI.volume = 0;
            SoundManager.instance.GamePlay.volume = 0;
        }
        else
        {
            PlayerPrefs.SetInt("SoundVolume", 0);
            checkMuteSound = false;
            soundOn.SetActive(true);
            SoundManager.instance.Player.volume = 1;
            SoundManager.instance.ClickUI.volume = 1;
            SoundManager.instance.GamePlay.volume = 1;
        }
    }
    public void MusicOn()
    {
        SoundManager.instance.ClickButtonUI();
        // Toggles only BG, the music source, leaving the effect sources alone.
        if (checkMuteMusic == false)
        {
            checkMuteMusic = true;
            musicOn.SetActive(false);
            SoundManager.instance.BG.volume = 0;
            PlayerPrefs.SetInt("MusicVolume", 1);
        }
        else
        {
            PlayerPrefs.SetInt("MusicVolume", 0);
            checkMuteMusic = false;
            musicOn.SetActive(true);
            SoundManager.instance.BG.volume = 1;
        }
    }
}
