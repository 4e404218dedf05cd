/*
 * Wraps one RestSharp client and one reusable POST request with a one-second timeout. Callers set
 * BaseUri and Path, add parameters, headers or a JSON body, then call GetResponseStringAsync. That
 * method copies BaseUri and Path onto the client and request just before sending. Because the same
 * request object is reused, parameters accumulate across calls until DeleteAllParameters clears
 * them.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using HandelsRegister.Models;
using Newtonsoft.Json;
using RestSharp;

namespace HandelsRegister.Droid.Service
{
    public class HttpClient : IHttpClient
    {
        private RestClient _client;
        private RestRequest _restRequest;
        private const int DEFAULT_TIMEOUT = 1000;

        public HttpClient()
        {
            // BaseUri and Path are still unset at this point. Their values are applied later, in
            // GetResponseStringAsync.
            _client = new RestClient(BaseUri);
            _restRequest = new RestRequest(Path, RestSharp.Method.POST) { Timeout = DEFAULT_TIMEOUT };
        }

        public Uri BaseUri { get; set; }
        public string Path { get; set; }

        public async Task<string> GetResponseStringAsync(CancellationToken ct)
        {
            if (ct.IsCancellationRequested)
            {
                throw new TaskCanceledException();
            }

            _client.BaseUrl = BaseUri;
            _restRequest.Resource = Path;
            _restRequest.RequestFormat = DataFormat.Json;

            var response = await _client.ExecuteTaskAsync(_restRequest, ct);
            // Any status other than Completed is reported as a TimeoutException, including
            // connection failures and aborted requests. An HTTP error status still counts as
            // completed, so its content is returned.
            if (response.ResponseStatus != ResponseStatus.Completed)
            {
                throw new TimeoutException();
            }

            return response.Content;
        }

        public async Task<string> GetResponseStringAsync()
        {
            // The token comes from a new source that is never cancelled, so only the request
            // timeout limits this call.
            return await GetResponseStringAsync(new CancellationTokenSource().Token);
        }

        public void SetParameter(string key, object value)
        {
            _restRequest.AddParameter(key, value);
        }

        public void DeleteAllParameters()
        {
            // This also restores the one-second timeout, in case the request's timeout was
            // changed.
            _restRequest.Timeout = DEFAULT_TIMEOUT;
            _restRequest.Parameters.Clear();
        }

        public void AddHeader(string key, string value)
        {
            _restRequest.AddHeader(key, value);
        }

        public void AddJsonBody(object body)
        {
            _restRequest.AddJsonBody(body);
        }
    }
}
