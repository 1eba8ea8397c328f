using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Keeps one rewarded ad loaded and tells the scene how showing it went. A closed ad is replaced
/// by a newly loaded one.
/// </summary>
public class AdMobRewardListener : MonoBehaviour {

    private const string REWARD_AD_UNIT_ID = "ca-app-pub-3940256099942544/5224354917";

    public Action CallbackUserEarnedReward;
    public Action CallbackRewardedAdFailedToShow;

    private RewardedAd rewardedAd;

    private void Start() {
        RequestRewardAd();
    }

    public void ShowRewardAd() {
        if (rewardedAd.IsLoaded()) {
            rewardedAd.Show();
        } else if (CallbackRewardedAdFailedToShow != null) {
            CallbackRewardedAdFailedToShow();
        }
    }

    private void RequestRewardAd() {
        rewardedAd = new RewardedAd(REWARD_AD_UNIT_ID);
        rewardedAd.OnUserEarnedReward += (sender, args) => {
            if (CallbackUserEarnedReward != null) {
                CallbackUserEarnedReward();
            }
        };
        rewardedAd.OnAdClosed += (sender, args) => RequestRewardAd();
        rewardedAd.LoadAd(new AdRequest.Builder().Build());
    }
}
