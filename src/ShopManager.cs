using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game shop: it sells the items that CheckItemStart uses up at the start of a level.
/// </summary>
public class ShopManager : MonoBehaviour
{
    public static ShopManager instance;
    public Image bg;
    public Text textCoins;
    public ItemShop[] itemShop;

    // Item numbers 3 to 6 in order, the same PlayerPrefs keys that ItemShop shows.
    static string[] itemKeys = { "Shield", "Bullet", "Life", "HintBox" };

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void SetUpBG(Sprite sprite)
    {
        bg.sprite = sprite;
    }

    public void SetTextCoins()
    {
        textCoins.text = string.Empty + MoneySystem.CheckCoin();
    }

    public void BuyingItem(int numberItem)
    {
        foreach (ItemShop entry in itemShop)
        {
            if (entry.numberItem == numberItem)
            {
                // Withdrawal takes nothing and reports false when the coins do not cover the price.
                MoneySystem.Withdrawal(entry.price, success =>
                {
                    if (success)
                    {
                        string key = itemKeys[numberItem - 3];
                        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
                        entry.SetTextCount();
                        SetTextCoins();
                        // The gameplay coin text shows the saved coins too, so it drops as well.
                        UIManager.instance.SetTextCoin();
                    }
                });
                return;
            }
        }
    }
}
