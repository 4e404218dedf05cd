// Stand-in for Plugin.InAppBilling: the store is a billing service and is not rebuilt. It answers
// unpaid (a purchase returns null) unless a test's own call has set the purchase it returns.
using System.Threading.Tasks;

namespace Plugin.InAppBilling
{
    public enum ItemType
    {
        InAppPurchase,
        Subscription
    }

    public class InAppBillingPurchase
    {
        public string ProductId { get; set; }
        public string PurchaseToken { get; set; }
        public string OriginalJson { get; set; }
        public string Signature { get; set; }
        public string Payload { get; set; }
    }

    public interface IInAppBilling
    {
        Task<bool> ConnectAsync(bool enablePendingPurchases = true);
        Task DisconnectAsync();
        Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string verifyPurchase, object verify);
        Task<bool> ConsumePurchaseAsync(string productId, string purchaseToken);
    }

    public static class CrossInAppBilling
    {
        public static IInAppBilling Current { get; } = new StandInBilling();
    }

    public class StandInBilling : IInAppBilling
    {
        /// <summary>Set by a test only; null means the store answers unpaid.</summary>
        public static InAppBillingPurchase NextPurchase { get; set; }

        public bool Connected { get; private set; }

        public Task<bool> ConnectAsync(bool enablePendingPurchases = true)
        {
            // No store is contacted, so connecting always succeeds.
            Connected = true;
            return Task.FromResult(true);
        }

        public Task DisconnectAsync()
        {
            Connected = false;
            return Task.CompletedTask;
        }

        public Task<InAppBillingPurchase> PurchaseAsync(string productId, ItemType itemType, string verifyPurchase, object verify)
        {
            var purchase = NextPurchase;
            NextPurchase = null;
            if (purchase != null)
            {
                purchase.ProductId = productId;
                purchase.Payload = verifyPurchase;
                purchase.OriginalJson = purchase.OriginalJson ?? "{\"productId\":\"" + productId + "\",\"purchaseToken\":\"" +
                    purchase.PurchaseToken + "\",\"developerPayload\":\"" + verifyPurchase + "\"}";
            }
            return Task.FromResult(purchase);
        }

        public Task<bool> ConsumePurchaseAsync(string productId, string purchaseToken)
        {
            // Any non-null token counts as consumed without asking a store, even one that no
            // purchase returned.
            return Task.FromResult(purchaseToken != null);
        }
    }
}
