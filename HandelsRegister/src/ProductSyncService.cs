using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Microsoft.Data.Sqlite;

namespace HandelsRegister
{
    /// <summary>
    /// Talks to one backend through a single shared client; every request rebuilds its parameters,
    /// so calls on one instance share that client's state.
    /// </summary>
    public class ProductSyncService
    {
        private readonly ISecuredHttpClient _restSharpClient;
        private readonly string _deviceID;
        private readonly string _platform;

        public ProductSyncService(ISecuredHttpClient restSharpClient)
        {
            this._restSharpClient = restSharpClient;
            // Every request goes to this base URI; each method only sets Path and parameters on
            // top of it.
            this._restSharpClient.BaseUri = new Uri("https://hrapp.example:443/API.asmx");
            this._deviceID = restSharpClient.GetDeviceId();
            this._platform = restSharpClient.GetPlatform();
        }

        //@.. : here we add orderIds to existing but local ProductOrders
        //@.. : this function is necessary for backwards compability due to added DeviceId column to SQLite
        //@.. : if the user updates the app from a version older than HR-2.1.4/Q-1.1.4 then we dont have orderIds
        //@.. : so we need to lookup them from Database
        public async Task<List<ProductOrder>>  AddOrderIdsToProductOrders(List<ProductOrder> productOrders)
        {
            try
            {
                //@.. : one request at a time, since they share one client's path and parameters
                foreach (var x in productOrders.Where(o => o.OrderId == null || o.OrderId.Length == 0).ToList())
                    await GetOrderIdFromBackendForProductOrder(x).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                CrashlyticsKit.Crashlytics.Instance.RecordException(ex);
                // If any lookup throws the caller gets null, not a partial list, so callers must
                // check for null.
                return null;
            }

            return productOrders;
        }

        //@.. : here we restore STRICT! OrderIds for ONE ProductOrder
        public async Task<int> GetOrderIdFromBackendForProductOrder(ProductOrder productOrder)
        {
            this.ResetRestClient();

            this._restSharpClient.Path = "GetOrderId";

            // The paid date is sent in device local time with no offset, e.g. 2020-03-05T14:07:09.
            string datePaid = productOrder.DatePaid.ToLocalTime().ToString("yyyy-MM-dd'T'HH:mm:ss");
            this._restSharpClient.SetParameter("datePaid", datePaid);
            this._restSharpClient.SetParameter("registrationNumber", productOrder.RegistrationNumber);
            this._restSharpClient.SetParameter("locationNumber", productOrder.LocationNumber);
            this._restSharpClient.SetParameter("productId", productOrder.Product.Id);

            try
            {
                var getOrderIdResult = JsonConvert.DeserializeObject<OrderIdResult>(await this._restSharpClient.GetResponseStringAsync().ConfigureAwait(false));

                if (getOrderIdResult.ResponseSuccess == false)
                {
                    return 0;
                }

                productOrder.OrderId = getOrderIdResult.OrderId.ToString();

                return getOrderIdResult.OrderId;
            }
            catch (Exception ex)
            {             
                CrashlyticsKit.Crashlytics.Instance.RecordException(ex);
                return 0;
            }
        }

