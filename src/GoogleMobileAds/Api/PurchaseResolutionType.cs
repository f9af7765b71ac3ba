namespace GoogleMobileAds.Api
{
    /// <summary>
    /// This lists the available constants that can be used to resolve an in-apo purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is 0, so an unset resolution reads as Failure.
        /// </summary>
        Failure,

        Success,

        Cancelled,

        InvalidProduct,
    }
}
