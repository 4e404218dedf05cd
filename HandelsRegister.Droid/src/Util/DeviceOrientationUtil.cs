using Android.App;
using Android.Content.PM;

namespace HandelsRegister.Droid.Util
{
    public static class DeviceOrientationUtil
    {
        /// <summary>
        /// Phones stay in portrait; tablets (smallest width of 600 dp or more) may rotate.
        /// </summary>
        public static void ForcePortraitOnPhones(Activity activity)
        {
            if (activity.Resources.Configuration.SmallestScreenWidthDp < 600)
            {
                activity.RequestedOrientation = ScreenOrientation.Portrait;
            }
        }
    }
}
