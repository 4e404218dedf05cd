/*
 * Hosts the company details screen. OnCreate inflates the layout, binds the toolbar and container,
 * hides any open keyboard and sets up a toolbar titled Producten. OnResume then puts a
 * CompanyDetailsFragment into the fragment holder. The fragment is kept under the tag
 * product_container, so later resumes reattach the same instance instead of building a new one.
 * The toolbar's up button acts as back.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Com.Lilarcor.Cheeseknife;
using HandelsRegister.Droid.Extensions;
using HandelsRegister.Droid.Fragments.Company_Details;
using HandelsRegister.Droid.Util;

namespace HandelsRegister.Droid.Activities
{
    [Activity(Label = "CompanyActivity")]
    public class CompanyActivity : AppCompatActivity
    {
        [InjectView(Resource.Id.toolbar)]
        AndroidX.AppCompat.Widget.Toolbar _toolbar;

        [InjectView(Resource.Id.fragment_holder)]
        FrameLayout _container;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            DeviceOrientationUtil.ForcePortraitOnPhones(this);

            SetContentView(Resource.Layout.activity_company);
            Cheeseknife.Inject(this);
            // This only has an effect if some view already holds focus with a window token;
            // otherwise the call does nothing.
            this.HideKeyboard();

            CreateToolbar();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Runs on every resume, not only the first, so the content step has to be safe to
            // repeat.
            CreateContent();
        }

        private void CreateToolbar()
        {
            SetSupportActionBar(_toolbar);
            FindViewById<TextView>(Resource.Id.toolbar_title).Text = "Producten";
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            NavigationBarColorUtil.SetGrayscaleNavigationBar(this);

            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                Window.ClearFlags(Android.Views.WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(Android.Views.WindowManagerFlags.DrawsSystemBarBackgrounds);
            }
        }

        private void CreateContent()
        {
            //Try get existing fragment
            var existingFragment = SupportFragmentManager.FindFragmentByTag("product_container");

            //If fragment is not null, skip creating new fragment
            if (existingFragment != null)
            {
                // Reusing the tagged fragment keeps whatever state it holds across resumes;
                // replacing it into the same holder leaves only one instance there.
                SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragment_holder, existingFragment, "product_container").Commit();
                return;
            }

            //If fragment is null, a new fragment needs to be created
            var companyDetailsFragment = new CompanyDetailsFragment();
            // The tag given here is what the lookup at the top of this method searches for on the
            // next resume.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragment_holder, companyDetailsFragment, "product_container").Commit();
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
        }
    }
}
