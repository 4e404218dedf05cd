using Android.Content;
using Android.OS;
using Firebase.Analytics;

namespace HandelsRegister.Droid.Service
{
    public static class FirebaseService
    {
        /// <summary>
        /// Logs the event under its category, e.g. "/zoeken" as "zoeken", with action and label as
        /// parameters.
        /// </summary>
        public static void SendEvent(string category, string action, string label, Context context)
        {
            var parameters = new Bundle();
            parameters.PutString("action", action);
            parameters.PutString("label", label);

            FirebaseAnalytics.GetInstance(context).LogEvent(GoogleAnalyticsService.CreateSafeString(category.TrimStart('/')), parameters);
        }
    }
}
