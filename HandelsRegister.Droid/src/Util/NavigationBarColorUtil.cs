using Android.App;
using Android.OS;
using AndroidX.Core.Content;

namespace HandelsRegister.Droid.Util
{
    public static class NavigationBarColorUtil
    {
        public static void SetGrayscaleNavigationBar(Activity activity)
        {
            // The navigation bar colour can only be set from API 21 on.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                activity.Window.SetNavigationBarColor(new Android.Graphics.Color(ContextCompat.GetColor(activity, Resource.Color.grayscale_navigation_bar)));
            }
        }
    }
}
