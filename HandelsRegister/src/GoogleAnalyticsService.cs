/*
 * Reads a Google services JSON file from the assembly's embedded resources once, at type
 * initialization, and takes from it an on/off flag and a tracking id. InitGoogleAnalytics copies
 * these and the app details into the shared GoogleAnalytics.Current config, then starts the
 * tracker that the send methods use. When analytics is off, every public call except
 * CreateSafeString does nothing.
 */
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.GoogleAnalytics;

namespace HandelsRegister
{
	public static class GoogleAnalyticsService
	{
		private const string CONFIG_TEST = "HandelsRegister.Resources.google-services-handelsregister-test.json";
		private const string CONFIG_PRODUCTION = "HandelsRegister.Resources.google-services-ha-live.json";
		
		/// <summary>
		/// The static constructor always overwrites this initial value with the value read from the
		/// file.
		/// </summary>
		private static readonly bool _analyticsEnabled = true;
		private static readonly string _trackingID;

		static GoogleAnalyticsService()
		{
			string jsonText;
			using (var reader = new StreamReader(typeof(Config).GetTypeInfo().Assembly.GetManifestResourceStream(CONFIG_PRODUCTION)))
			{
				jsonText = reader.ReadToEnd();
			}

			// Expects the JSON layout client[0].services.analytics_service.
			var analyticsServiceConfig = JObject.Parse(jsonText)["client"][0]["services"]["analytics_service"];

			// Only a status of 2 enables analytics. With any other status the tracking id stays
			// null.
			_analyticsEnabled = (int) analyticsServiceConfig["status"] == 2;
			if (_analyticsEnabled)
			{
				_trackingID = (string)analyticsServiceConfig["analytics_property"]["tracking_id"];
			}
		}

		public static void InitGoogleAnalytics(string appID, string appName, string appVersion)
		{
			if (_analyticsEnabled)
			{
				GoogleAnalytics.Current.Config.TrackingId = _trackingID;
				GoogleAnalytics.Current.Config.AppId = appID;
				GoogleAnalytics.Current.Config.AppName = appName;
				GoogleAnalytics.Current.Config.AppVersion = appVersion;
				// These three flags leave app lifetime and connectivity tracking to the plugin.
				GoogleAnalytics.Current.Config.AutoAppLifetimeTracking = true;
				GoogleAnalytics.Current.Config.AutoAppLifetimeMonitoring = true;
				GoogleAnalytics.Current.Config.AutoTrackNetworkConnectivity = true;
				GoogleAnalytics.Current.InitTracker();
			}
		}

		public static void SendScreenView(string screenName)
		{
			if (_analyticsEnabled)
			{
				GoogleAnalytics.Current.Tracker.SendView(screenName);
			}
		}

		public static void SendEvent(string category, string action)
		{
			if (_analyticsEnabled)
			{
				GoogleAnalytics.Current.Tracker.SendEvent(category, action);
			}
		}

		public static void SendEvent(string category, string action, string label)
		{
			if (_analyticsEnabled)
			{
				// Only the label is normalized; category and action are sent as given.
				label = CreateSafeString(label);
				GoogleAnalytics.Current.Tracker.SendEvent(category, action, label);
			}
		}

		public static void SendEvent(string category, string action, string label, int value)
		{
			if (_analyticsEnabled)
			{
				label = CreateSafeString(label);
				GoogleAnalytics.Current.Tracker.SendEvent(category, action, label, value);
			}
		}

		public static string CreateSafeString(string input)
		{
			// For example, "Company Search" becomes "company_search".
			return input.ToLowerInvariant().Replace(' ', '_');
		}
	}
}
