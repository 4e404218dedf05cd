/*
 * Shows a static information screen. OnCreate locks phones to portrait, inflates the layout, binds
 * the toolbar through Cheeseknife and turns on its up arrow. Each OnResume reports the screen to
 * Google Analytics, and tapping the source view opens a link stored in a string resource.
 */
using Android.App;
using AndroidX.AppCompat.App;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Com.Lilarcor.Cheeseknife;
using HandelsRegister.Droid.Service;
using HandelsRegister.Droid.Util;
using Android.Content;
using System;
using Android.Net;

namespace HandelsRegister.Droid.Activities
{
    [Activity(Label = "Meer informatie", WindowSoftInputMode = SoftInput.AdjustResize)]
    public class MoreInfoActivity : AppCompatActivity
    {
        [InjectView(Resource.Id.toolbar)] private Toolbar _toolbar;
        /// <summary>
        /// Path reported to Google Analytics each time the screen resumes.
        /// </summary>
        private const string SCREEN_NAME = "/more_info";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            DeviceOrientationUtil.ForcePortraitOnPhones(this);

            SetContentView(Resource.Layout.activity_more_info);
            Cheeseknife.Inject(this);
            NavigationBarColorUtil.SetGrayscaleNavigationBar(this); // support for grayscale theming on the local part

            InitToolbar();
        }
        
        protected override void OnResume()
        {
            base.OnResume();
            // Sent on every resume rather than once in OnCreate, so returning from another screen
            // or app also counts as a view.
            GoogleAnalyticsService.SendScreenView(SCREEN_NAME);
        }

        private void InitToolbar()
        {
            SetSupportActionBar(_toolbar);
            
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            
            // Gives the status bar a drawn background instead of a translucent overlay.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop) // support for grayscale theming on the upper part
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Maps the toolbar's up arrow to the normal back behaviour.
            if (item.ItemId == Android.Resource.Id.Home)
                this.OnBackPressed();
            return base.OnOptionsItemSelected(item);
        }
        
        /// <summary>
        /// Bound to the source view by Cheeseknife during Inject.
        /// </summary>
        [InjectOnClick(Resource.Id.viaTalroriaSource)]
        private void OpenLink(object sender, EventArgs e)
        {
            var uri = Android.Net.Uri.Parse(GetString(Resource.String.more_info_via_de_talroria_link));
            var intent = new Intent(Intent.ActionView, uri);
            // An implicit view intent, handled by whichever installed app can open this URI.
            StartActivity(intent);
        }
    }
}
