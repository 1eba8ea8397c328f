using GoogleMobileAds.Api;

/// <summary>
/// The banner at the bottom of the screen. Only one is up at a time.
/// </summary>
public class AdMobManager : SingletonMonoBehaviourOld<AdMobManager> {

    private const string BANNER_AD_UNIT_ID = "ca-app-pub-3940256099942544/6300978111";

    private BannerView bannerView;

    public void ShowBottomBanner() {
        if (bannerView != null) {
            return;
        }
        bannerView = new BannerView(BANNER_AD_UNIT_ID, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }

    public void DestroyBanner() {
        if (bannerView != null) {
            bannerView.Destroy();
            bannerView = null;
        }
    }
}
