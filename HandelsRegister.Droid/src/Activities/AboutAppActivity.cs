/*
 * Shows an about screen: it inflates the layout, binds its views with Cheeseknife, styles the
 * system bars and toolbar, then fills in the installed version name from the package manager. The
 * toolbar's up button acts as back. Tapping the link view opens the web address in the about_url
 * string resource in whatever app handles a view intent.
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
    [Activity(Label = "Over deze app")]
    public class AboutAppActivity : AppCompatActivity
    {
        [InjectView(Resource.Id.about_version_name)]
        private TextView _app_version_name;

        [InjectView(Resource.Id.about_toolbar)]
        private AndroidX.AppCompat.Widget.Toolbar _toolbar;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            DeviceOrientationUtil.ForcePortraitOnPhones(this);

            SetContentView(Resource.Layout.activity_about);
            // Must follow SetContentView, since the injected fields and the click handler are
            // looked up in the layout just inflated.
            Cheeseknife.Inject(this);

            NavigationBarColorUtil.SetGrayscaleNavigationBar(this);

            CreateToolbar();
            SetAppVersionName();
        }

        private void CreateToolbar()
        {
            SetSupportActionBar(_toolbar);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            // From Lollipop on, dropping the translucent status flag and asking to draw system bar
            // backgrounds lets the window paint the status bar itself.
            if(Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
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

        private void SetAppVersionName()
        {
            var applicationContext = Android.App.Application.Context.ApplicationContext;
            // Flags 0 asks only for the basic package info; VersionName is the version name
            // declared for the installed package.
            var packageInfo = applicationContext.PackageManager.GetPackageInfo(applicationContext.PackageName, 0);
            var versionName = packageInfo.VersionName;

            _app_version_name.Text = versionName;
        }

        [InjectOnClick(Resource.Id.about_app_link)]
        private void OpenLink(object sender, EventArgs e)
        {
            var uri = Android.Net.Uri.Parse(GetString(Resource.String.about_url));
            var intent = new Intent(Intent.ActionView, uri);

            StartActivity(intent);
        }
    }
}
