// Stand-in for Plugin.CurrentActivity: the current activity is the one the device shows.
using Android.App;

namespace Plugin.CurrentActivity
{
    public partial interface ICurrentActivity
    {
        Activity Activity { get; set; }
    }

    public static partial class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new DeviceCurrentActivity();

        private sealed class DeviceCurrentActivity : ICurrentActivity
        {
            /// <summary>The device tracks the shown activity itself, so a set value is not kept.</summary>
            public Activity Activity
            {
                get => StandIn.Device.Current?.CurrentActivity;
                set { }
            }
        }
    }
}
