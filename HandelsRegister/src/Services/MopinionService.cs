/*
 * Sends three kinds of survey answers to one fixed feedback endpoint. Each public method packs its
 * fields into a dictionary and passes it to a private Send, together with that survey's form name.
 * Send sets up the given client from scratch, sends the fields as JSON and accepts the reply only
 * if its text contains a success flag. Any other reply makes it throw.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using HandelsRegister.Domain.Mopinion;
using HandelsRegister.Models;

namespace HandelsRegister.Services
{
    /// <summary>
    /// Posts the in-app surveys to the feedback service, one JSON form per survey.
    /// </summary>
    public static class MopinionService
    {
        private const string BASE_URI = "https://feedback.hrapp.example:443/api";
        private const string FORM_FEEDBACK = "app-feedback";
        private const string FORM_CES = "ces-na-aankoop";
        private const string FORM_NPS = "nps-na-aankoop";

        public static Task SendFeedback(IHttpClient client, int rating, string text)
        {
            return Send(client, FORM_FEEDBACK, new Dictionary<string, object> { { "rating", rating }, { "text", text } });
        }

        public static Task SendCESNaAankoop(IHttpClient client, int score, string text, MopinionDeviceType type)
        {
            return Send(client, FORM_CES, new Dictionary<string, object> { { "score", score }, { "text", text }, { "device", type.ToString() } });
        }

        public static Task SendNPSNaAankoop(IHttpClient client, int score, MopinionDeviceType type)
        {
            return Send(client, FORM_NPS, new Dictionary<string, object> { { "score", score }, { "device", type.ToString() } });
        }

        /// <summary>
        /// Any answer other than one naming success is a failure; a timeout stays a
        /// TimeoutException so callers can tell it apart.
        /// </summary>
        private static async Task Send(IHttpClient client, string form, Dictionary<string, object> fields)
        {
            // Drops any parameters that an earlier use of the same client may still hold, before
            // this request is set up.
            client.DeleteAllParameters();
            client.BaseUri = new Uri(BASE_URI);
            client.Path = "forms/" + form;
            client.AddHeader("Accept", "application/json");
            // The form name goes both into the path and into this header.
            client.AddHeader("X-Form-Key", form);
            client.AddJsonBody(fields);

            var response = await client.GetResponseStringAsync().ConfigureAwait(false);
            // The check is a literal substring match. A reply written as "success": true, with a
            // space, counts as a rejection, and so does a null reply.
            if (response == null || !response.Contains("\"success\":true"))
            {
                throw new Exception("Feedback not accepted: " + response);
            }
        }
    }
}
