// Stand-in for Firebase.Analytics: each logged event becomes a line in the device log and on stderr.
using System;
using System.Linq;
using Android.Content;
using Android.OS;

namespace Firebase.Analytics
{
    public sealed partial class FirebaseAnalytics : Java.Lang.Object
    {
        private static readonly FirebaseAnalytics Instance = new FirebaseAnalytics();

        public static FirebaseAnalytics GetInstance(Context context) => Instance;

        /// <summary>Logged as "[firebase] name {key=value, ...}".</summary>
        public void LogEvent(string name, Bundle parameters)
        {
            var line = $"[firebase] {name} {{{string.Join(", ", parameters.KeySet().Select(k => k + "=" + parameters.Get(k)))}}}";
            StandIn.Device.Current?.Log.Add(line);
            Console.Error.WriteLine(line);
        }
    }
}
