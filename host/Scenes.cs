// The engine's scenes are not written: these builders make each scene's objects from the game's
// own classes, with their fields set as a scene would hold them, in build order: 0 Home,
// 1 SelectLevel, 2 GamePlay, 3 SceneTest (which holds what GamePlay holds). Sprites and clips
// are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The object names given here are the names typed in Host commands, so "tap Play" finds the Play
/// button this class builds for Home.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Sets both the number of LevelParameter entries in Home and the number of level buttons in
    /// SelectLevel; the last level, 7, is the boss level.
    /// </summary>
    public const int LevelCount = 7;

    public static void Register()
    {
        Engine.AddScene("Home", Home);
        Engine.AddScene("SelectLevel", SelectLevel);
        Engine.AddScene("GamePlay", GamePlayScene);
        // SceneTest uses the same builder as GamePlay, so both scenes get identical objects.
        Engine.AddScene("SceneTest", GamePlayScene);
    }

    static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f, string tag = null)
    {
        GameObject go = new GameObject(name);
        // The parent is set before localPosition, so x and y are relative to the parent; a root
        // object's position is its world position.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0f);
        if (tag != null)
        {
            go.tag = tag;
        }
        return go;
    }

    static GameObject Panel(string name, Transform parent, bool active)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        // The active flag is set after the Image is added; a panel built inactive is hidden from
        // Find and Show until something activates it.
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject Button(string name, Transform parent, UnityAction onClick)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        // Callers pass null when the listener belongs to a component added afterwards, as with
        // Level.Play and ItemShop.Buying.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return go;
    }

    // An on-screen button held down: ButtonPoint shows the press, and the handlers run on finger
    // down and up.
    static GameObject HoldButton(string name, Transform parent, Action down, Action up)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        ButtonPoint point = go.AddComponent<ButtonPoint>();
        // Finger down runs point.Press before the handler; finger up always runs point.EndPress,
        // and the null-conditional call covers Jump and Attack, which pass no up handler.
        Host.Hold(go, () => { point.Press(); down(); }, () => { point.EndPress(); up?.Invoke(); });
        return go;
    }

    static T Solid<T>(GameObject go) where T : Collider2D
    {
        // Solid colliders are left non-trigger, unlike those added by Trigger.
        return go.AddComponent<T>();
    }

    static GameObject Trigger(GameObject go)
    {
        // Every trigger made here is a BoxCollider2D, whatever shape the object otherwise has.
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        return go;
    }

    static GameObject Prefab(GameObject go)
    {
        // The same object is returned, so the call can sit inside an assignment or a list.
        Engine.MakePrefab(go);
        return go;
    }

    static void Home()
    {
        GameManager manager = Make("GameManager").AddComponent<GameManager>();
        GameObject coin = Make("Coin");
        coin.AddComponent<SpriteRenderer>();
        coin.AddComponent<Rotate>();
        manager.coinPrefab = Prefab(coin);
        // The items are built in the order Lives, Armor, Bullet.
        manager.itemPrefab = new List<GameObject> { Item("ItemLives", ItemType.Lives), Item("ItemArmor", ItemType.Armor), Item("ItemBullet", ItemType.Bullet) };
        manager.currentLevel = 1;
        manager.levelParam = new List<LevelParameter>();
        // A single Boom object, tagged "Boom", is made here and handed to the vulture of every one
        // of the seven maps.
        GameObject boom = Make("Boom", null, 0f, 0f, "Boom");
        boom.AddComponent<SpriteRenderer>();
        Solid<BoxCollider2D>(boom);
        boom.AddComponent<Rigidbody2D>();
        boom.AddComponent<Boom>();
        Prefab(boom);
        // Entry index is level minus one; for level 7, boss is true, so checkBoss is set and time
        // is 200 rather than 300, while the three star scores are the same for every level.
        for (int level = 1; level <= LevelCount; level++)
        {
            bool boss = level == LevelCount;
            manager.levelParam.Add(new LevelParameter
            {
                MapPrefab = Map(level, boss, boom),
                level = level,
                numberBG = level,
                numberBG2 = level,
                time = boss ? 200 : 300,
                scoreStar1 = 200,
                scoreStar2 = 500,
                scoreStar3 = 1000,
                checkBoss = boss
            });
        }

        GameObject soundObject = Make("SoundManager");
        SoundManager sound = soundObject.AddComponent<SoundManager>();
        // Four separate AudioSources on one object, one for each channel field.
        sound.BG = soundObject.AddComponent<AudioSource>();
        sound.ClickUI = soundObject.AddComponent<AudioSource>();
        sound.GamePlay = soundObject.AddComponent<AudioSource>();
        sound.Player = soundObject.AddComponent<AudioSource>();
        sound.soundBG = Clip("BG");
        sound.soundStartGame = Clip("StartGame");
        sound.soundJump = Clip("Jump");
        sound.soundPlayerDie = Clip("PlayerDie");
        sound.soundEnemyDie = Clip("EnemyDie");
        sound.soundWin = Clip("Win");
        sound.soundGameOver = Clip("GameOver");
        sound.soundCoin = Clip("Coin");
        sound.soundClickUI = Clip("ClickUI");
        sound.soundItem = Clip("Item");
        sound.soundBullet = Clip("Bullet");

        Make("SDKManager").AddComponent<SDKManager>();
        GameObject reporter = Make("Reporter");
        reporter.AddComponent<Reporter>();
        reporter.AddComponent<ReporterGUI>();

        // SettingsPanel is built inactive, so Sound, Music and CloseSettings cannot be found until
        // that panel is activated.
        Transform canvas = Make("Canvas").transform;
        UIHomeManager ui = canvas.gameObject.AddComponent<UIHomeManager>();
        ui.home = Panel("Home", canvas, true);
        Button("Play", ui.home.transform, ui.SelectLevel);
        Button("Settings", ui.home.transform, ui.OpenSettings);
        Button("Rate", ui.home.transform, ui.Rate);
        ui.setting = Panel("SettingsPanel", canvas, false);
        // Button returns the Sound object, whose transform parents the SoundOn panel; it starts
        // active. Music is built the same way.
        ui.soundOn = Panel("SoundOn", Button("Sound", ui.setting.transform, ui.SoundOn).transform, true);
        ui.musicOn = Panel("MusicOn", Button("Music", ui.setting.transform, ui.MusicOn).transform, true);
        Button("CloseSettings", ui.setting.transform, ui.CloseSettings);
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    static GameObject Item(string name, ItemType type)
    {
        GameObject item = Make(name);
        item.AddComponent<SpriteRenderer>();
        Trigger(item);
        item.AddComponent<ItemController>().itemType = type;
        return Prefab(item);
    }

    /// <summary>
    /// One level's map: ground, goal and win target, every block kind, enemies of every kind with
    /// their columns, platforms, a kill zone and an item; the boss level adds the boss.
    /// </summary>
    static GameObject Map(int level, bool boss, GameObject boom)
    {
        GameObject map = Make("Map" + level);
        Transform m = map.transform;
        MapManager mapManager = map.AddComponent<MapManager>();
        // All map positions are relative to the map; Land at y -1 is what PlayerMovement needs to
        // give back the jump.
        Solid<BoxCollider2D>(Make("Land", m, 0f, -1f, "Land"));
        Trigger(Make("Goal", m, 60f, 0f, "Win"));
        mapManager.winTarget = Make("WinTarget", m, 64f, 0f).transform;
        // The kill zone lies six units below the map's origin and carries the "Die" tag that
        // PlayerController treats as death.
        Trigger(Make("DeadZone", m, 0f, -6f, "Die")).AddComponent<BoxDie>();

        // Block returns the script on the Hit child, so coinBox.transform.parent is the CoinBox
        // block itself, and CoinBoxStone is made as a second child of that block.
        BoxCoinStone coinBox = Block<BoxCoinStone>("CoinBox", m, 4f);
        coinBox.numberStar = 3;
        coinBox.imageStone = Make("CoinBoxStone", coinBox.transform.parent);
        coinBox.imageStone.AddComponent<SpriteRenderer>();
        BoxItem itemBox = Block<BoxItem>("ItemBox", m, 6f);
        itemBox.checkItem = true;
        // The star sprite sits on the block, named after it, such as "ItemBoxStar".
        itemBox.starIcon = Star(itemBox);
        BoxItem coinsBox = Block<BoxItem>("CoinsBox", m, 8f);
        coinsBox.numberStar = 2;
        coinsBox.starIcon = Star(coinsBox);
        BoxItem hintBox = Block<BoxItem>("HintBox", m, 10f);
        hintBox.checkItem = true;
        hintBox.checkHint = true;
        hintBox.starIcon = Star(hintBox);
        Block<BoxStone>("StoneBox", m, 12f);
        Block<BoxStoneBreak>("Brick", m, 14f);
        Block<BoxStoneBreak>("BrickBlue", m, 16f).checkBlu = true;

        GameObject column = Trigger(Make("Column", m, 30f, 0f, "Column"));
        column.layer = 8;
        Trigger(Make("ColumnEnemy", m, 40f, 0f, "ColumnEnemy"));
        Enemy("Mushroom", m, 20f, SpeciesEnemy.Mushroom);
        EnemyController snail = Enemy("Snail", m, 24f, SpeciesEnemy.Snail);
        snail.speedSnailDie = 5f;
        // Both snail walls are inactive children of the snail and get solid colliders of their
        // own.
        snail.wallLeft = Panel("SnailWallLeft", snail.transform, false);
        snail.wallRight = Panel("SnailWallRight", snail.transform, false);
        Solid<BoxCollider2D>(snail.wallLeft);
        Solid<BoxCollider2D>(snail.wallRight);
        EnemyController frog = Enemy("Frog", m, 28f, SpeciesEnemy.Frog);
        frog.forceFrog = new Vector2(2f, 6f);
        frog.gameObject.AddComponent<CapsuleCollider2D>();
        // The Beetle uses EnemyController2 with the Mushroom species and one life; the boss added
        // below has three.
        Enemy2("Beetle", m, 36f, SpeciesEnemy.Mushroom, 1);
        if (boss)
        {
            Enemy2("BossSpider", m, 50f, SpeciesEnemy.BossSpider, 3);
        }
        // These four get the "RoseEnemy" tag and no hit zone, so in PlayerController's CheckTouch
        // any touch of them kills the player.
        Rose("Rose", m, 42f, SpeciesEnemy.Rose);
        Rose("Spider", m, 44f, SpeciesEnemy.Spider);
        Rose("Bee", m, 46f, SpeciesEnemy.Bee);
        Rose("Ghost", m, 48f, SpeciesEnemy.Ghost);
        // The vulture sits four units up; its drop point is a child one unit below it.
        VultureEnemy vulture = Make("Vulture", m, 55f, 4f).AddComponent<VultureEnemy>();
        vulture.animator = vulture.gameObject.AddComponent<Animator>();
        vulture.boom = boom;
        vulture.posBoom = Make("VultureBombPos", vulture.transform, 0f, -1f).transform;

        // A loose Armor pickup with a trigger, apart from the item prefabs kept by GameManager.
        GameObject pickup = Make("Pickup", m, 18f, 0f);
        pickup.AddComponent<SpriteRenderer>();
        Trigger(pickup).AddComponent<ItemController>().itemType = ItemType.Armor;
        Wood("WoodUpDown", m, 32f, WoodType.UpDown, false);
        Wood("WoodLoop", m, 33f, WoodType.UpDown, true);
        Wood("WoodLeftRight", m, 34f, WoodType.LeftRight, false);
        // WoodTurn is only a trigger tagged "BoxWood", with no platform script.
        Trigger(Make("WoodTurn", m, 38f, 0f, "BoxWood"));
        // The prefab becomes LevelParameter.MapPrefab for its level.
        return Prefab(map);
    }

    // A block: a solid body with a sprite, hit from below through a trigger child that holds the
    // block's script and moves its parent.
    static T Block<T>(string name, Transform map, float x) where T : Component
    {
        // The solid body stands at y 2 and carries the "BoxStone" tag; the Hit child sits half a
        // unit below its centre as a trigger and holds T.
        GameObject block = Make(name, map, x, 2f, "BoxStone");
        block.AddComponent<SpriteRenderer>();
        Solid<BoxCollider2D>(block);
        return Trigger(Make(name + "Hit", block.transform, 0f, -0.5f)).AddComponent<T>();
    }

    static GameObject Star(BoxItem box)
    {
        GameObject star = Make(box.transform.parent.name + "Star", box.transform.parent);
        star.AddComponent<SpriteRenderer>();
        return star;
    }

    static void HitZone(GameObject enemy, SpeciesEnemy species)
    {
        // The "Head" trigger sits half a unit above the enemy, and its parent field points back to
        // that enemy, which PlayerController uses to treat a touch as a stomp.
        EnemyDie zone = Trigger(Make(enemy.name + "Head", enemy.transform, 0f, 0.5f)).AddComponent<EnemyDie>();
        zone.parent = enemy;
        zone.speciesEnemy = species;
    }

    static EnemyController Enemy(string name, Transform map, float x, SpeciesEnemy species)
    {
        GameObject enemy = Make(name, map, x, 0f, "Enemy");
        Solid<BoxCollider2D>(enemy);
        enemy.AddComponent<Rigidbody2D>();
        EnemyController controller = enemy.AddComponent<EnemyController>();
        controller.speciesEnemy = species;
        controller.speed = 1f;
        controller.life = 1;
        // The sprite, and with it the Animator, lives on a child, apart from the body with the
        // collider and Rigidbody2D.
        GameObject sprite = Make(name + "Sprite", enemy.transform);
        sprite.AddComponent<SpriteRenderer>();
        controller.enemy_Transform = sprite.transform;
        controller.enemyAnim = sprite.AddComponent<Animator>();
        HitZone(enemy, species);
        return controller;
    }

    static void Enemy2(string name, Transform map, float x, SpeciesEnemy species, int life)
    {
        GameObject enemy = Make(name, map, x, 0f, "Enemy");
        // EnemyController2 bodies hold sprite, Animator and a circle collider directly, with no
        // sprite child.
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<Animator>();
        Solid<CircleCollider2D>(enemy);
        enemy.AddComponent<Rigidbody2D>();
        EnemyController2 controller = enemy.AddComponent<EnemyController2>();
        controller.speciesEnemy = species;
        controller.speed = 1f;
        controller.life = life;
        HitZone(enemy, species);
    }

    static void Rose(string name, Transform map, float x, SpeciesEnemy species)
    {
        GameObject enemy = Make(name, map, x, 1f, "RoseEnemy");
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<Animator>();
        Solid<CircleCollider2D>(enemy);
        enemy.AddComponent<EnemyRose>().speciesEnemy = species;
    }

    static void Wood(string name, Transform map, float x, WoodType type, bool loop)
    {
        // Platforms stand at y 1 with a solid box collider and a speed of 1 on both axes.
        GameObject wood = Make(name, map, x, 1f, "Wood");
        wood.AddComponent<SpriteRenderer>();
        Solid<BoxCollider2D>(wood);
        Wood platform = wood.AddComponent<Wood>();
        platform.woodType = type;
        platform.loop = loop;
        platform.speedX = 1f;
        platform.speedY = 1f;
    }

    static void SelectLevel()
    {
        Transform canvas = Make("Canvas").transform;
        for (int i = 1; i <= LevelCount; i++)
        {
            GameObject button = Button("Level" + i, canvas, null);
            Level level = button.AddComponent<Level>();
            level.level = i;
            // Each button starts showing Lock, with Unlock, StarFrame and Boss hidden and the
            // number text empty.
            level.imageLock = Panel("Lock" + i, button.transform, true);
            level.imageUnlock = Panel("Unlock" + i, button.transform, false);
            level.starLock = Panel("StarFrame" + i, button.transform, false);
            level.star = new GameObject[3];
            for (int s = 0; s < 3; s++)
            {
                // Star names count from one, so level 3, s = 1 gives "Level3Star2"; the stars sit
                // under the hidden StarFrame.
                level.star[s] = Panel("Level" + i + "Star" + (s + 1), level.starLock.transform, false);
            }
            level.iconBoss = Panel("Boss" + i, button.transform, false);
            level.text_Level = Label("Number" + i, button.transform, "");
            // The listener is added only once the Level component exists.
            button.GetComponent<Button>().onClick.AddListener(level.Play);
        }
    }

    static void GamePlayScene()
    {
        GameObject camera = Make("Main Camera");
        SpriteRenderer background = Make("Background").AddComponent<SpriteRenderer>();
        background.sprite = new Sprite { name = "Background" };

        GameObject player = Make("Player", null, 0f, 0f, "Player");
        player.AddComponent<SpriteRenderer>();
        Solid<BoxCollider2D>(player);
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.animator = player.AddComponent<Animator>();
        // Set true at the start, so a Jump before any contact with Land still works.
        movement.onGround = true;
        PlayerController controller = player.AddComponent<PlayerController>();
        GameObject bullet = Make("Bullet");
        bullet.AddComponent<SpriteRenderer>();
        bullet.AddComponent<Rigidbody2D>();
        Trigger(bullet).AddComponent<Bullet>();
        // The bullet is only a prefab that PlayerController.Attack instantiates.
        controller.bullet = Prefab(bullet);

        GamePlay game = Make("GamePlay").AddComponent<GamePlay>();
        game.mainCamera = camera;
        game.player = player;
        PoolObject pool = Make("PoolObject").AddComponent<PoolObject>();
        pool.effects = new List<GameObject>();
        // One effect prefab is added per enum value, in the order Enum.GetValues returns them;
        // PoolObject.GetObject indexes this list by (int)species.
        foreach (SpeciesEffect effect in Enum.GetValues(typeof(SpeciesEffect)))
        {
            GameObject go = Make(effect.ToString());
            go.AddComponent<SpriteRenderer>();
            pool.effects.Add(Prefab(go));
        }

        Transform canvas = Make("Canvas").transform;
        UIManager ui = canvas.gameObject.AddComponent<UIManager>();
        ui.BG = background;
        ui.bgButton = Panel("BgButton", canvas, true);
        ui.gamePlay = Panel("GamePlayUI", canvas, true);
        Transform hud = ui.gamePlay.transform;
        ui.text_Score = Label("Score", hud, "");
        ui.text_Coin = Label("Coins", hud, "");
        ui.text_Time = Label("Time", hud, "");
        Button("Pause", hud, game.PauseGame);
        Button("Shop", hud, game.PauseShop);
        // Lifting the finger from Left or Right both run ResetHorizontal.
        ui.btnLeft = HoldButton("Left", hud, movement.MoveLeft, movement.ResetHorizontal);
        ui.btnRight = HoldButton("Right", hud, movement.MoveRight, movement.ResetHorizontal);
        ui.btnJump = HoldButton("Jump", hud, movement.Jump, null);
        ui.btnAttack = HoldButton("Attack", hud, controller.Attack, null);

        // Every popup is built inactive, so its buttons are not found by Find until it is opened.
        ui.popPause = Panel("PausePopup", canvas, false);
        Button("Resume", ui.popPause.transform, game.ResumeGame);
        Button("PauseShop", ui.popPause.transform, ui.OpenShop);
        Button("PauseQuit", ui.popPause.transform, game.Quit);

        ui.shop = Panel("ShopPopup", canvas, false);
        ShopManager shop = ui.shop.AddComponent<ShopManager>();
        shop.bg = Make("ShopBG", ui.shop.transform).AddComponent<Image>();
        shop.textCoins = Label("ShopCoins", ui.shop.transform, "");
        // Four entries, each with its own number and price, for example BuyShield with 3 and 100.
        shop.itemShop = new[]
        {
            ShopEntry("BuyShield", ui.shop.transform, 3, 100),
            ShopEntry("BuyBullet", ui.shop.transform, 4, 150),
            ShopEntry("BuyLife", ui.shop.transform, 5, 200),
            ShopEntry("BuyHint", ui.shop.transform, 6, 50)
        };
        Button("CloseShop", ui.shop.transform, ui.CloseShop);

        ui.revival = Panel("RevivalPopup", canvas, false);
        PopRevival revival = ui.revival.AddComponent<PopRevival>();
        // The notice fields hold GameObjects, so the Text's gameObject is stored.
        revival.noticeTimeOut = Label("NoticeTimeOut", ui.revival.transform, "Time is up!").gameObject;
        revival.noticeDie = Label("NoticeDie", ui.revival.transform, "You died!").gameObject;
        Button("WatchAd", ui.revival.transform, game.WatchAdsRevival);
        Button("NoThanks", ui.revival.transform, game.NotRevival);

        ui.gameOver = Panel("GameOverPopup", canvas, false);
        Label("GameOverText", ui.gameOver.transform, "Game over");
        // These lambdas read GameManager.instance when tapped, not when the scene is built; this
        // scene does not create a GameManager.
        Button("Retry", ui.gameOver.transform, () => GameManager.instance.Replay());
        Button("Skip", ui.gameOver.transform, () => GameManager.instance.Next());
        Button("Menu", ui.gameOver.transform, () => GameManager.instance.SelectLevel());

        ui.gameWin = Panel("WinPopup", canvas, false);
        PopWinGame win = ui.gameWin.AddComponent<PopWinGame>();
        win.star = new GameObject[3];
        for (int s = 0; s < 3; s++)
        {
            // The three win stars start hidden.
            win.star[s] = Panel("WinStar" + (s + 1), ui.gameWin.transform, false);
        }
        ui.textScoreWin = Label("ScoreWin", ui.gameWin.transform, "").gameObject;
        Button("Next", ui.gameWin.transform, game.Next);
        Button("Replay", ui.gameWin.transform, game.Replay);
        Button("Quit", ui.gameWin.transform, game.Quit);

        ui.rateUs = Panel("RateUsPopup", canvas, false);
        Label("RateUsText", ui.rateUs.transform, "Enjoying the game? Rate us!");
    }

    static ItemShop ShopEntry(string name, Transform parent, int number, int price)
    {
        GameObject button = Button(name, parent, null);
        ItemShop item = button.AddComponent<ItemShop>();
        item.numberItem = number;
        item.price = price;
        item.textCount = Label(name + "Count", button.transform, "");
        // The listener is added after ItemShop exists, so Buying runs on that entry's own
        // component.
        button.GetComponent<Button>().onClick.AddListener(item.Buying);
        return item;
    }
}
