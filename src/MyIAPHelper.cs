/*
 * Forwards UI button presses to the shared IAPManager instance, one method for each coin pack.
 */
using UnityEngine;

public class MyIAPHelper : MonoBehaviour
{
    public void Buy10kCoins()
    {
        IAPManager.Instance.Buy_Coin_10k();
    }
    public void Buy20kCoins()
    {
        IAPManager.Instance.Buy_Coin_20k();
    }
    public void Buy30kCoins()
    {
        IAPManager.Instance.Buy_Coin_30k();
    }
}
