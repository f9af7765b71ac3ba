namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This is an interface for ad mob in app purchase callbacks.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// This is a callback function for when a purchase is completed.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// This is a callback function for before a purchase is attempted to be completed.  Return
        /// true if the purchase is allowed to continue, otherwise return false.
        /// </summary>
        /// <returns><c>true</c>, if valid purchase is allowed to continue, otherwise return <c>false</c>.</returns>
        /// <param name="sku">Sku.</param>
        bool IsValidPurchase(string sku);

        /// <value>
        /// The public key for android.
        /// </value>
        string AndroidPublicKey { get; }
    }
}
