/*
 * Exercises enemies, bullets and player controls inside levels through scripted touch, press, tap
 * and wait commands, then checks positions, states, tags, score, lives and spawned clones. E and
 * StartArmed shorten common setup: StartArmed stocks one Bullet and sets HighLevel to the level
 * before starting it. Many checks are timed, so paired waits bracket a change with a just-before
 * and a just-after assertion.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : GameTest
{
    static EnemyController E(string name)
    {
        return Get<EnemyController>(name);
    }

    // The shop's Bullet is used up at the level start, which turns on checkAttack.
    static void StartArmed(int level)
    {
        PlayerPrefs.SetInt("Bullet", 1);
        PlayerPrefs.SetInt("HighLevel", level);
        StartLevel(level);
    }

    [Fact]
    public void MushroomWalksLeftAndTurnsAtColumn()
    {
        StartLevel(1);
        Run("wait 1");
        // Walking left gives x 19 after one second. One second after touching Column it reads 20,
        // so the speed is about one unit per second, the mushroom turns back and its sprite flips
        // 180 degrees. Pausing the game state then freezes it at 20.
        Assert.Equal(19f, X("Mushroom"), 0.05);
        Run("touch Mushroom Column", "wait 1");
        Assert.Equal(20f, X("Mushroom"), 0.05);
        Assert.Equal(180f, Find("MushroomSprite").transform.localRotation.eulerAngles.y, 0.1);
        GamePlay.instance.gameState = GameState.Pause;
        Run("wait 1");
        Assert.Equal(20f, X("Mushroom"), 0.05);
    }

    [Fact]
    public void StompKillsMushroom()
    {
        StartLevel(1);
        // The stomp scores 100 at once, but the mushroom object lingers until between 0.9 and 1.0
        // seconds.
        Run("touch MushroomHead", "wait 0.9");
        Assert.Equal(100, GamePlay.instance.score);
        Assert.NotNull(Find("Mushroom"));
        Run("wait 0.1");
        Assert.Null(Find("Mushroom"));
    }

    [Fact]
    public void StompedSnailSleepsThenWakes()
    {
        StartLevel(1);
        // A stomped snail sleeps and stays at x 24 for at least 2.9 s. By 4.0 s it walks again and
        // has moved one unit, to 23.
        Run("touch SnailHead", "wait 2.9");
        Assert.Equal(StateEnemy.Sleep, E("Snail").stateEnemy);
        Assert.Equal(24f, X("Snail"), 0.001);
        Run("wait 1.1");
        Assert.Equal(StateEnemy.Movement, E("Snail").stateEnemy);
        Assert.Equal(23f, X("Snail"), 0.05);
    }

    [Fact]
    public void KickedShellSlidesAndKills()
    {
        StartLevel(1);
        // A second stomp on the sleeping shell kicks it into Die. Its tag only turns to EnemyDie
        // after a short delay, and the sliding shell then fells the mushroom it touches.
        Run("touch SnailHead", "touch SnailHead");
        Assert.Equal(StateEnemy.Die, E("Snail").stateEnemy);
        Assert.Equal("Untagged", Find("Snail").tag);
        Run("wait 0.06");
        Assert.Equal("EnemyDie", Find("Snail").tag);
        Assert.True(X("Snail") > 24.2f);
        Run("touch Snail Mushroom");
        Assert.Equal(StateEnemy.Fall, E("Mushroom").stateEnemy);
    }

    [Fact]
    public void FrogHopsEveryThreeSeconds()
    {
        StartLevel(1);
        // The first hop comes by 3.1 s with velocity (-2, 6), and the next one three seconds later
        // with twice that velocity.
        Run("wait 3.1");
        Assert.Equal(new Vector2(-2f, 6f), Get<Rigidbody2D>("Frog").velocity);
        Run("wait 3");
        Assert.Equal(new Vector2(-4f, 12f), Get<Rigidbody2D>("Frog").velocity);
    }

    [Fact]
    public void ThreeStompsBeatTheBoss()
    {
        PlayerPrefs.SetInt("HighLevel", Scenes.LevelCount);
        StartLevel(Scenes.LevelCount);
        // The boss needs three stomps. After two it keeps one life and play goes on, and the third
        // brings the score to 3100 and opens the win popup.
        Run("touch BossSpiderHead", "touch BossSpiderHead");
        Assert.Equal(GameState.Playing, GamePlay.instance.gameState);
        Assert.Equal(1, Get<EnemyController2>("BossSpider").life);
        Run("touch BossSpiderHead");
        Assert.Equal(3100, GamePlay.instance.score);
        Assert.True(UIManager.instance.gameWin.activeSelf);
        // The win popup and the saved high score hold the whole score, the last kill's 100 too.
        Assert.Equal(3100, PlayerPrefs.GetInt("HighScoreLevel_" + Scenes.LevelCount));
    }

    [Fact]
    public void CheckDestroyRemovesEnemiesFarFromCamera()
    {
        StartLevel(1);
        // The frog, moved to x 10, survives CheckDestroy. The mushroom, left at its start
        // position, is gone once a zero-length wait lets the destruction run.
        Find("Frog").transform.position = new Vector3(10f, 0f, 0f);
        E("Frog").CheckDestroy();
        E("Mushroom").CheckDestroy();
        Run("wait 0");
        Assert.NotNull(Find("Frog"));
        Assert.Null(Find("Mushroom"));
    }

    [Fact]
    public void BeetleWalksAndTurnsAtColumnEnemy()
    {
        StartLevel(1);
        Run("wait 1");
        // The beetle follows the mushroom's pattern: x 35 after one second, then 36 one second
        // after it turns at ColumnEnemy.
        Assert.Equal(35f, X("Beetle"), 0.05);
        Run("touch Beetle ColumnEnemy", "wait 1");
        Assert.Equal(36f, X("Beetle"), 0.05);
    }

    [Fact]
    public void StompKillsBeetle()
    {
        StartLevel(1);
        Run("touch BeetleHead");
        Assert.Equal(100, GamePlay.instance.score);
        // The collider goes off at once so the dying beetle stops colliding, and the object itself
        // is gone within a second.
        Assert.False(Get<CircleCollider2D>("Beetle").enabled);
        Run("wait 1");
        Assert.Null(Find("Beetle"));
    }

    [Fact]
    public void BeetleHitByBlockFallsFlickering()
    {
        StartLevel(1);
        Run("touch Beetle Brick");
        // A brick hit launches the beetle at (3, 3), and its sprite then blinks off and on every
        // 0.1 s.
        Assert.Equal(new Vector2(3f, 3f), Get<Rigidbody2D>("Beetle").velocity);
        SpriteRenderer sprite = Get<SpriteRenderer>("Beetle");
        Run("wait 0.1");
        Assert.False(sprite.enabled);
        Run("wait 0.1");
        Assert.True(sprite.enabled);
    }

    [Fact]
    public void RoseEnemiesMoveUpAndDown()
    {
        StartLevel(1);
        Run("wait 2.5");
        // At 2.5 s the rose and bee are at height 2, the spider at -2 and the ghost at 3. After a
        // further 3.6 s the rose is back at 1.
        Assert.Equal(2f, Y("Rose"), 0.05);
        Assert.Equal(-2f, Y("Spider"), 0.05);
        Assert.Equal(2f, Y("Bee"), 0.05);
        Assert.Equal(3f, Y("Ghost"), 0.05);
        Run("wait 3.6");
        Assert.Equal(1f, Y("Rose"), 0.001);
    }

    [Fact]
    public void BulletKillsRose()
    {
        StartArmed(1);
        // On the bullet's contact, the rose's collider goes off and the bullet is removed. The
        // rose object lasts up to about 0.2 s.
        Run("press Attack", "touch Bullet(Clone) Rose");
        Assert.False(Get<CircleCollider2D>("Rose").enabled);
        Assert.Null(Find("Bullet(Clone)"));
        Run("wait 0.2");
        Assert.Null(Find("Rose"));
    }

    [Fact]
    public void VulturePatrolsTenUnitsLeftAndBack()
    {
        StartLevel(1);
        Run("wait 3");
        // The vulture reads 50 at 3 s and about 45 at 6.1 s, turned 180 degrees, and it is back
        // near 55 six seconds later.
        Assert.Equal(50f, X("Vulture"), 0.05);
        Run("wait 3.1");
        Assert.Equal(45f, X("Vulture"), 0.3);
        Assert.Equal(180f, Find("Vulture").transform.eulerAngles.y, 0.1);
        Run("wait 6");
        Assert.Equal(55f, X("Vulture"), 0.3);
    }

    [Fact]
    public void VultureDropsBombEveryFourAndAHalfSeconds()
    {
        StartLevel(1);
        // A first bomb already exists at (55, 3) right after the start, and the second appears
        // between 4.4 and 4.5 seconds.
        Assert.Equal(new Vector3(55f, 3f, 0f), Find("Boom(Clone)").transform.position);
        Run("wait 4.4");
        Assert.Single(Engine.Objects, o => o.name == "Boom(Clone)");
        Run("wait 0.1");
        Assert.Equal(2, Engine.Objects.Count(o => o.name == "Boom(Clone)"));
    }

    [Fact]
    public void BulletFliesTheWayThePlayerFacesAndTimesOut()
    {
        StartArmed(1);
        // A 0.02 s press of Left turns the player, so the bullet flies left past x -5 within a
        // second. By 1.5 s it has expired and left an EffectBoom.
        Run("press Left", "wait 0.02", "release Left", "press Attack", "wait 1");
        Assert.True(X("Bullet(Clone)") < -5f);
        Run("wait 0.5");
        Assert.Null(Find("Bullet(Clone)"));
        Assert.NotNull(Find("EffectBoom(Clone)"));
    }

    [Fact]
    public void BulletFellsBeetle()
    {
        StartArmed(1);
        Run("press Attack", "touch Bullet(Clone) Beetle");
        Assert.Equal(StateEnemy.Fall, Get<EnemyController2>("Beetle").stateEnemy);
        Assert.NotNull(Find("EffectBoom(Clone)"));
    }

    [Fact]
    public void ThreeBulletsBeatTheBoss()
    {
        StartArmed(Scenes.LevelCount);
        // Two bullet hits leave the win popup closed, and the third sets Win and opens it.
        Run("press Attack", "touch Bullet(Clone) BossSpider", "press Attack", "touch Bullet(Clone) BossSpider");
        Assert.False(UIManager.instance.gameWin.activeSelf);
        Run("press Attack", "touch Bullet(Clone) BossSpider");
        Assert.Equal(GameState.Win, GamePlay.instance.gameState);
        Assert.True(UIManager.instance.gameWin.activeSelf);
    }

    [Fact]
    public void EatenBulletItemShootsAndBurstsOnWalls()
    {
        StartLevel(1);
        Get<ItemController>("Pickup").itemType = ItemType.Bullet;
        // Attack fires nothing before the Bullet item is eaten. Afterwards, a bullet touching Land
        // is removed and leaves an EffectBoomWall.
        Run("press Attack");
        Assert.Null(Find("Bullet(Clone)"));
        Run("touch Pickup", "press Attack", "touch Bullet(Clone) Land");
        Assert.Null(Find("Bullet(Clone)"));
        Assert.NotNull(Find("EffectBoomWall(Clone)"));
    }

    [Fact]
    public void RightButtonMovesWhileHeld()
    {
        StartLevel(1);
        Rigidbody2D body = Get<Rigidbody2D>("Player");
        Run("press Right", "wait 0.02");
        // Holding Right gives a horizontal speed of 6, and releasing stops the player at the next
        // step.
        Assert.Equal(6f, body.velocity.x);
        Run("release Right", "wait 0.02");
        Assert.Equal(0f, body.velocity.x);
    }

    [Fact]
    public void JumpOnlyFromTheGround()
    {
        StartLevel(1);
        Rigidbody2D body = Get<Rigidbody2D>("Player");
        Run("press Jump");
        // A grounded jump sets an upward speed of 12 and plays the Jump clip. With the speed
        // zeroed in the air, a second press does nothing until Land is touched again.
        Assert.Equal(12f, body.velocity.y);
        Assert.Equal("Jump", SoundManager.instance.Player.clip.name);
        body.velocity = Vector2.zero;
        Run("press Jump");
        Assert.Equal(0f, body.velocity.y);
        Run("touch Land", "press Jump");
        Assert.Equal(12f, body.velocity.y);
    }

    [Fact]
    public void HeldButtonShowsFullAlpha()
    {
        StartLevel(1);
        Image image = Get<Image>("Attack");
        Run("press Attack");
        // The button image shows full alpha while held and half alpha once released.
        Assert.Equal(1f, image.color.a);
        Run("release Attack");
        Assert.Equal(0.5f, image.color.a);
    }

    [Fact]
    public void PlayerWalksToWinTargetThenIdles()
    {
        StartLevel(1);
        Animator animator = Get<Animator>("Player");
        // After reaching Goal the player is still in Move at 1.9 s and in Idle by 2.1 s.
        Run("touch Goal", "wait 1.9");
        Assert.Equal("Move", animator.state);
        Run("wait 0.2");
        Assert.Equal("Idle", animator.state);
    }

    [Theory]
    [InlineData(8, 23f)]
    [InlineData(0, 25f)]
    public void KickedShellBouncesOnlyOffLayerEightColumns(int layer, float x)
    {
        StartLevel(1);
        Find("Column").layer = layer;
        // With Column on layer 8, the kicked shell rebounds to about x 23 within 0.2 s. On layer 0
        // it passes on and reaches 25.
        Run("touch SnailHead", "touch SnailHead", "touch Snail Column", "wait 0.2");
        Assert.Equal(x, X("Snail"), 0.05);
    }

    [Theory]
    [InlineData(1, 0, 100)]
    [InlineData(0, -1, 0)]
    public void StompOnBossZoneKillsOnlyAtExactlyZeroLives(int life, int left, int score)
    {
        // Marking the head as BossSpider makes a stomp take one life. From 1 it reaches 0 and
        // scores 100, but from 0 it drops to -1 and scores nothing, so the kill only happens at
        // exactly zero lives.
        StartLevel(1);
        EnemyController mushroom = E("Mushroom");
        mushroom.life = life;
        Get<EnemyDie>("MushroomHead").speciesEnemy = SpeciesEnemy.BossSpider;
        Run("touch MushroomHead");
        Assert.Equal(left, mushroom.life);
        Assert.Equal(score, GamePlay.instance.score);
    }
}
