/*
 * Sends a user's feedback to the remote service as signed request parameters and throws when the
 * reply reports failure. The constructor points the client at the feedback endpoint and caches the
 * device id and platform. SendFeedback adds the message fields, the identity fields, a UTC
 * timestamp and a key hashed from the device id, that timestamp and API_KEY, then reads the JSON
 * reply as a FeedbackResponse.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace HandelsRegister
{
    public class FeedbackSendService
    {
        private const string VERSION_NUMBER_PREFIX = "Handelsregister versie ";
        private const string API_KEY = "YOUR_API_KEY";

        private readonly ISecuredHttpClient _restSharpClient;
        private readonly string _deviceID;
        private readonly string _platform;

        public FeedbackSendService(ISecuredHttpClient restSharpClient)
        {
            _restSharpClient = restSharpClient;
            _restSharpClient.BaseUri = new Uri("https://hrapp.example:443/API.asmx");
            _restSharpClient.Path = "Feedback";

            _deviceID = restSharpClient.GetDeviceId();
            _platform = restSharpClient.GetPlatform();
        }

        public async Task SendFeedback(string name, string email, string message, string appVersion)
        {
            // One timestamp is used both for utcTime and for the hashed key, so the two values
            // agree.
            var dateString = DateTime.UtcNow.ToString("yyyyMMddHHmmss");

            _restSharpClient.SetParameter("email", email);
            _restSharpClient.SetParameter("name", name);
            _restSharpClient.SetParameter("message", message);
            // The category is always sent, as an empty string.
            _restSharpClient.SetParameter("category", string.Empty);
            // The version gets a fixed prefix, e.g. appVersion "2.1" is sent as "Handelsregister
            // versie 2.1".
            _restSharpClient.SetParameter("appVersion", VERSION_NUMBER_PREFIX + appVersion);
            _restSharpClient.SetParameter("platform", _platform);
            _restSharpClient.SetParameter("deviceID", _deviceID);
            _restSharpClient.SetParameter("utcTime", dateString);
            _restSharpClient.SetParameter("key", ServiceUtil.GetHashedKey(_deviceID, dateString, API_KEY));

            var json = await _restSharpClient.GetResponseStringAsync().ConfigureAwait(false);
            FeedbackResponse feedbackResponse = JsonConvert.DeserializeObject<FeedbackResponse>(json);

            // Only the success flag is checked; ResponseText is not read, and a failure throws a
            // plain Exception with no message.
            if (!feedbackResponse.ResponseSuccess)
            {
                throw new Exception();
            }
        }
    }
}
