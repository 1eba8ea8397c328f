namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enumeration of native ad template types.
    /// </summary>
    public enum NativeAdType
    {
        // Custom native ad defined as a custom format in the AdMob UI.
        CustomTemplate
    }
}
