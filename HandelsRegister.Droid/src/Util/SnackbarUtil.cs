/*
 * Shows a message in a Material snackbar with the long duration, anchored to the given view.
 */
using Android.Views;
using Google.Android.Material.Snackbar;

namespace HandelsRegister.Droid.Util
{
    public static class SnackbarUtil
    {
        public static void ShowMessageLong(View view, string message)
        {
            Snackbar.Make(view, message, Snackbar.LengthLong).Show();
        }
    }
}
