namespace HandelsRegister.Droid.Util
{
    /// <summary>
    /// Hands the order to show to ProductActivity, which reads it in OnCreate.
    /// </summary>
    public class ProductActivityDataHelper
    {
        public static ProductActivityDataHelper Instance { get; } = new ProductActivityDataHelper();

        public ProductOrder ProductOrder { get; set; }

        /// <summary>
        /// True when the order was bought just now, false when it is opened from the purchases.
        /// </summary>
        public bool HasJustPurchasedProductOrder { get; set; }
    }
}
