/*
 * Calls the order services directly from the test process to cover order endpoints that the
 * Android screens never call. Each call goes through a new SecuredHttpClient. The App field starts
 * a device for each test, but no test here drives its screens. StandInBilling.NextPurchase sets
 * the purchase the store hands back next, and its token and data decide whether an order comes
 * back, payment is still pending, or the call is cancelled.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using HandelsRegister.Droid.Service;
using Plugin.InAppBilling;

namespace HandelsRegister.Tests
{
    // The order calls that only another caller (the iOS app, a store purchase) makes,
    // through the app's own SecuredHttpClient against the server stand-in.
    public class LibraryServiceTests : IDisposable
    {
        readonly App _app = new App();

        static ProductOrderService Orders() => new ProductOrderService(new SecuredHttpClient());

        /// <summary>
        /// Search must give exactly one hit, or Single throws. The offer uses the first product
        /// that is not free.
        /// </summary>
        static async Task<(Company company, Product paid)> PaidOffer()
        {
            var found = await new CompanyFindService(new SecuredHttpClient()).SearchCompaniesAsync("Spaak");
            var company = found.results.Single();
            var products = await new ProductFindService(new SecuredHttpClient()).FindProductsForCompanyAsync(company);
            return (company, products.First(p => !p.IsFree));
        }

        [Fact]
        public async Task InitAndIosActivationCountFreeProducts()
        {
            // Init's result is taken before activation. Activating with a fresh receipt must raise
            // it.
            var before = await Orders().Init("2.3.0");

            StandInBilling.NextPurchase = new InAppBillingPurchase { PurchaseToken = "receipt-" + Guid.NewGuid() };
            Assert.False(string.IsNullOrEmpty(await Orders().ActivateFreeProductsIOS()));
            Assert.True(await Orders().Init("2.3.0") > before);

            // The store answers unpaid: cancelled, and nothing is activated.
            await Assert.ThrowsAsync<OperationCanceledException>(() => Orders().ActivateFreeProductsIOS());
        }

        [Fact]
        public async Task PaidOrderIsFetchedOnceTheStorePurchaseNamesIt()
        {
            var (company, paid) = await PaidOffer();

            StandInBilling.NextPurchase = new InAppBillingPurchase { PurchaseToken = "token-1" };
            // With a token set on the purchase, the order comes back for this company and this
            // product, with its panels filled.
            var order = await Orders().CreateProductOrder(paid, company);
            Assert.Equal(company.talroriaNumber, order.RegistrationNumber);
            Assert.Equal(paid.Id, order.Product.Id);
            Assert.NotEmpty(order.Panels);
        }

        [Fact]
        public async Task UnconfirmedPaymentIsAnErrorUntilAReceiptNamesTheOrder()
        {
            var (company, paid) = await PaidOffer();

            // A purchase whose data names no order: the server waits for payment.
            var purchase = new InAppBillingPurchase { PurchaseToken = "token-2", OriginalJson = "{}" };
            StandInBilling.NextPurchase = purchase;
            // With no order named in the purchase data, the call throws the generic message. The
            // purchase's Payload then holds the order id, which the test parses for the next
            // calls.
            var waiting = await Assert.ThrowsAsync<Exception>(() => Orders().CreateProductOrder(paid, company));
            Assert.Equal("Error getting product order", waiting.Message);
            var orderId = int.Parse(purchase.Payload);

            var ios = await Orders().GetProductOrderiOS("receipt for order " + orderId, orderId);
            Assert.Equal(orderId.ToString(), ios.OrderId);
            var android = await Orders().GetProductOrderAndroid(orderId, "{\"developerPayload\":\"" + orderId + "\"}", "signature");
            // The same order fetched through the iOS call and the Android call must compare equal
            // under ProductOrder's key-field equality.
            Assert.Equal(ios, android);

            // Order id 0 gives the same generic error.
            var unknown = await Assert.ThrowsAsync<Exception>(() => Orders().GetProductOrderiOS("receipt", 0));
            Assert.Equal("Error getting product order", unknown.Message);
        }

        [Fact]
        public async Task UnknownCompanyGivesTheProcessingError()
        {
            var (company, paid) = await PaidOffer();
            // An unknown registration number makes the server answer with the processing error. It
            // surfaces as an exception whose message is ERROR_PROCESSING_PRODUCT.
            company.talroriaNumber = "00000000";
            var error = await Assert.ThrowsAsync<Exception>(() => Orders().CreateProductOrder(paid, company));
            Assert.Equal(ProductOrderService.ERROR_PROCESSING_PRODUCT, error.Message);
        }

        public void Dispose() => _app.Dispose();
    }
}
