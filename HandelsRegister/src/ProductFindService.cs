/*
 * Fetches the purchasable product options for one company location from the remote service. The
 * constructor sets the client's address and endpoint path and caches the device id and platform.
 * Each lookup adds the company's registration and branch numbers, a fixed role, the identity
 * fields and a hashed key built from the timestamp, then reads the Options array from the JSON
 * reply.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace HandelsRegister
{
    public class ProductFindService
    {
        private const string API_KEY = "YOUR_API_KEY";

        private readonly ISecuredHttpClient _restSharpClient;
        private readonly string _deviceID;
        private readonly string _platform;

        public ProductFindService(ISecuredHttpClient restSharpClient)
        {
            _restSharpClient = restSharpClient;
            _restSharpClient.BaseUri = new Uri("https://hrapp.example:443/API.asmx");
            _restSharpClient.Path = "GetProductOptionsForRole";

            _deviceID = restSharpClient.GetDeviceId();
            _platform = restSharpClient.GetPlatform();
        }

        public async Task<List<Product>> FindProductsForCompanyAsync(Company company)
        {
            // A single timestamp feeds both utcTime and the key hash, so the two sent values
            // match.
            var dateString = DateTime.UtcNow.ToString("yyyyMMddHHmmss");

            _restSharpClient.SetParameter("registrationNumber", company.talroriaNumber);
            _restSharpClient.SetParameter("locationNumber", company.branchNumber);
            // The role is always sent as "HR".
            _restSharpClient.SetParameter("forRole", "HR");
            _restSharpClient.SetParameter("platform", _platform);
            _restSharpClient.SetParameter("deviceID", _deviceID);
            _restSharpClient.SetParameter("utcTime", dateString);
            _restSharpClient.SetParameter("key", ServiceUtil.GetHashedKey(_deviceID, dateString, API_KEY));

            var json = await _restSharpClient.GetResponseStringAsync().ConfigureAwait(false);
            var jsonObject = JObject.Parse(json);
            // A JSON null under Options converts to a null list, which the check below turns into
            // an empty list, so callers get a list rather than null in that case.
            var options = jsonObject["Options"].ToObject<List<Product>>();
            if (options == null)
            {
                options = new List<Product>();
            }
            return options;
        }
    }
}
