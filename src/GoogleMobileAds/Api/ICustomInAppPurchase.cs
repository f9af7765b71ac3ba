namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Passed to ProcessInAppPurchase. Report its outcome by calling RecordResolution with a
    /// PurchaseResolutionType value.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// This property return the product ID contained in the intent.
        /// </summary>
        /// <return> The product ID in the intent: </return>
        string ProductId { get; }

        /// <summary>
        /// This function tells Google Mobile Ads SDK of the resolution: SUCCESS, FAILURE, CANCELLED or INVALID_PRODUCT.
        /// </summary>
        /// <param name="resolution">Purchase resolucion.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
