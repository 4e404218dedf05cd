// Stand-in for Plugin.GoogleAnalytics: keeps the tracker's settings and logs each hit.
using System;

namespace Plugin.GoogleAnalytics
{
    public class GoogleAnalytics
    {
        public static GoogleAnalytics Current { get; } = new GoogleAnalytics();

        public TrackerConfig Config { get; } = new TrackerConfig();
        public Tracker Tracker { get; private set; }

        public void InitTracker()
        {
            Tracker = new Tracker(Config);
        }
    }

    public class TrackerConfig
    {
        public string TrackingId { get; set; }
        public string AppId { get; set; }
        public string AppName { get; set; }
        public string AppVersion { get; set; }
        public bool AutoAppLifetimeTracking { get; set; }
        public bool AutoAppLifetimeMonitoring { get; set; }
        public bool AutoTrackNetworkConnectivity { get; set; }
    }

    public class Tracker
    {
        private readonly TrackerConfig _config;

        public static event Action<string> Hit;

        public Tracker(TrackerConfig config)
        {
            _config = config;
        }

        public void SendView(string screenName) => Log("view " + screenName);

        public void SendEvent(string category, string action, string label = null, long value = 0) =>
            Log("event " + category + "/" + action + (label == null ? "" : "/" + label) + (value == 0 ? "" : "=" + value));

        private void Log(string text)
        {
            // Each hit is only written to standard error and raised as Hit; nothing is sent to
            // Google Analytics, as the plugin would send it.
            var line = "[analytics " + _config.TrackingId + "] " + text;
            Console.Error.WriteLine(line);
            Hit?.Invoke(line);
        }
    }
}
