/*
 * Checks a running level: start-up state, the countdown, pause, the shop, revival, coins and the
 * items used at start. Own and Owned write and read the four saved item counts in the order
 * Shield, Bullet, Life, HintBox, so the arrays compared below follow that order. Most tests call
 * StartLevel first and then send more host lines or set GamePlay fields directly.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    static void Own(int shield, int bullet, int life, int hint)
    {
        PlayerPrefs.SetInt("Shield", shield);
        PlayerPrefs.SetInt("Bullet", bullet);
        PlayerPrefs.SetInt("Life", life);
        PlayerPrefs.SetInt("HintBox", hint);
    }

    static int[] Owned()
    {
        return new[] { PlayerPrefs.GetInt("Shield"), PlayerPrefs.GetInt("Bullet"), PlayerPrefs.GetInt("Life"), PlayerPrefs.GetInt("HintBox") };
    }

    static string TextOf(string name)
    {
        return Get<Text>(name).text;
    }

    [Fact]
    public void LevelStartLoadsMapTimeTextsSoundAndUsesOwnedItems()
    {
        PlayerPrefs.SetInt("Coin", 120);
        // This owns 2 Shield, 1 Bullet, 0 Life and 3 HintBox.
        Own(2, 1, 0, 3);
        // The hint count is read before the level starts so that its drop by one can be checked
        // afterwards.
        int hints = GameManager.instance.checkHintBox;
        StartLevel(1);
        Assert.Equal("Map1(Clone)", MapManager.instance.name);
        Assert.Equal(300, GamePlay.instance.time);
        Assert.Equal("0", TextOf("Score"));
        Assert.Equal("120", TextOf("Coins"));
        Assert.Equal("300", TextOf("Time"));
        Assert.Same(SoundManager.instance.soundStartGame, SoundManager.instance.GamePlay.clip);
        // Each owned item is used once at start, so 2, 1, 0, 3 becomes 1, 0, 0, 2, and a Life
        // count of zero stays zero.
        Assert.Equal(new[] { 1, 0, 0, 2 }, Owned());
        // Life is left out: it would replace Armor.
        Assert.Equal(StateItemPlayer.Armor, PlayerController.instance.stateItemPlayer);
        // With a Bullet used, attack is enabled, and the used HintBox takes one from the hint
        // count.
        Assert.True(GamePlay.instance.checkAttack);
        Assert.Equal(hints - 1, GameManager.instance.checkHintBox);
    }

    [Fact]
    public void CountdownAtZeroKillsByTimeOut()
    {
        StartLevel(1);
        Run("wait 1");
        Assert.Equal("299", TextOf("Time"));
        // Setting the time to 1 makes the next one-second wait reach zero and take the time-out
        // death path. The first wait showed 300 falling to 299.
        GamePlay.instance.time = 1;
        Run("wait 1");
        Assert.Equal(StatePlayer.Die, PlayerController.instance.statePlayer);
        Assert.Equal(GameState.Revival, GamePlay.instance.gameState);
        Assert.NotNull(Find("RevivalPopup"));
        // The time-out notice, not the death notice, marks this death as caused by the clock.
        Assert.True(PopRevival.instance.noticeTimeOut.activeSelf);
        Assert.False(PopRevival.instance.noticeDie.activeSelf);
    }

    [Fact]
    public void PauseReleasesButtonsAndStopsTheClock()
    {
        StartLevel(1);
        // Left is held before the pause. Afterwards its alpha of 0.5 shows it released, and the
        // two seconds waited while timeScale is 0 leave the time at 300.
        Run("press Left", "tap Pause", "wait 2");
        Assert.Equal(0.5f, UIManager.instance.btnLeft.GetComponent<Image>().color.a);
        Assert.Equal(GameState.Pause, GamePlay.instance.gameState);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(300, GamePlay.instance.time);
        Run("tap Resume", "wait 1");
        Assert.Equal(GameState.Playing, GamePlay.instance.gameState);
        Assert.Equal(299, GamePlay.instance.time);
    }

    [Fact]
    public void ShopBuysWhileCoinsLastAndClosesAsOpened()
    {
        PlayerPrefs.SetInt("Coin", 250);
        StartLevel(1);
        Run("tap Shop");
        Assert.Equal(GameState.Pause, GamePlay.instance.gameState);
        Assert.Equal("250", TextOf("ShopCoins"));
        // The shop borrows the level UI's background sprite.
        Assert.Same(UIManager.instance.BG.sprite, ShopManager.instance.bg.sprite);
        Run("tap BuyLife", "tap BuyLife");
        // The second costs 200 with 50 left, so only the first goes through.
        Assert.Equal(50, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("Life"));
        Assert.Equal("Rest :1", TextOf("BuyLifeCount"));
        Assert.Equal("50", TextOf("ShopCoins"));
        Run("tap CloseShop");
        Assert.Equal(GameState.Playing, GamePlay.instance.gameState);
        // When the shop is opened from the pause menu, closing it returns to Pause, not Playing,
        // and the clock stays at 300 through the wait.
        Run("tap Pause", "tap PauseShop", "tap CloseShop", "wait 1");
        Assert.Equal(GameState.Pause, GamePlay.instance.gameState);
        Assert.Equal(300, GamePlay.instance.time);
    }

    [Fact]
    public void RevivalByAdvertThenGameOver()
    {
        StartLevel(1);
        GamePlay.instance.time = 1;
        Run("wait 1", "tap WatchAd");
        Assert.Equal(GameState.Playing, GamePlay.instance.gameState);
        Assert.False(UIManager.instance.revival.activeSelf);
        // Revival from 0 seconds left adds 100, which gives 100. The next second counts down to
        // 99.
        Assert.Equal(100, GamePlay.instance.time);
        Run("wait 1");
        Assert.Equal(99, GamePlay.instance.time);
        // A second death, declined with NoThanks, ends in GameOver.
        Run("touch Mushroom", "tap NoThanks");
        Assert.Equal(GameState.GameOver, GamePlay.instance.gameState);
        Assert.True(UIManager.instance.gameOver.activeSelf);
    }

    [Fact]
    public void MoneySystemAndBuyingItem()
    {
        StartLevel(1);
        MoneySystem.AddCoin(250);
        Assert.Equal(250, MoneySystem.CheckCoin());
        // A nullable result makes a callback that never runs fail the check instead of passing as
        // false.
        bool? done = null;
        // Traced: 250 minus 100 gives 150 and success, then BuyingItem takes another 100, which
        // leaves 50.
        MoneySystem.Withdrawal(100, ok => done = ok);
        Assert.True(done);
        Assert.Equal(150, MoneySystem.CheckCoin());
        GamePlay.instance.BuyingItem();
        Assert.Equal(50, MoneySystem.CheckCoin());
    }

    /// <summary>
    /// ResetTime adds 100 capped at the level's 300: 150 becomes 250, and 250 would be 350 but
    /// stops at 300.
    /// </summary>
    [Theory]
    [InlineData(150, 250)]
    [InlineData(250, 300)]
    public void RevivalTimeIsCappedAtTheLevelTime(int left, int after)
    {
        StartLevel(1);
        GamePlay.instance.time = left;
        GamePlay.instance.ResetTime();
        Assert.Equal(after, GamePlay.instance.time);
    }

    [Fact]
    public void TooFewCoinsTakeNothing()
    {
        StartLevel(1);
        // The fresh program starts at 0 coins, so the balance is 50. Both the 100 withdrawal and
        // BuyingItem fail, and nothing is taken.
        MoneySystem.AddCoin(50);
        bool? done = null;
        MoneySystem.Withdrawal(100, ok => done = ok);
        GamePlay.instance.BuyingItem();
        Assert.False(done);
        Assert.Equal(50, MoneySystem.CheckCoin());
    }

    [Fact]
    public void ItemsNotOwnedAreNotUsedAtStart()
    {
        // Only Life is owned: the other three are left as they are.
        Own(0, 0, 1, 0);
        int hints = GameManager.instance.checkHintBox;
        StartLevel(1);
        // Life alone is used: its count drops to 0 and the player gets Lives. Attack and the hint
        // count stay as they were.
        Assert.Equal(StateItemPlayer.Lives, PlayerController.instance.stateItemPlayer);
        Assert.False(GamePlay.instance.checkAttack);
        Assert.Equal(hints, GameManager.instance.checkHintBox);
        Assert.Equal(new[] { 0, 0, 0, 0 }, Owned());
    }

    [Theory]
    [InlineData("BuyShield", "Shield")]
    [InlineData("BuyBullet", "Bullet")]
    [InlineData("BuyLife", "Life")]
    [InlineData("BuyHint", "HintBox")]
    public void ShopEntryMapsToItsKeyAndText(string entry, string key)
    {
        // The large balance is there so that the single purchase goes through.
        PlayerPrefs.SetInt("Coin", 1000);
        StartLevel(1);
        Run("tap Shop", "tap " + entry);
        Assert.Equal(1, PlayerPrefs.GetInt(key));
        // Each entry's count text is named after the entry plus Count and reads Rest :1 after one
        // purchase.
        Assert.Equal("Rest :1", TextOf(entry + "Count"));
    }
}
