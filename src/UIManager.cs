/*
 * In-level UI controller that shows and hides panels (gameplay HUD, pause, revival, game over,
 * win, shop, rate-us), refreshes the score, time and coin texts from GamePlay.instance and plays
 * sounds through SoundManager. Opening pause or revival hides the gamePlay HUD, and closing them
 * restores it.
 */
using UnityEngine.UI;
using UnityEngine;

public class UIManager : MonoBehaviour
{

    public static UIManager instance;
    public GameObject gamePlay, gameOver, gameWin, popPause, shop, revival, bgButton, textScoreWin, rateUs;
    public Text text_Score, text_Coin, text_Time;
    public SpriteRenderer BG;
    public GameObject btnJump, btnLeft, btnRight, btnAttack;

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
        SetTextCoin();
        SetTextScore();
    }
    public void OpenRevival(bool timeout)
    {
        // Calls EndPress on all four on-screen control buttons before the HUD is hidden.
        ResetButton();
        revival.SetActive(true);
        PopRevival.instance.SetTextNotice(timeout);
        gamePlay.SetActive(false);
    }
    public void CloseRevival(bool checkRevival)
    {
        SoundManager.instance.ClickButtonUI();
        // The HUD comes back only when the player revives; with false, only the revival panel
        // closes.
        if (checkRevival == true)
        {
            gamePlay.SetActive(true);
        }
        revival.SetActive(false);
    }
    public void OpenGameOver()
    {
        SoundManager.instance.SoundGameOver();
        gameOver.SetActive(true);
    }
    public void CloseGameOver()
    {
        SoundManager.instance.ClickButtonUI();
        gameOver.SetActive(false);
    }
    public void OpenGameWin()
    {
        gameWin.SetActive(true);
        PopWinGame.instance.SetUpStar();
        SoundManager.instance.SoundWinGame();
        // Shows rate-us only while CheckRateUs is still 0 and the level is even. For example,
        // level 4 opens it and level 3 does not.
        if (PlayerPrefs.GetInt("CheckRateUs", 0) == 0 && GameManager.instance.currentLevel % 2 == 0)
        {
            OpenRateUs();
        }
    }

    public void CloseGameWin()
    {
        gameWin.SetActive(false);
    }
    public void OpenPopPause()
    {
        SoundManager.instance.ClickButtonUI();
        popPause.SetActive(true);
        gamePlay.SetActive(false);
    }
    public void ClosePopPause()
    {
        SoundManager.instance.ClickButtonUI();
        popPause.SetActive(false);
        gamePlay.SetActive(true);

    }
    public void OpenRateUs()
    {
        rateUs.SetActive(true);
    }
    public void SetTextScore()
    {
        text_Score.text = string.Empty + GamePlay.instance.score;
    }
    public void SetTextTime()
    {
        text_Time.text = string.Empty + GamePlay.instance.time;
    }
    public void SetTextCoin()
    {
        // Shows saved coins plus this run's coins. For example, 120 saved and 5 collected displays
        // "125".
        text_Coin.text = string.Empty + (MoneySystem.CheckCoin() + GamePlay.instance.coin);
    }
    public void OpenShop()
    {
        SoundManager.instance.ClickButtonUI();
        shop.SetActive(true);
        // Hands the level's background sprite to the shop so it matches the scene behind it.
        ShopManager.instance.SetUpBG(BG.sprite);
        ShopManager.instance.SetTextCoins();
    }
    public void CloseShop()
    {
        SoundManager.instance.ClickButtonUI();
        shop.SetActive(false);
        // If the shop was opened from the pause popup, closing it returns to pause without
        // resuming play.
        if (popPause.activeSelf == false)
        {
            GamePlay.instance.ReSumeShop();
        }
    }
    public void ResetButton()
    {
        btnJump.GetComponent<ButtonPoint>().EndPress();
        btnAttack.GetComponent<ButtonPoint>().EndPress();       
        btnLeft.GetComponent<ButtonPoint>().EndPress();       
        btnRight.GetComponent<ButtonPoint>().EndPress();
    }
}
