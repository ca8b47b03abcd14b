using UnityEngine;

/// <summary>
/// Keeps the coin total in PlayerPrefs.
/// </summary>
public class MyCoinManager : MySingleton<MyCoinManager>
{
    public int GetCoins()
    {
        return PlayerPrefs.GetInt("Coins", 0);
    }

    public void SetCoins(int coins)
    {
        PlayerPrefs.SetInt("Coins", coins);
    }
}
