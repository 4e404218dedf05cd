using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using HandelsRegister.Droid.Service;

namespace HandelsRegister.Tests
{
    // ProductSyncService.SyncBackendProductOrdersWithLocalProductOrders through the app's own
    // SecuredHttpClient against the server stand-in.
    public class SyncTests : IDisposable
    {
        readonly App _app = new App();

        [Fact]
        public async Task BackendOrdersComeBackUnlessDeletedAndLocalOnesDeletedThereAreDropped()
        {
            var found = await new CompanyFindService(new SecuredHttpClient()).SearchCompaniesAsync("Spaak");
            var company = found.results.Single();
            var free = (await new ProductFindService(new SecuredHttpClient()).FindProductsForCompanyAsync(company)).Where(p => p.IsFree).ToList();
            var orders = new ProductOrderService(new SecuredHttpClient());
            var kept = await orders.CreateProductOrder(free[0], company);
            var dropped = await orders.CreateProductOrder(free[1], company);
            Assert.True(await orders.deleteProductOrder(dropped));
            var sync = new ProductSyncService(new SecuredHttpClient());

            // Case 1: nothing local; the order on the backend is fetched, the deleted one is not.
            var restored = await sync.SyncBackendProductOrdersWithLocalProductOrders(new List<ProductOrder>());
            Assert.Equal(kept.OrderId, Assert.Single(restored).OrderId);
            Assert.Equal("Uittreksel Handelsregister", restored[0].Product.Name);
            Assert.NotEmpty(restored[0].Panels);

            // Case 2: both local; the one deleted on the backend is removed.
            var left = await sync.SyncBackendProductOrdersWithLocalProductOrders(new List<ProductOrder> { kept, dropped });
            Assert.Same(kept, Assert.Single(left));
        }

        public void Dispose() => _app.Dispose();
    }
}
