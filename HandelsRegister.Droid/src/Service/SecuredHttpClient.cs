/*
 * Works like HttpClient, but first loads a certificate from an app asset and attaches it to the
 * client, and uses a ten-second timeout. SetParameter replaces any parameter with the same name
 * instead of adding a duplicate. A completed response whose body contains the text FAILED_SECURITY
 * raises an AuthenticationException instead of being returned. It also exposes the device id and
 * platform stored in SharedPrefs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using RestSharp;
using Android.App;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Security.Authentication;
using System.Collections.Generic;

namespace HandelsRegister.Droid.Service
{
    public class SecuredHttpClient : ISecuredHttpClient
    {
        const string RESOURCENAME = "handelsregister.pfx";
        const string CERTIFICATE_PASSWORD = "<certificate-password>";

        RestClient _client;
        X509Certificate2Collection _certificates;
        RestRequest _restRequest;

        public SecuredHttpClient()
        {
            // The asset stream is copied into memory because the certificate is built from a byte
            // array, which is taken with ToArray below.
            var memStream = new MemoryStream();
            using (var talroriaCertificateStreams = Application.Context.Assets.Open(RESOURCENAME))
                talroriaCertificateStreams.CopyTo(memStream);

            var talroriaCertificate = new X509Certificate2(memStream.ToArray(), CERTIFICATE_PASSWORD);
            _certificates = new X509Certificate2Collection(talroriaCertificate);
            _client = new RestClient(BaseUri);
            // The certificate collection is set on the client, so it is used for every request
            // this instance sends.
            _client.ClientCertificates = _certificates;
            _restRequest = new RestRequest(Path, RestSharp.Method.POST) { Timeout = 10000 };
        }

        /// <summary>
        /// The timeout is in milliseconds. It lasts until DeleteAllParameters sets it back to
        /// 10000.
        /// </summary>
        public void SetRestRequestTimeout(int timeout)
        {
            _restRequest.Timeout = timeout;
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
            if (response.ResponseStatus != ResponseStatus.Completed)
            {
                throw new TimeoutException();
            }

            // This check runs on every completed response, whatever its HTTP status. Any body
            // containing the marker, anywhere in the text, is treated as an authentication
            // failure.
            if (response.Content.Contains("FAILED_SECURITY"))
            {
                throw new AuthenticationException("Authentication for the TALRORIA API failed");
            }

            return response.Content;
        }

        public async Task<string> GetResponseStringAsync()
        {
            // The token comes from a new source that is never cancelled, so only the ten-second or
            // custom timeout limits this call.
            return await GetResponseStringAsync(new CancellationTokenSource().Token);
        }

        public void SetParameter(string key, object value)
        {
            var parameters = _restRequest.Parameters;
            // An existing parameter with that name is replaced, so each name is sent once.
            int index = parameters.FindIndex(x => x.Name == key);
            // For example, SetParameter("a", 1) followed by SetParameter("a", 2) leaves only a=2
            // on the request.
            if (index >= 0)
                parameters.RemoveAt(index);
            _restRequest.AddParameter(key, value);
        }

        public void DeleteAllParameters()
        {
            // This restores the default timeout, undoing any value set through
            // SetRestRequestTimeout.
            _restRequest.Timeout = 10000;
            _restRequest.Parameters.Clear();
        }

        /// <summary>
        /// This and GetPlatform only read stored values from SharedPrefs and make no request.
        /// </summary>
        public string GetDeviceId()
        {
            return SharedPrefs.Instance.DeviceId;
        }

        public string GetPlatform()
        {
            return SharedPrefs.Instance.Platform;
        }
    }
}
