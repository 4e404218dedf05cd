/*
 * Runs a company search against the remote service and returns the matched companies together with
 * the total count. The constructor sets the shared client's base address and endpoint path once
 * and caches the device id and platform. Each search clears the client's parameters and re-adds
 * the signed identity fields with a fresh UTC timestamp, then adds the query and the three branch
 * filters. The JSON reply is read as a SearchResult, and a failed reply becomes an exception: a
 * TimeoutException when its text names a timeout or cancellation, otherwise a plain Exception.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using HandelsRegister.Domain.Results;

namespace HandelsRegister
{
    public class CompanyFindService
    {
        private const string API_KEY = "YOUR_API_KEY";

        private readonly ISecuredHttpClient _restSharpClient;
        private readonly string _deviceID;
        private readonly string _platform;

        /// <summary>
        /// The address and path are set only here, so SearchCompaniesAsync sends to whatever path
        /// the client holds at that moment.
        /// </summary>
        public CompanyFindService(ISecuredHttpClient restSharpClient)
        {
            _restSharpClient = restSharpClient;
            _restSharpClient.BaseUri = new Uri("https://hrapp.example:443/API.asmx");
            _restSharpClient.Path = "SearchAndFilterCompanies";

            _deviceID = restSharpClient.GetDeviceId();
            _platform = restSharpClient.GetPlatform();
        }

        public async Task<(List<Company> results, int count)> SearchCompaniesAsync(string query, bool mainBranchOn = true, bool subBranchOn = true,
            bool legalPersonOn = true)
        {
            ResetRestClient();

            _restSharpClient.SetParameter("query", query);
            // Always requests page 1; this method never fetches another page.
            _restSharpClient.SetParameter("page", 1);
            _restSharpClient.SetParameter("filterMainBranchOn", mainBranchOn ? "true" : "false");
            _restSharpClient.SetParameter("filterSubBranchOn", subBranchOn ? "true" : "false");
            _restSharpClient.SetParameter("filterLegalPersonOn", legalPersonOn ? "true" : "false");

            var streamString = await _restSharpClient.GetResponseStringAsync().ConfigureAwait(false);

            SearchResult searchResult = JsonConvert.DeserializeObject<SearchResult>(streamString);

            if (!searchResult.ResponseSuccess)
            {
                // The match is exact and case-sensitive, so any other failure text, including a
                // differently cased one, gives a plain Exception.
                if (searchResult.ResponseText.Equals("TimeoutException") ||
                    searchResult.ResponseText.Equals("OperationCanceledException") ||
                    searchResult.ResponseText.Equals("IsCancellationRequested"))
                {
                    throw new TimeoutException();
                }
                else
                {
                    throw new Exception();
                }
            }

            return (searchResult.ResultItems, searchResult.ResultCount);
        }

        /// <summary>
        /// Removes every parameter left by the previous request, then adds the identity set that
        /// every search sends.
        /// </summary>
        private void ResetRestClient()
        {
            _restSharpClient.DeleteAllParameters();
            _restSharpClient.SetParameter("platform", _platform);
            _restSharpClient.SetParameter("deviceID", _deviceID);

            // The fourteen-digit timestamp (year through seconds) is computed once, so the sent
            // utcTime and the value fed into the key hash always match.
            var dateString = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
            _restSharpClient.SetParameter("utcTime", dateString);
            _restSharpClient.SetParameter("key", ServiceUtil.GetHashedKey(_deviceID, dateString, API_KEY));
        }
    }
}
