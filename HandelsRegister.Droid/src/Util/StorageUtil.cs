using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using HandelsRegister.Droid.Database.Repositories;
using HandelsRegister.Droid.Service;

namespace HandelsRegister.Droid.Util
{
    /// <summary>
    /// The bought products kept on the device. A deleted one is deleted on the backend too.
    /// </summary>
    public class StorageUtil
    {
        private readonly ProductOrderRepository _repository = new ProductOrderRepository();

        public Task SavePurchase(ProductOrder order)
        {
            return Task.Run(() => _repository.Save(order));
        }

        public async Task DeletePurchase(ProductOrder order)
        {
            await Task.Run(() => _repository.Delete(order));
            await new ProductOrderService(new SecuredHttpClient()).deleteProductOrder(order);
        }

        /// <summary>
        /// Newest purchase first.
        /// </summary>
        public Task<List<ProductOrder>> GetPurchases()
        {
            return Task.Run(() => _repository.GetAll().OrderByDescending(o => o.DatePaid).ToList());
        }
    }
}
