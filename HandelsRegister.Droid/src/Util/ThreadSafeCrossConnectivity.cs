using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;

namespace HandelsRegister.Droid.Util
{
    /// <summary>
    /// Serialises every use of the connectivity plug-in, whose instance is created lazily and may be
    /// reached from the UI thread and from background work at once.
    /// </summary>
    public static class ThreadSafeCrossConnectivity
    {
        private static readonly object _lock = new object();

        public static bool IsConnected()
        {
            lock (_lock)
            {
                return CrossConnectivity.Current.IsConnected;
            }
        }

        public static void AddEventHandler(ConnectivityChangedEventHandler handler)
        {
            lock (_lock)
            {
                CrossConnectivity.Current.ConnectivityChanged += handler;
            }
        }

        public static void RemoveEventHandler(ConnectivityChangedEventHandler handler)
        {
            lock (_lock)
            {
                CrossConnectivity.Current.ConnectivityChanged -= handler;
            }
        }

        /// <summary>
        /// Drops the plug-in instance with every handler added so far; the next call makes a new one.
        /// </summary>
        public static void Dispose()
        {
            lock (_lock)
            {
                CrossConnectivity.Dispose();
            }
        }
    }
}
