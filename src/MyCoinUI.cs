using UnityEngine;
using UnityEngine.UI;

public class MyCoinUI : MonoBehaviour
{
    public Text coinsText;

    // Shows the saved coin total
    public void UpdateCoins_UI()
    {
        coinsText.text = MyCoinManager.Instance.GetCoins().ToString();
    }
}
