/*
 * Checks the home screen, the settings panel, the level map and the two long-lived managers by
 * sending typed lines to the host and reading engine objects, saved values and printed output.
 * Each test starts on the fresh program that GameTest boots. Tests that seed saved values
 * therefore reload Home or tap Play afterwards, so the screen is built with those values. The
 * private helpers at the end group the repeated checks for mutes, playing channels and level
 * buttons.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    [Fact]
    public void SettingsPanelOpensAndCloses()
    {
        Run("tap Settings");
        Assert.True(UIHomeManager.instance.setting.activeSelf);
        Assert.False(UIHomeManager.instance.home.activeSelf);
        Run("tap CloseSettings");
        Assert.False(UIHomeManager.instance.setting.activeSelf);
        Assert.True(UIHomeManager.instance.home.activeSelf);
    }

    [Fact]
    public void SavedMutesAreRestoredAndToggled()
    {
        // A saved 1 means muted. AssertMutes expects 1 together with a hidden On icon and a volume
        // of 0.
        PlayerPrefs.SetInt("SoundVolume", 1);
        PlayerPrefs.SetInt("MusicVolume", 1);
        // Reloading Home makes it pick up the seeded values. The helper then runs a zero-length
        // wait before the asserts read the new scene.
        LoadScene("Home");
        AssertMutes(true, true);
        // Each tap on Sound or Music flips its mute, so one tap from muted leaves both unmuted and
        // the next pair of taps mutes them again.
        Run("tap Settings", "tap Sound", "tap Music");
        AssertMutes(false, false);
        Run("tap Sound", "tap Music");
        AssertMutes(true, true);
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        Run("tap Rate");
        // The expected text is what the program prints when it opens a URL, built from the app
        // identifier.
        Assert.Contains("OpenURL market://details?id=" + Application.identifier, Output);
    }

    [Fact]
    public void LevelMapShowsBossAndPlaysOnlyOpenLevels()
    {
        // This unlocks up to the last level, which the map draws as the boss: its icon is shown
        // and its number text is hidden.
        PlayerPrefs.SetInt("HighLevel", Scenes.LevelCount);
        Run("tap Play");
        Level boss = Get<Level>("Level" + Scenes.LevelCount);
        Assert.True(boss.iconBoss.activeSelf);
        Assert.False(boss.text_Level.gameObject.activeSelf);
        // With HighLevel equal to the level count, Level2 does not open, so tapping it leaves the
        // map scene active.
        Run("tap Level2");
        Assert.Equal("SelectLevel", SceneManager.GetActiveScene().name);
        Run("tap Level" + Scenes.LevelCount);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.Equal(Scenes.LevelCount, GameManager.instance.currentLevel);
    }

    [Fact]
    public void SoundManagerPlaysEachSoundOnItsChannel()
    {
        // Each step triggers one sound and checks its channel: background music from boot, the
        // click from the level tap, the coin from a coin block, and the jump on the player
        // channel.
        SoundManager sound = SoundManager.instance;
        AssertPlays(sound.BG, sound.soundBG);
        StartLevel(1);
        AssertPlays(sound.ClickUI, sound.soundClickUI);
        Run("touch CoinBoxHit");
        AssertPlays(sound.GamePlay, sound.soundCoin);
        Run("press Jump");
        AssertPlays(sound.Player, sound.soundJump);
    }

    [Fact]
    public void ManagersPersistAndGameOverButtonsLoadScenes()
    {
        GameManager manager = GameManager.instance;
        SoundManager sound = SoundManager.instance;
        StartLevel(1);
        // Touching Rose and declining revival with NoThanks reaches the game-over buttons. Skip,
        // Retry and Menu are then tried one after another.
        Run("touch Rose", "tap NoThanks", "tap Skip");
        Assert.Equal("SceneTest", SceneManager.GetActiveScene().name);
        Run("touch Rose", "tap NoThanks", "tap Retry");
        // Only a reloaded scene is back to Playing.
        Assert.Equal(GameState.Playing, GamePlay.instance.gameState);
        Run("touch Rose", "tap NoThanks", "tap Menu");
        Assert.Equal("SelectLevel", SceneManager.GetActiveScene().name);
        // Home builds a second copy of each manager, which must destroy itself.
        LoadScene("Home");
        Assert.Same(manager, GameManager.instance);
        Assert.Same(sound, SoundManager.instance);
        // These count engine objects by name, so a surviving duplicate fails here even when the
        // instance field still points at the first copy.
        Assert.Single(Engine.Objects, go => go.name == "GameManager");
        Assert.Single(Engine.Objects, go => go.name == "SoundManager");
    }

    /// <summary>
    /// Traced thresholds: 199 lights no star, 200 lights one, 500 lights two and 1000 lights three.
    /// </summary>
    [Theory]
    [InlineData(199, 0)]
    [InlineData(200, 1)]
    [InlineData(500, 2)]
    [InlineData(1000, 3)]
    public void StarsFollowTheThresholds(int score, int stars)
    {
        PlayerPrefs.SetInt("HighScoreLevel_1", score);
        Run("tap Play");
        GameObject[] star = Get<Level>("Level1").star;
        Assert.Equal(stars, star.Count(s => s.activeSelf));
        // The count alone would pass with the wrong stars lit, so this also requires the lit ones
        // to be the first in order.
        Assert.All(star.Take(stars), s => Assert.True(s.activeSelf));
    }

    [Fact]
    public void HighLevelOrASavedScoreUnlocks()
    {
        // Only level 2 is opened by HighLevel and only level 3 has a saved score. Level 1 stays
        // closed, and the saved score alone shows the star frame.
        PlayerPrefs.SetInt("HighLevel", 2);
        PlayerPrefs.SetInt("HighScoreLevel_3", 100);
        Run("tap Play");
        AssertLevel(1, false, false);
        AssertLevel(2, true, false);
        AssertLevel(3, true, true);
    }

    static void LoadScene(string name)
    {
        // This is the legacy by-name scene load.
        Application.LoadLevel(name);
        Run("wait 0");
    }

    /// <summary>
    /// Muted means a saved 1, a hidden On icon and a volume of 0, while unmuted means 0, a shown
    /// icon and 1. Sound covers the Player, ClickUI and GamePlay channels, and music covers only
    /// BG.
    /// </summary>
    static void AssertMutes(bool sound, bool music)
    {
        SoundManager s = SoundManager.instance;
        Assert.Equal(sound ? 1 : 0, PlayerPrefs.GetInt("SoundVolume"));
        Assert.Equal(music ? 1 : 0, PlayerPrefs.GetInt("MusicVolume"));
        Assert.Equal(!sound, UIHomeManager.instance.soundOn.activeSelf);
        Assert.Equal(!music, UIHomeManager.instance.musicOn.activeSelf);
        Assert.All(new[] { s.Player, s.ClickUI, s.GamePlay }, a => Assert.Equal(sound ? 0f : 1f, a.volume));
        Assert.Equal(music ? 0f : 1f, s.BG.volume);
    }

    /// <summary>
    /// Same compares references, so the channel must hold the manager's own clip asset.
    /// </summary>
    static void AssertPlays(AudioSource channel, AudioClip clip)
    {
        Assert.Same(clip, channel.clip);
        Assert.True(channel.isPlaying);
    }

    /// <summary>
    /// A level counts as open when its button is interactable, the unlock image is shown and the
    /// lock image is hidden. The star frame is checked separately from openness.
    /// </summary>
    static void AssertLevel(int number, bool open, bool starFrame)
    {
        Level level = Get<Level>("Level" + number);
        Assert.Equal(open, level.GetComponent<Button>().interactable);
        Assert.Equal(open, level.imageUnlock.activeSelf);
        Assert.Equal(!open, level.imageLock.activeSelf);
        Assert.Equal(starFrame, level.starLock.activeSelf);
    }
}
