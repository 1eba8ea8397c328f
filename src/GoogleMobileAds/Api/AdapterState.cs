namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The state of an adapter.
    /// </summary>
    public enum AdapterState
    {
        /// <summary>
        /// NotReady is first, so an unset AdapterState defaults to NotReady.
        /// </summary>
        NotReady,
        Ready
    }
}
