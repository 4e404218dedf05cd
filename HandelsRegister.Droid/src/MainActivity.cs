/*
 * Sets up the start screen's toolbar and bottom navigation and switches between the search,
 * purchases and information tabs. All three fragments are created with the activity and added in
 * one transaction, with two of them hidden. Selecting a tab goes through ShowTab, which hides the
 * current fragment, shows the chosen one and keeps CurrentFragment in step.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using Com.Lilarcor.Cheeseknife;
using Google.Android.Material.BottomNavigation;
using HandelsRegister.Droid.Fragments.Company_Search.Company_List;
using HandelsRegister.Droid.Fragments.Purchased;
using HandelsRegister.Droid.Util;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace HandelsRegister.Droid
{
    /// <summary>
    /// The start screen: one toolbar title and three tabs. The tab fragments are added once and then
    /// shown or hidden, so each one hears through OnHiddenChanged when it comes back.
    /// </summary>
    [Activity(Label = "@string/app_name", MainLauncher = true)]
    public class MainActivity : AppCompatActivity
    {
        private const string SEARCH_TITLE = "Zoek op bedrijf";

        [InjectView(Resource.Id.main_toolbar)] private Toolbar _toolbar;
        [InjectView(Resource.Id.toolbarTitle)] private TextView _toolbarTitle;
        [InjectView(Resource.Id.tabbar)] private BottomNavigationView _bottomNavigation;

        private readonly CompanyListFragment _searchFragment = new CompanyListFragment();
        private readonly PurchasedFragment _purchasedFragment = new PurchasedFragment();
        private readonly InformationFragment _informationFragment = new InformationFragment();

        /// <summary>
        /// The visible tab. It starts as the search tab and changes only in ShowTab.
        /// </summary>
        public Fragment CurrentFragment { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            DeviceOrientationUtil.ForcePortraitOnPhones(this);

            SetContentView(Resource.Layout.Main);
            // Runs after SetContentView, because the injected views are looked up in that layout.
            Cheeseknife.Inject(this);
            NavigationBarColorUtil.SetGrayscaleNavigationBar(this);

            // SupportActionBar is only available after this call. The built-in title is turned off
            // because the title goes in the toolbar's own text view.
            SetSupportActionBar(_toolbar);
            SupportActionBar.SetDisplayShowTitleEnabled(false);

            GoogleAnalyticsService.InitGoogleAnalytics(PackageName, GetString(Resource.String.app_name), DeviceUtil.GetAppVersion(this));

            // One commit adds every tab, so later tab switches only hide and show fragments.
            SupportFragmentManager.BeginTransaction()
                .Add(Resource.Id.main_container, _searchFragment)
                .Add(Resource.Id.main_container, _purchasedFragment).Hide(_purchasedFragment)
                .Add(Resource.Id.main_container, _informationFragment).Hide(_informationFragment)
                .Commit();
            CurrentFragment = _searchFragment;
            _toolbarTitle.Text = SEARCH_TITLE;

            // Item ids other than the three tab ids are ignored.
            _bottomNavigation.NavigationItemSelected += (sender, e) =>
            {
                switch (e.Item.ItemId)
                {
                    case Resource.Id.bottomBarSearch:
                        ShowTab(_searchFragment);
                        break;
                    case Resource.Id.bottomBarPurchasedProducts:
                        // The search and information tabs set their own title when shown; this one has none.
                        _toolbarTitle.Text = "Mijn aankopen";
                        ShowTab(_purchasedFragment);
                        break;
                    case Resource.Id.bottomBarInformation:
                        ShowTab(_informationFragment);
                        break;
                }
            };
        }

        private void ShowTab(Fragment fragment)
        {
            // Tapping the tab already shown runs no transaction, so that tab gets no
            // OnHiddenChanged call.
            if (fragment == CurrentFragment)
            {
                return;
            }

            var previousFragment = CurrentFragment;
            // Set before the transaction runs, since the shown fragment asks whether it is current.
            CurrentFragment = fragment;
            // Showing a fragment calls its OnHiddenChanged with false. The purchases tab then
            // sends a screen view and reloads its list.
            SupportFragmentManager.BeginTransaction().Hide(previousFragment).Show(fragment).Commit();
        }
    }
}
