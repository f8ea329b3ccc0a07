/*
 * Persistent singleton that owns four AudioSources (BG for music, ClickUI for buttons, GamePlay
 * for game events, Player for jump and death) and a set of clips. Other scripts reach it through
 * the static instance. Each public method assigns one clip to one source and plays it, so a new
 * call on a source replaces whatever that source was playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public static SoundManager instance;
    public AudioSource BG, ClickUI, GamePlay, Player;
    public AudioClip soundBG, soundStartGame, soundJump, soundPlayerDie, soundEnemyDie, soundWin, soundGameOver, soundCoin, soundClickUI, soundItem, soundBullet;


    /// <summary>
    /// Keeps only the first instance and carries it across scene loads; any later copy destroys its
    /// own GameObject, so only one music source plays.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }

    }
    // Start is called before the first frame update
    void Start()
    {
        // Background music starts once here; because the object persists, it is not restarted on
        // later scene loads.
        BG.clip = soundBG;
        BG.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ClickButtonUI()
    {
        ClickUI.clip = soundClickUI;
        ClickUI.Play();
    }
    public void SoundWinGame()
    {
        // Win, game over, start, coin, enemy death, item and bullet all share GamePlay, so any of
        // them cuts off another.
        GamePlay.clip = soundWin;
        GamePlay.Play();
    }
    public void SoundGameOver()
    {
        GamePlay.clip = soundGameOver;
        GamePlay.Play();
    }
    public void SoundStartGame()
    {
        GamePlay.clip = soundStartGame;
        GamePlay.Play();
    }
    public void SoundCoin()
    {
        GamePlay.clip = soundCoin;
        GamePlay.Play();
    }
    public void SoundEnemyDie()
    {
        GamePlay.clip = soundEnemyDie;
        GamePlay.Play();
    }
    public void SoundItem()
    {
        GamePlay.clip = soundItem;
        GamePlay.Play();
    }
    public void PlayerJump()
    {
        // Jump and death share Player, kept apart from GamePlay so coin or bullet sounds don't
        // interrupt them.
        Player.clip = soundJump;
        Player.Play();
    }
    public void PlayerDie()
    {
        Player.clip = soundPlayerDie;
        Player.Play();
    }
    public void SoundBullet()
    {
        GamePlay.clip = soundBullet;
        GamePlay.Play();
    }
}
