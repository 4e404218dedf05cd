/*
 * Fills an error panel with one of five fixed Dutch title and message pairs and makes the panel
 * visible. Each public method only picks its pair of texts and passes them to one private setter
 * together with the panel and its two text views. Nothing here hides the panel again, so making it
 * disappear after a retry is up to the caller.
 */
using Android.Views;
using Android.Widget;

namespace HandelsRegister.Droid.Util
{
    /// <summary>
    /// Fills a screen's error layout with the title and message of one kind of error and shows it.
    /// </summary>
    public static class NetworkErrorUtil
    {
        public static void SetNoNetworkError(View layout, TextView title, TextView message) =>
            SetError(layout, title, message, "Geen internetverbinding", "Controleer uw verbinding met het internet en probeer het opnieuw.");

        public static void SetTimeoutError(View layout, TextView title, TextView message) =>
            SetError(layout, title, message, "Geen antwoord", "Het duurde te lang voordat de server antwoordde. Probeer het later opnieuw.");

        public static void SetBlockedError(View layout, TextView title, TextView message) =>
            SetError(layout, title, message, "Toegang geweigerd", "De app kon zich niet aanmelden bij de server. Installeer de nieuwste versie van de app.");

        public static void SetGenericError(View layout, TextView title, TextView message) =>
            SetError(layout, title, message, "Er ging iets mis", "Er is een fout opgetreden. Probeer het later opnieuw.");

        public static void SetContactSupportError(View layout, TextView title, TextView message) =>
            SetError(layout, title, message, "Product niet beschikbaar", "Het product kon niet worden verwerkt. Neem contact op met de klantenservice via Informatie en support.");

        /// <summary>
        /// Both texts are written before the panel is made visible. Calling this again for the same
        /// panel simply overwrites the texts that are already shown.
        /// </summary>
        private static void SetError(View layout, TextView title, TextView message, string titleText, string messageText)
        {
            title.Text = titleText;
            message.Text = messageText;
            layout.Visibility = ViewStates.Visible;
        }
    }
}
