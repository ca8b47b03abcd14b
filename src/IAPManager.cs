using UnityEngine;

/// <summary>
/// Asks the store for the in-app products; only a paid purchase adds coins or removes ads.
/// </summary>
public class IAPManager : MySingleton<IAPManager>
{
    public void Buy_Coin_10k()
    {
        BuyCoins("coins_10k", 10000);
    }
    public void Buy_Coin_20k()
    {
        BuyCoins("coins_20k", 20000);
    }
    public void Buy_Coin_30k()
    {
        BuyCoins("coins_30k", 30000);
    }

    public void Buy_NoAds()
    {
        if (Buy("no_ads"))
        {
            PlayerPrefs.SetInt("NoAds", 1);
        }
    }

    void BuyCoins(string productId, int coins)
    {
        if (Buy(productId))
        {
            MyCoinManager.Instance.SetCoins(MyCoinManager.Instance.GetCoins() + coins);
        }
    }

    bool Buy(string productId)
    {
        bool paid = AppStore.Purchase(productId);
        if (!paid)
        {
            Debug.Log("Purchase of " + productId + " not paid");
        }
        return paid;
    }
}
