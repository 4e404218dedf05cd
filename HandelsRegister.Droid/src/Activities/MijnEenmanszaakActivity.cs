/*
 * Shows the Mijn eenmanszaak screen with two buttons, one for the overview and one for more
 * information. Each button logs an analytics event and then opens a web page through a view
 * intent. Every time the screen resumes, it reports a screen view under SCREEN_NAME. Toolbar, up
 * navigation and system bar styling follow the same pattern as the app's other activities.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Com.Lilarcor.Cheeseknife;
using HandelsRegister.Droid.Util;

namespace HandelsRegister.Droid.Activities
{
    [Activity(Label = "MijnEenmanszaakActivity")]
    public class MijnEenmanszaakActivity : AppCompatActivity
    {
        /// <summary>
        /// Screen name reported to GoogleAnalyticsService on each resume.
        /// </summary>
        private const string SCREEN_NAME = "/mijn_eenmanszaak";

        [InjectView(Resource.Id.mijneenmanszaak_toolbar)]
        AndroidX.AppCompat.Widget.Toolbar _toolbar;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            DeviceOrientationUtil.ForcePortraitOnPhones(this);

            SetContentView(Resource.Layout.activity_mijn_eenmanszaak);
            Cheeseknife.Inject(this);

            NavigationBarColorUtil.SetGrayscaleNavigationBar(this);

            InitToolbar();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // This sits in OnResume rather than OnCreate, so returning from the browser or another
            // screen counts as a new view.
            GoogleAnalyticsService.SendScreenView(SCREEN_NAME);
        }

        private void InitToolbar()
        {
            SetSupportActionBar(_toolbar);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            FindViewById<TextView>(Resource.Id.contact_toolbar_title).Text = "Mijn eenmanszaak";

            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                Window.ClearFlags(Android.Views.WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(Android.Views.WindowManagerFlags.DrawsSystemBarBackgrounds);
            }
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }

            return base.OnOptionsItemSelected(item);
        }

        [InjectOnClick(Resource.Id.eenmanszaak_button_bestuurslink)]
        private void OpenOverview(object sender, EventArgs e)
        {
            // The event is sent before the intent is started, so the tap is counted even if
            // opening the page then fails.
            GoogleAnalyticsService.SendEvent("mijn_eenmanszaak", "open_knop_klik");
            var uri = Android.Net.Uri.Parse("https://www.registry.example/mijnondernemingen/overzicht/");
            var intent = new Intent(Intent.ActionView, uri);

            StartActivity(intent);
        }

        [InjectOnClick(Resource.Id.eenmanszaak_button_bestuurslink_info)]
        private void OpenInfo(object sender, EventArgs e)
        {
            // Uses the same category as the overview button; only the action name tells the two
            // taps apart.
            GoogleAnalyticsService.SendEvent("mijn_eenmanszaak", "meer_info_klik");
            var uri = Android.Net.Uri.Parse("https://www.registry.example/mijnondernemingen/");
            var intent = new Intent(Intent.ActionView, uri);

            StartActivity(intent);
        }

        protected override void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Closes this screen whenever an activity it started for a result comes back with Ok.
            if (resultCode == Result.Ok)
            {
                Finish();
            }
        }
    }
}