        public async Task<bool> SyncProductOrdersFromLocalStorageToBackend(List<ProductOrder> localProductOrders)
        {
            try
            {
                //@.. : get all order ids from backend for current device.
                var orderIdsBackendList = await this.GetOrderIdsForDevice().ConfigureAwait(false);

                if (orderIdsBackendList != null)
                {   //@.. : get all local orders for current device
                    // Only orders with an order id are uploaded.
                    var tmpLocalProductOrders = localProductOrders.Where(x => !String.IsNullOrWhiteSpace(x.OrderId)).ToList();

                    //@.. : convert the backend orderidlist from type long to type string
                    var backendOrderIds = orderIdsBackendList.OrderIdsList.Select(x => x.ToString()).ToList();

                    //@.. : from all local productorders take only those that wasnt already synchronized and send them to backend, one at a time
                    foreach (var y in tmpLocalProductOrders.Where(l => !backendOrderIds.Contains(l.OrderId)).ToList())
                        await this.SendProductOrderToBackend(y).ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                CrashlyticsKit.Crashlytics.Instance.RecordException(ex);
                return false;
            }

            // True also when the backend id list could not be fetched and nothing was sent.
            return true;
        }

        public async Task<bool> SendProductOrderToBackend(ProductOrder productOrder)
        {
            // Only orders with a non-null OrderId are sent; an empty string still passes this
            // check.
            if (productOrder.OrderId != null)
            {
                this.ResetRestClient();

                // Uploads carry the whole serialized order, so this request gets a longer timeout
                // than the others.
                this._restSharpClient.SetRestRequestTimeout(ProductOrderService.ORDER_TIMEOUT);

                this._restSharpClient.Path = "UpdateOrderWithInfoProduct";
                this._restSharpClient.SetParameter("OrderId", productOrder.OrderId);
                this._restSharpClient.SetParameter("infoProduct", JsonConvert.SerializeObject(productOrder));
                try
                {
                    return JsonConvert.DeserializeObject<ProductOrdersResult>(await this._restSharpClient.GetResponseStringAsync().ConfigureAwait(false)).ResponseSuccess;
                }
                catch (Exception ex)
                {
                    CrashlyticsKit.Crashlytics.Instance.RecordException(ex);
                    return false;
                }
            }

            return false;
        }

        //@.. : here we receive a list of OrderIds for all for device purchased products
        public async Task<OrderIdsResult> GetOrderIdsForDevice()
        {
            this.ResetRestClient();

            this._restSharpClient.Path = "GetOrderIdsForDeviceId";

            try
            {
                var ordersIdsResult = JsonConvert.DeserializeObject<OrderIdsResult>(await this._restSharpClient.GetResponseStringAsync().ConfigureAwait(false));

                // A failed backend answer is treated like an error: callers see null and skip
                // syncing.
                if (ordersIdsResult.ResponseSuccess == false)
                {
                    return null;
                }

                return ordersIdsResult;
            }
            catch (Exception ex)
            {
                CrashlyticsKit.Crashlytics.Instance.RecordException(ex);
            }

            return null;
        }

        //@.. : here we ask backend for one single product order
        public async Task<ProductOrder> GetProductOrder(long orderId)
        {
            this.ResetRestClient();

            this._restSharpClient.Path = "GetProductOrder";
            this._restSharpClient.SetParameter("OrderId", orderId);

            try
            {
                ProductOrderResponse productOrderResponse = JsonConvert.DeserializeObject<ProductOrderResponse>(await this._restSharpClient.GetResponseStringAsync().ConfigureAwait(false));

                if (productOrderResponse.ResponseSuccess == false)
                {
                    return null;
                }

                // The order id comes from the response envelope, not from the serialized order,
                // and is stored as a string like local orders.
                productOrderResponse.Result.OrderId = productOrderResponse.OrderId.ToString();

                return productOrderResponse.Result;
            }
            catch (Exception ex)
            {
                CrashlyticsKit.Crashlytics.Instance.RecordException(ex);
            }

            return null;
        }

        //@.. : here we receive BackendOrders from the API which are not on local Device, do it once after fresh app install
        public async Task<List<ProductOrder>> SyncBackendProductOrdersWithLocalProductOrders(List<ProductOrder> localProductOrders)
        {
            // result starts as the caller's own list, so additions change that list; a removal
            // below swaps in a new list instead.
            var result = localProductOrders;

            try
            {
                var backendOrderIdsResult = await this.GetOrderIdsForDevice().ConfigureAwait(false);

                if (backendOrderIdsResult != null)
                {
                    var OrderIdLocalProductOrders = localProductOrders.Select(x => x.OrderId).ToList();
                    // This list is not read again in the method.
                    var OrderIdLocalProductOrdersWithRegNumber = localProductOrders.Where(x => String.IsNullOrWhiteSpace(x.OrderId)).Select(x => x.RegistrationNumber).ToList();

                    foreach (long orderIdBackend in backendOrderIdsResult.OrderIdsList)
                    {
                        // Case 1: on the backend, not local and not deleted, so fetch it; a failed
                        // fetch adds nothing.
                        if (!OrderIdLocalProductOrders.Contains(orderIdBackend.ToString()) && !backendOrderIdsResult.DeletedOrderIdsList.Contains(orderIdBackend)) //Case 1
                        {
                            ProductOrder productOrder = await this.GetProductOrder(orderIdBackend).ConfigureAwait(false);

                            if (productOrder != null)
                            {
                                result.Add(productOrder);
                            }
                        }
                        else if (OrderIdLocalProductOrders.Contains(orderIdBackend.ToString()) && backendOrderIdsResult.DeletedOrderIdsList.Contains(orderIdBackend))
                        {
                            result = result.Where(x => !String.Equals(x.OrderId, orderIdBackend.ToString())).ToList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On error the orders gathered so far are still returned.
                CrashlyticsKit.Crashlytics.Instance.RecordException(ex);
            }

            return result;
        }

        //@.. : here we reset this._restSharpClient and set the parameters which are the same everytime for each request
        void ResetRestClient()
        {
            // Parameters are cleared first so nothing from the previous request is sent again.
            this._restSharpClient.DeleteAllParameters();
            this._restSharpClient.SetParameter("platform", this._platform);
            this._restSharpClient.SetParameter("deviceID", this._deviceID); //@.. : we need this for Backend secure request

            // The key is hashed over device id and this UTC timestamp, e.g. 20200305140709, so
            // each request carries a fresh time and key.
            string timeinfo = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
            this._restSharpClient.SetParameter("utcTime", timeinfo);
            this._restSharpClient.SetParameter("key", ServiceUtil.GetHashedKey(this._deviceID, timeinfo, "YOUR_API_KEY"));
        }
    }
}
