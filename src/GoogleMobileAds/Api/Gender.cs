namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enum for representing a user's gender that an AdMob consumer can set to
    /// tailor an ad request.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the zero value, so an unset Gender reads as Unknown.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
