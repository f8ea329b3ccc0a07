/*
 * Runs one level session: on start it spawns the current level's map from GameManager's level
 * table, sets the countdown, starts a one-second timer coroutine and spends one of each stocked
 * shop item. Wins, pauses, revival and scene changes are driven from outside through the public
 * methods, which switch gameState and Time.timeScale. The timer only counts while gameState is
 * Playing, so pausing or ending the level freezes the clock. Progress, high scores and coin totals
 * are saved to PlayerPrefs when a level is won.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// Singleton reference set by the first instance to wake; later instances leave it pointing at
    /// the first.
    /// </summary>
    public static GamePlay instance;

    public GameState gameState;

    public GameObject mainCamera;
    public GameObject player;

    public int score;
    public int time;
    public int coin;

    /// <summary>
    /// When true, the timer reaching zero does not kill the player.
    /// </summary>
    public bool checkWinFlag;

    public bool checkAttack;

    private UIManager uiManager;
    private GameManager manager;

    private Coroutine coroutine;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    // Start is called before the first frame update.
    void Start()
    {
        uiManager = UIManager.instance;
        manager = GameManager.instance;
        
        // currentLevel is 1-based, so level 1 reads levelParam[0].
        Instantiate(manager.levelParam[manager.currentLevel - 1].MapPrefab);
        time = manager.levelParam[manager.currentLevel - 1].time;

        uiManager.SetTextTime();

        // The handle is kept so ResetTime can stop this timer before starting a new one.
        coroutine = StartCoroutine(StartTime());
        
        SoundManager.instance.SoundStartGame();

        CheckItemStart();
    }

    // Update is called once per frame.
    void Update()
    {
        switch (gameState)
        {
            case GameState.Playing:
                break;
            case GameState.Win:
                break;
            case GameState.GameOver:
                break;
            case GameState.Revival:
                break;
        }

        if (Input.GetKeyDown(KeyCode.P))
        {
            Debug.Break();
        }
    }

    /// <summary>
    /// Each stocked start item (shield, bullet, life, hint box) is spent once per level start: its
    /// PlayerPrefs count drops by one and the item is applied, while a count of zero skips it.
    /// </summary>
    public void CheckItemStart()
    {
        if (PlayerPrefs.GetInt("Shield", 0) > 0)
        {
            PlayerPrefs.SetInt("Shield", PlayerPrefs.GetInt("Shield") - 1);
            PlayerController.instance.EatItem(ItemType.Armor);
        }
        if (PlayerPrefs.GetInt("Bullet", 0) > 0)
        {
            PlayerPrefs.SetInt("Bullet", PlayerPrefs.GetInt("Bullet") - 1);
            PlayerController.instance.EatItem(ItemType.Bullet);
        }
        if (PlayerPrefs.GetInt("Life", 0) > 0)
        {
            PlayerPrefs.SetInt("Life", PlayerPrefs.GetInt("Life") - 1);
            PlayerController.instance.EatItem(ItemType.Lives);
        }

        if (PlayerPrefs.GetInt("HintBox", 0) > 0)
        {
            PlayerPrefs.SetInt("HintBox", PlayerPrefs.GetInt("HintBox") - 1);
            GameManager.instance.checkHintBox --; 

        }

    }

    /// <summary>
    /// Records the win, then walks the player to the map's win target over two seconds before
    /// showing the win screen.
    /// </summary>
    public void WinGame()
    {
        Debug.Log("Win1");

        int highScore = PlayerPrefs.GetInt("HighScoreLevel_" + GameManager.instance.currentLevel, 0);
        if (score > highScore)
        {
            PlayerPrefs.SetInt("HighScoreLevel_" + GameManager.instance.currentLevel, score);
        }
        // HighLevel only rises when the highest unlocked level is won: with HighLevel 3, winning
        // level 3 stores 4, while winning level 2 leaves it at 3.
        if (GameManager.instance.currentLevel >= PlayerPrefs.GetInt("HighLevel", 1))
        {
            PlayerPrefs.SetInt("HighLevel", PlayerPrefs.GetInt("HighLevel", 1) + 1);
        }
        // Coins collected this run reach the saved total only on a win.
        PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin", 0) + coin);
        
        player.GetComponent<PlayerMovement>().MoveWin();
        player.transform.DOMoveX(MapManager.instance.winTarget.position.x, 2f).OnComplete
        (
            () =>
            {
                Debug.Log("Win Done");
                player.GetComponent<PlayerMovement>().IdleAnimation();
                uiManager.OpenGameWin();
            }
        );
    }

    /// <summary>
    /// Same score and progress bookkeeping as WinGame, but it sets the Win state and opens the win
    /// screen at once, without the walk.
    /// </summary>
    public void WinBoss()
    {
        Debug.Log("WinBoss");

        int highScore = PlayerPrefs.GetInt("HighScoreLevel_" + GameManager.instance.currentLevel, 0);
        if (score > highScore)
        {
            PlayerPrefs.SetInt("HighScoreLevel_" + GameManager.instance.currentLevel, score);
        }
        if (GameManager.instance.currentLevel >= PlayerPrefs.GetInt("HighLevel", 1))
        {
            PlayerPrefs.SetInt("HighLevel", PlayerPrefs.GetInt("HighLevel", 1) + 1);
        }
        gameState = GameState.Win;
        player.GetComponent<PlayerMovement>().IdleAnimation();
        PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin", 0) + coin);
        uiManager.OpenGameWin();
    }

    public void Replay()
    {
        // Time.timeScale is global and survives scene loads, so it is set back to 1 here after a
        // pause may have set it to 0.
        Time.timeScale = 1;
        AdManager.ShowAdUnit();
        Application.LoadLevel("GamePlay");
    }

    public void Next()
    {
        // The reloaded scene's Start reads the next entry of levelParam from the incremented
        // level.
        manager.currentLevel++;
        AdManager.ShowAdUnit();
        Application.LoadLevel("GamePlay");
    }

    public void Quit()
    {
        Time.timeScale = 1;
        AdManager.ShowAdUnit();
        Application.LoadLevel("SelectLevel");
    }

    public void AddScore(int amount)
    {
        score += amount;
        uiManager.SetTextScore();
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so ticks stall while timeScale is 0; the loop ends once
    /// time reaches zero.
    /// </summary>
    private IEnumerator StartTime()
    {
        while (time > 0)
        {
            yield return new WaitForSeconds(1f);
            if (gameState == GameState.Playing)
            {
                time--;
                uiManager.SetTextTime();

                // Running out of time kills the player unless a win is already flagged.
                if (time == 0 && !checkWinFlag)
                {
                    PlayerController.instance.Die(true);
                }
            }
        }
    }

    public void ResetTime()
    {
        // Stopping the old timer first keeps two coroutines from each decrementing time every
        // second.
        StopCoroutine(coroutine);

        // Revival adds 100 seconds, capped at the level's time: with 300 allowed, 150 left gives
        // 250 and 250 left gives 300.
        if ((time +100) > manager.levelParam[manager.currentLevel - 1].time)
        {
            time = manager.levelParam[manager.currentLevel - 1].time;
        }
        else
        {
            time += 100;
        }
        

        // A fresh timer is needed because the previous loop exits once time hits zero.
        coroutine = StartCoroutine(StartTime());
    }

    public void PauseGame()
    {
        player.GetComponent<PlayerMovement>().ResetHorizontal();
        uiManager.ResetButton();
        uiManager.OpenPopPause();
        gameState = GameState.Pause;
        // Zero time scale also halts the timer coroutine's waits until a resume sets it back to 1.
        Time.timeScale = 0;
    }

    public void PauseShop()
    {
        player.GetComponent<PlayerMovement>().ResetHorizontal();
        uiManager.ResetButton();
        uiManager.OpenShop();
        gameState = GameState.Pause;

        Time.timeScale = 0;
    }

    public void ReSumeShop()
    {
        gameState = GameState.Playing;

        Time.timeScale = 1;
    }

    public void ResumeGame()
    {
        uiManager.ClosePopPause();
        gameState = GameState.Playing;
        Time.timeScale = 1;
    }

    public void AddCoin()
    {
        // Each coin pickup also adds 50 to the score.
        coin++;
        uiManager.SetTextCoin();
        AddScore(50);
    }

    public void BuyingItem()
    {
        // Deducts 100 coins only if the saved balance covers it.
        MoneySystem.Withdrawal(100, success =>
        {
        });
    }

    public void WatchAdsRevival()
    {

        // RevivalSuccess is passed as the callback for the reward video.
        AdManager.ShowRewardVideo(RevivalSuccess);
    }

    public void RevivalSuccess()
    {

        // Playing is restored before ResetTime restarts the timer, so the new coroutine counts
        // down right away.
        gameState = GameState.Playing;
        uiManager.CloseRevival(true);
        ResetTime();
        PlayerController.instance.Revival();
    }

    public void NotRevival()
    {
        uiManager.CloseRevival(false);
        gameState = GameState.GameOver;
        uiManager.OpenGameOver();
    }
}
