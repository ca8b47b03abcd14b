using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the kill counts into coins: 20 per head shot and 30 per body shot.
/// </summary>
public class MyRewardsManager : MonoBehaviour
{
    int rewardPerHeadShot = 20;
    int rewardPerBodyShot = 30;
    int totalReward;

    public int HeadShots;
    public int BodyShots;
    public int totalkills;

    //UI REferrneces To show Results
    public Text totalKillsText;
    public Text headshotText;
    public Text rewardText;


    //method will be called on level completion to get rewards


    public void GiveRewardAfterLevelCompletion()
    {
        // For example, 3 head shots and 2 body shots give 3*20 + 2*30 = 120 coins.
        totalReward = (HeadShots * rewardPerHeadShot) + (BodyShots * rewardPerBodyShot);/// give rewards on kils

        totalKillsText.text = totalkills.ToString();
        headshotText.text = HeadShots.ToString();
        rewardText.text = totalReward.ToString();


        // Adds the reward to the saved coin total instead of replacing it.
        int totalCoins = totalReward + MyCoinManager.Instance.GetCoins();// Getting Old Coin Value + because we are adding currently

        MyCoinManager.Instance.SetCoins(totalCoins);

    }



}
