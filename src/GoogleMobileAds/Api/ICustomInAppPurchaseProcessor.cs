namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This is an interface for ad mob in app purchase callbacks.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// This function is the callback called by the Google Mobile Ads SDK when an in app purchase intent from an
        /// ad is received.
        /// </summary>
        /// <param name="purchase">The purchase object provided by the SDK.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
