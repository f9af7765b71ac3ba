namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Passed to ProcessCompletedInAppPurchase. Call FinishPurchase once the product has been
    /// consumed.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// This property return the product ID contained in the intent.
        /// </summary>
        /// <return> The product ID in the intent: </return>
        string ProductId { get; }

        /// <summary>
        /// This function tells Google Mobile Ads SDK that the purchase has been successfully consumed.
        /// </summary>
        void FinishPurchase();
    }
}
