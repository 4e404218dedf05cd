/*
 * Drives paid and free product ordering, talking to the remote order endpoints through one shared
 * client and to the platform store through the in-app billing plugin. Each call first resets the
 * client to the signed identity parameters, then sets its endpoint path and its own parameters.
 * CreateProductOrder asks the service for an order; when the reply is not already processed,
 * InAppPurchase buys the store item with the order id as payload and redeems the receipt through
 * the Android or iOS call. Most failures are logged to Crashlytics and rethrown, while
 * deleteProductOrder reports failure as false.
 */
using HandelsRegister.Domain.Results;
using Newtonsoft.Json;
using Plugin.InAppBilling;
using System;
using System.Threading.Tasks;
using CrashlyticsKit;

namespace HandelsRegister
{
    public class ProductOrderService
    {
        private const string API_KEY = "YOUR_API_KEY";

        private readonly ISecuredHttpClient _restSharpClient;
        /// <summary>
        /// In CreateProductOrder this text reaches the caller as the exception message; the two
        /// redemption calls catch it and rethrow a generic message.
        /// </summary>
        public const string ERROR_PROCESSING_PRODUCT = "error_processing_product";
        /// <summary>
        /// Set only before order creation and receipt redemption.
        /// </summary>
        public const int ORDER_TIMEOUT = 80000; //Milliseconds (80 seconds)

        private readonly string _deviceID;
        private readonly string _platform;

        /// <summary>
        /// Only the base address is set here; each method sets its own path after ResetRestClient.
        /// </summary>
        public ProductOrderService(ISecuredHttpClient restSharpClient)
        {
            _restSharpClient = restSharpClient;
            _restSharpClient.BaseUri = new Uri("https://hrapp.example:443/API.asmx");

            _deviceID = restSharpClient.GetDeviceId();
            _platform = restSharpClient.GetPlatform();
        }

