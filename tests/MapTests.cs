/*
 * Checks map objects (blocks, items, hazards, the goal, moving wood and the dead zone) by touching
 * or parting named objects through the host and waiting simulated seconds. Active is true only
 * when Find returns an object, so anything Find cannot return counts as gone. Waits are chosen to
 * land inside or after a motion, as with the 0.2 and 0.6 second waits around a block bump.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MapTests : GameTest
{
    static bool Active(string name)
    {
        return Find(name) != null;
    }

    [Fact]
    public void CoinBlocksGiveACoinAndBump()
    {
        StartLevel(1);
        // The two coin blocks give one coin each, for 2 coins, and together add 100 to the score.
        Run("touch CoinBoxHit", "touch CoinsBoxHit", "wait 0.2");
        Assert.Equal(2, GamePlay.instance.coin);
        Assert.Equal(100, GamePlay.instance.score);
        // At 0.2 s both blocks are raised from 2 to 2.15. By 0.8 s they are back at 2 and the
        // spawned coin is gone.
        Assert.Equal(2.15f, Y("CoinBox"), 3);
        Assert.Equal(2.15f, Y("CoinsBox"), 3);
        Assert.True(Active("Coin(Clone)"));
        Run("wait 0.6");
        Assert.Equal(2f, Y("CoinBox"), 3);
        Assert.Equal(2f, Y("CoinsBox"), 3);
        Assert.False(Active("Coin(Clone)"));
    }

    [Fact]
    public void ItemBlockGivesOneItemAndHintBlockShowsWhenHit()
    {
        StartLevel(1);
        SpriteRenderer hint = Get<SpriteRenderer>("HintBox");
        Assert.False(hint.enabled);
        // The item block is hit twice with half-second gaps, yet the count below allows only one
        // item from it plus one from the hint block.
        Run("touch ItemBoxHit", "wait 0.5", "touch ItemBoxHit", "wait 0.5", "touch HintBoxHit");
        Assert.True(hint.enabled);
        int items = 0;
        // This counts spawned objects whose names start with Item and end with (Clone).
        foreach (GameObject go in Engine.Objects)
        {
            if (go.name.StartsWith("Item") && go.name.EndsWith("(Clone)"))
            {
                items++;
            }
        }
        // The hint block is an item block too.
        Assert.Equal(2, items);
    }

    [Fact]
    public void BricksBreakAndPlainBlockBumps()
    {
        StartLevel(1);
        Run("touch BrickHit", "touch BrickBlueHit", "touch StoneBoxHit", "wait 0.1");
        // The yellow break effect appears at x 14. Both bricks together add 20 points, and the
        // stone block only bumps above 2 and settles back.
        Assert.Equal(14f, Find("EffectBreakYellow(Clone)").transform.position.x);
        Assert.True(Active("EffectBreakBlu(Clone)"));
        Assert.Equal(20, GamePlay.instance.score);
        Assert.True(Y("StoneBox") > 2f);
        // By 0.5 s both bricks are removed and the stone block is back at 2.
        Run("wait 0.4");
        Assert.False(Active("Brick"));
        Assert.False(Active("BrickBlue"));
        Assert.Equal(2f, Y("StoneBox"), 3);
    }

    [Fact]
    public void ItemsGiveTheirEffectWhenPickedUp()
    {
        StartLevel(1);
        Run("touch Pickup");
        Assert.Equal(StateItemPlayer.Armor, PlayerController.instance.stateItemPlayer);
        Assert.False(Active("Pickup"));
        // Index 0 makes ItemLives and index 2 makes ItemBullet, as the touched names show.
        Object.Instantiate(GameManager.instance.itemPrefab[0]);
        Object.Instantiate(GameManager.instance.itemPrefab[2]);
        Run("touch ItemLives(Clone)", "touch ItemBullet(Clone)");
        Assert.Equal(StateItemPlayer.Lives, PlayerController.instance.stateItemPlayer);
        Assert.True(GamePlay.instance.checkAttack);
        Assert.False(Active("ItemLives(Clone)"));
    }

    [Fact]
    public void HitUsesUpArmorOrLivesThenABombKills()
    {
        StartLevel(1);
        PlayerController player = PlayerController.instance;
        // Armor is set by hand before the mushroom and Lives before the snail. After both hits the
        // player is back to Normal with no revival popup.
        player.stateItemPlayer = StateItemPlayer.Armor;
        Run("touch Mushroom");
        player.stateItemPlayer = StateItemPlayer.Lives;
        Run("touch Snail");
        Assert.Equal(StateItemPlayer.Normal, player.stateItemPlayer);
        Assert.False(Active("RevivalPopup"));
        // With no protection left, the bomb kills and the death notice is shown.
        Run("touch Boom(Clone)");
        Assert.Equal(StatePlayer.Die, player.statePlayer);
        Assert.Equal(GameState.Revival, GamePlay.instance.gameState);
        Assert.True(Active("NoticeDie"));
    }

    [Fact]
    public void FallIntoKillZoneKills()
    {
        StartLevel(1);
        Run("touch DeadZone");
        Assert.Equal(GameState.Revival, GamePlay.instance.gameState);
        Assert.True(Active("NoticeDie"));
    }

    [Fact]
    public void WinSavesProgressWalksToTargetAndShowsStars()
    {
        StartLevel(1);
        // Lowering level 1's first two star thresholds to 10 and 50 lets the single coin block's
        // 50 points earn two stars.
        LevelParameter level = GameManager.instance.levelParam[0];
        level.scoreStar1 = 10;
        level.scoreStar2 = 50;
        Run("touch CoinBoxHit", "touch Goal");
        Assert.Equal(50, PlayerPrefs.GetInt("HighScoreLevel_1"));
        // Winning saves 50 as the best score, opens level 2 and stores the 1 coin picked up.
        Assert.Equal(2, PlayerPrefs.GetInt("HighLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Coin"));
        // The player walks toward x 64. At 1 s it is still on the way with no win popup, and by
        // 2.1 s it stands at 64 with the stars shown.
        Run("wait 1");
        Assert.InRange(Find("Player").transform.position.x, 1f, 63f);
        Assert.False(Active("WinPopup"));
        Run("wait 1.1");
        Assert.Equal(64f, Find("Player").transform.position.x, 3);
        Assert.True(Active("WinStar2"));
        Assert.False(Active("WinStar3"));
        Assert.Equal("50", Get<UnityEngine.UI.Text>("ScoreWin").text);
        Run("tap Quit");
        Assert.Equal("SelectLevel", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void NextAndReplayLoadLevelsAndRateUsAsksOnEvenLevelsOnce()
    {
        StartLevel(1);
        // Level 1's win shows no rating popup, while level 2 shows it.
        Run("touch Goal", "wait 2.1");
        Assert.False(Active("RateUsPopup"));
        Run("tap Next", "touch Goal", "wait 2.1");
        Assert.True(Active("Map2(Clone)"));
        Assert.True(Active("RateUsPopup"));
        // Marking the rating as asked stops a later level 2 win from showing it again. Replay also
        // resets the coin block's points to 0.
        PlayerPrefs.SetInt("CheckRateUs", 1);
        Run("touch CoinBoxHit", "tap Replay");
        Assert.Equal(0, GamePlay.instance.score);
        Run("touch Goal", "wait 2.1");
        Assert.True(Active("Map2(Clone)"));
        Assert.False(Active("RateUsPopup"));
    }

    [Fact]
    public void HintBlockShowsWhenHintsAreOwned()
    {
        // The hint count is set before the level loads so the hint block is drawn from the start.
        GameManager.instance.checkHintBox = 1;
        StartLevel(1);
        Assert.True(Get<SpriteRenderer>("HintBox").enabled);
    }

    [Fact]
    public void WoodFallsWithThePlayerAndTurns()
    {
        StartLevel(1);
        // Standing on WoodUpDown makes it sink with the player: after 1 s it is near 0 and the
        // player near -1. WoodLeftRight starts near 35 and, after touching WoodTurn, is near 34 a
        // second later.
        Run("touch WoodUpDown", "wait 1");
        Assert.Equal(0f, Y("WoodUpDown"), 1);
        Assert.Equal(-1f, Y("Player"), 1);
        Assert.Equal(35f, Find("WoodLeftRight").transform.position.x, 1);
        Run("touch WoodLeftRight WoodTurn", "wait 1");
        Assert.Equal(34f, Find("WoodLeftRight").transform.position.x, 1);
    }

    [Fact]
    public void WoodResetsOnLeavingTheDeadZone()
    {
        StartLevel(1);
        // Each wood touches and then leaves the dead zone. Afterwards WoodUpDown is back at 1 and
        // WoodLoop at 5.
        Run("touch WoodUpDown", "part WoodUpDown", "wait 1");
        Run("touch WoodUpDown DeadZone", "part WoodUpDown DeadZone", "touch WoodLoop DeadZone", "part WoodLoop DeadZone", "wait 1");
        Assert.Equal(1f, Y("WoodUpDown"), 3);
        Assert.Equal(5f, Y("WoodLoop"), 1);
    }

    [Fact]
    public void DeadZoneDestroysAllButListedTags()
    {
        StartLevel(1);
        // A bare touch DeadZone is the player's. Only Mushroom is removed, and the player, the
        // wood and Land survive contact.
        Run("touch DeadZone Mushroom", "touch DeadZone", "touch DeadZone WoodUpDown", "touch DeadZone Land", "wait 0.1");
        Assert.False(Active("Mushroom"));
        Assert.True(Active("Player"));
        Assert.True(Active("WoodUpDown"));
        Assert.True(Active("Land"));
    }
}
