// Stand-in for Plugin.Connectivity: follows the device's network switch (StandIn.Network) and reports changes on the UI thread.
using System;
using Android.OS;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public partial class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }

    public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);

    public partial interface IConnectivity : IDisposable
    {
        bool IsConnected { get; }
        event ConnectivityChangedEventHandler ConnectivityChanged;
    }
}

namespace Plugin.Connectivity
{
    public static partial class CrossConnectivity
    {
        private static readonly object Gate = new object();
        private static IConnectivity _current;

        public static IConnectivity Current
        {
            get { lock (Gate) return _current ??= new DeviceConnectivity(); }
        }

        /// <summary>Drops the current instance with its handlers; the next Current is a fresh one.</summary>
        public static void Dispose()
        {
            lock (Gate)
            {
                _current?.Dispose();
                _current = null;
            }
        }

        private sealed class DeviceConnectivity : IConnectivity
        {
            public DeviceConnectivity() { StandIn.Network.Changed += OnNetworkChanged; }

            public bool IsConnected => StandIn.Network.IsConnected;
            public event ConnectivityChangedEventHandler ConnectivityChanged;

            private void OnNetworkChanged(object sender, EventArgs e)
            {
                var connected = IsConnected;
                new Handler(Looper.MainLooper).Post(() => ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = connected }));
            }

            public void Dispose() => StandIn.Network.Changed -= OnNetworkChanged;
        }
    }
}