        /// <summary>
        /// Buys the free-products store item, sends its purchase token to the activation endpoint
        /// and returns the transaction id from the reply.
        /// </summary>
        public async Task<string> ActivateFreeProductsIOS()
        {
            try
            {
                var billing = CrossInAppBilling.Current;

                var connected = await billing.ConnectAsync(true).ConfigureAwait(false);

                if (!connected)
                {
                    // A failed store connection is reported as a TimeoutException.
                    throw new TimeoutException("Error connecting to the App Store.");
                }

                const string FREE_PRODUCTS_ID = "com.talroria.handelsregister.freekvk";

                var tx = await billing.PurchaseAsync(FREE_PRODUCTS_ID, ItemType.InAppPurchase, "a", null).ConfigureAwait(false);

                // A null transaction is turned into an OperationCanceledException.
                if (tx == null)
                {
                    throw new OperationCanceledException("Purchase cancelled");
                }

                await billing.DisconnectAsync().ConfigureAwait(false);

                ResetRestClient();

                _restSharpClient.Path = "ActivateIosFreeProducts";
                _restSharpClient.SetParameter("receiptData", tx.PurchaseToken);

                var json = await _restSharpClient.GetResponseStringAsync().ConfigureAwait(false);
                ActivationResponse activationResponse = JsonConvert.DeserializeObject<ActivationResponse>(json);

                if (!activationResponse.ResponseSuccess)
                {
                    throw new Exception("failed register at api");
                }

                return activationResponse.TransactionId;
            }
            catch (Exception e)
            {
                // Every failure, including cancellation and a failed activation reply, is logged
                // and then rethrown unchanged.
                Crashlytics.Instance.RecordException(e);
                await CrossInAppBilling.Current.DisconnectAsync().ConfigureAwait(false);
                throw;
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Reports the app version to the Init endpoint and returns how many free products remain.
        /// Only parsing and the success check sit inside the try, so a network failure propagates
        /// unchanged, while a bad or failed reply becomes the generic initialising exception.
        /// </summary>
        public async Task<int> Init(string appVersion)
        {
            ResetRestClient();
            _restSharpClient.Path = "Init";
            _restSharpClient.SetParameter("appVersion", appVersion);
            var json = await _restSharpClient.GetResponseStringAsync().ConfigureAwait(false);

            try
            {
                var initResponse = JsonConvert.DeserializeObject<InitResponse>(json);
                if (!initResponse.ResponseSuccess)
                {
                    throw new Exception("Error initialising");
                }

                return initResponse.FreeProductsRemaining;
            }
            catch (Exception e)
            {
                Crashlytics.Instance.RecordException(e);
                throw new Exception("Error initialising");
            }
        }

        /// <summary>
        /// Asks the service to create an order for one company location. The reply is checked in
        /// this order: the error marker as a case-insensitive substring, then the success flag,
        /// then an exact "PROCESSED", which returns the order directly. Any other successful reply
        /// starts a store purchase for the product's StoreTag.
        /// </summary>
        public async Task<ProductOrder> CreateProductOrder(Product product, Company forCompany)
        {
            if (product == null)
            {
                throw new ArgumentNullException("product");
            }

            if (forCompany == null)
            {
                throw new ArgumentNullException("forCompany");
            }

            ResetRestClient();
            _restSharpClient.SetRestRequestTimeout(ORDER_TIMEOUT);
            _restSharpClient.Path = "CreateProductOrder";

            _restSharpClient.SetParameter("productID", product.Id);
            _restSharpClient.SetParameter("registrationNumber", forCompany.talroriaNumber);
            _restSharpClient.SetParameter("locationNumber", forCompany.branchNumber);
            // DisplayName falls back to the short business name when the full name is blank.
            _restSharpClient.SetParameter("searchResultName", forCompany.tradeNames.DisplayName);

            var json = await _restSharpClient.GetResponseStringAsync().ConfigureAwait(false);
            ProductOrderResponse productOrderResponse = JsonConvert.DeserializeObject<ProductOrderResponse>(json);

            if (productOrderResponse.ResponseText.ToLowerInvariant().Contains(ERROR_PROCESSING_PRODUCT))
            {
                throw new Exception(ERROR_PROCESSING_PRODUCT);
            }

            if (!productOrderResponse.ResponseSuccess)
            {
                throw new Exception("Error creating product order");
            }

            if (productOrderResponse.ResponseText.Equals("PROCESSED"))
            {
                ProductOrder po = productOrderResponse.Result;
                // The numeric id is stored on the order as text, e.g. 4711 becomes "4711";
                // deleteProductOrder later sends this value back.
                po.OrderId = productOrderResponse.OrderId.ToString();

                return po;
            }
            else
            {
                return await InAppPurchase(product.StoreTag, productOrderResponse.OrderId).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Buys the store item with the order id as the purchase payload, then redeems the purchase
        /// with the service. On Android the purchase is consumed first and the signed original JSON
        /// is sent; on any other platform the purchase token is sent as the receipt. Returns null
        /// when the transaction has no purchase token or when consuming reports false.
        /// </summary>
        private async Task<ProductOrder> InAppPurchase(string productID, int orderId)
        {
            try
            {
                var billing = CrossInAppBilling.Current;
                var connected = await billing.ConnectAsync(true).ConfigureAwait(false);

                if (!connected)
                {
                    throw new Exception("Error connecting to the App Store.");
                }

                var tx = await billing.PurchaseAsync(productID, ItemType.InAppPurchase, orderId.ToString(), null).ConfigureAwait(false);

                if (tx == null)
                {
                    throw new OperationCanceledException("Purchase cancelled");
                }

                if (tx.PurchaseToken != null)
                {
                    ProductOrder productOrder = null;
                    // The platform is chosen by a substring match on the cached platform string,
                    // and any value without "Android" takes the iOS path.
                    if (_platform.Contains("Android"))
                    {
                        // Consuming the purchase lets the same store item be bought again for a
                        // later order.
                        var consumedItem = await billing.ConsumePurchaseAsync(tx.ProductId, tx.PurchaseToken).ConfigureAwait(false);

                        if (consumedItem)
                        {
                            productOrder = await GetProductOrderAndroid(orderId, tx.OriginalJson, tx.Signature).ConfigureAwait(false);
                        }
                    }
                    else
                    {
                        productOrder = await GetProductOrderiOS(tx.PurchaseToken, orderId).ConfigureAwait(false);
                    }

                    return productOrder;
                }

                return null;
            }
            catch (Exception e)
            {
                Crashlytics.Instance.RecordException(e);
                await CrossInAppBilling.Current.DisconnectAsync().ConfigureAwait(false);
                throw;
            }
            finally
            {
                await CrossInAppBilling.Current.DisconnectAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Sends the store's original purchase JSON and signature with the order id and returns the
        /// resulting order. Inside the try, the checks run in this order: the error marker, then
        /// "wait_for_payment" (both case-insensitive substrings), then the success flag. Every
        /// failure, including the network call, is logged and replaced by one generic exception, so
        /// callers cannot tell the causes apart.
        /// </summary>
        public async Task<ProductOrder> GetProductOrderAndroid(int orderId, string message, string signature)
        {
            ResetRestClient();
            _restSharpClient.SetRestRequestTimeout(ORDER_TIMEOUT);

            _restSharpClient.Path = "GetProductOrderWithAndroidPayment";

            _restSharpClient.SetParameter("orderId", orderId);
            _restSharpClient.SetParameter("message", message);
            _restSharpClient.SetParameter("signature", signature);

            try
            {
                var json = await _restSharpClient.GetResponseStringAsync().ConfigureAwait(false);
                ProductOrderResponse productOrderResponse = JsonConvert.DeserializeObject<ProductOrderResponse>(json);

                if (productOrderResponse.ResponseText.ToLowerInvariant().Contains(ERROR_PROCESSING_PRODUCT))
                {
                    throw new Exception(ERROR_PROCESSING_PRODUCT);
                }

                if (productOrderResponse.ResponseText.ToLowerInvariant().Contains("wait_for_payment"))
                {
                    throw new Exception("Product payment has not been completed");
                }

                if (!productOrderResponse.ResponseSuccess)
                {
                    throw new Exception("Error getting product order");
                }

                ProductOrder po = productOrderResponse.Result;
                po.OrderId = productOrderResponse.OrderId.ToString();

                return po;
            }
            catch (Exception e)
            {
                Crashlytics.Instance.RecordException(e);
                throw new Exception("Error getting product order");
            }
        }

        /// <summary>
        /// Uses the same checks and error handling as GetProductOrderAndroid but sends the purchase
        /// token as receipt data; a null receipt throws before any request is made.
        /// </summary>
        public async Task<ProductOrder> GetProductOrderiOS(string transactionReceipt, int orderId)
        {
            if (transactionReceipt == null)
            {
                throw new ArgumentNullException("transactionReceipt");
            }

            ResetRestClient();
            _restSharpClient.SetRestRequestTimeout(ORDER_TIMEOUT);

            _restSharpClient.Path = "GetProductOrderWithIOSPayment";

            _restSharpClient.SetParameter("receiptData", transactionReceipt);
            _restSharpClient.SetParameter("orderId", orderId);

            try
            {
                var json = await _restSharpClient.GetResponseStringAsync().ConfigureAwait(false);
                ProductOrderResponse productOrderResponse = JsonConvert.DeserializeObject<ProductOrderResponse>(json);

                if (productOrderResponse.ResponseText.ToLowerInvariant().Contains(ERROR_PROCESSING_PRODUCT))
                {
                    throw new Exception(ERROR_PROCESSING_PRODUCT);
                }

                if (productOrderResponse.ResponseText.ToLowerInvariant().Contains("wait_for_payment"))
                {
                    throw new Exception("Product payment has not been completed");
                }

                if (!productOrderResponse.ResponseSuccess)
                {
                    throw new Exception("Error getting product order");
                }

                ProductOrder po = productOrderResponse.Result;
                po.OrderId = productOrderResponse.OrderId.ToString();

                return po;
            }
            catch (Exception e)
            {
                Crashlytics.Instance.RecordException(e);
                throw new Exception("Error getting product order");
            }
        }

        /// <summary>
        /// Returns false without making a request when OrderId is empty or whitespace. A completed
        /// call counts as success whatever the reply says, because the response body is not read; a
        /// thrown exception is logged and gives false.
        /// </summary>
        public async Task<bool> deleteProductOrder(ProductOrder productOrder)
        {
            if (string.IsNullOrWhiteSpace(productOrder.OrderId))
            {
                return false;
            }

            ResetRestClient();

            _restSharpClient.Path = "DeleteProductOrder";
            _restSharpClient.SetParameter("orderId", productOrder.OrderId);

            try
            {
                await _restSharpClient.GetResponseStringAsync().ConfigureAwait(false);
                return true;
            }
            catch (Exception e)
            {
                Crashlytics.Instance.RecordException(e);
            }

            return false;
        }

        /// <summary>
        /// Clears every parameter left by the previous call, then adds the platform, the device id,
        /// a fourteen-digit UTC timestamp and the key hashed from the device id, that timestamp and
        /// API_KEY. The timestamp is computed once, so the sent utcTime and the hashed value always
        /// match.
        /// </summary>
        private void ResetRestClient()
        {
            _restSharpClient.DeleteAllParameters();
            _restSharpClient.SetParameter("platform", _platform);
            _restSharpClient.SetParameter("deviceID", _deviceID);

            var dateString = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
            _restSharpClient.SetParameter("utcTime", dateString);
            _restSharpClient.SetParameter("key", ServiceUtil.GetHashedKey(_deviceID, dateString, API_KEY));
        }
    }
}
