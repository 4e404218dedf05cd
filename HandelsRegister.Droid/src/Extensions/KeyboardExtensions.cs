/*
 * Adds HideKeyboard to activities and fragments. Each asks the input method manager to hide the
 * soft keyboard for a window token, then clears focus from the window's decor view. If there is no
 * token to use, nothing happens.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using AndroidX.Fragment.App;
using Android.Views.InputMethods;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace HandelsRegister.Droid.Extensions
{
    public static class KeyboardExtensions
    {
        public static void HideKeyboard(this Activity activity)
        {
            if (activity?.GetSystemService(Context.InputMethodService) is InputMethodManager manager)
            {
                // The token comes from the focused view; with no focused view there is no token
                // and the method returns without acting.
                var windowToken = activity?.CurrentFocus?.WindowToken;

                if (windowToken != null)
                {
                    manager.HideSoftInputFromWindow(windowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                    activity.Window?.DecorView?.ClearFocus();
                }
            }
        }

        public static void HideKeyboard(this Fragment fragment)
        {
            if (fragment?.Activity?.GetSystemService(Context.InputMethodService) is InputMethodManager manager)
            {
                // Falls back to the fragment's root view when nothing has focus, so a token can
                // still be found.
                var currentFocus = fragment.Activity.CurrentFocus ?? fragment.View?.RootView;
                var windowToken = currentFocus?.WindowToken;

                if (windowToken != null)
                {
                    manager.HideSoftInputFromWindow(windowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                    fragment.Activity.Window?.DecorView?.ClearFocus();
                }
            }
        }
    }
}
