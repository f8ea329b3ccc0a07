/*
 * Keeps the coin balance under the PlayerPrefs key Coin; Withdrawal deducts only when the balance
 * covers the amount and reports success or failure to an optional callback.
 */
using UnityEngine;

public static class MoneySystem
{
    public static void AddCoin(int amount)
    {
        PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin", 0) + amount);
    }

    public static int CheckCoin()
    {
        return PlayerPrefs.GetInt("Coin", 0);
    }

    public static void Withdrawal(int amount, System.Action<bool> onDone)
    {
        if (CheckCoin() >= amount)
        {
            PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin", 0) - amount);
            onDone?.Invoke(true);
            return;
        }
        onDone?.Invoke(false);
    }
}
