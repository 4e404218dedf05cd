/*
 * Shows a RecyclerView list that pairs titles from a string array resource with six drawable ids,
 * and acts on each tap by its position. OnCreateView inflates the layout, lets Cheeseknife fill
 * _infoList, and only then calls InitList, which needs that field set. When the fragment becomes
 * visible again, it sets the toolbar title and reports a screen view. A tap sends the tapped title
 * to two analytics services, then opens an activity or, for position 1, a rating dialog whose
 * accept button opens a store link.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Com.Lilarcor.Cheeseknife;
using HandelsRegister.Droid.Activities;
using HandelsRegister.Droid.Fragments.Information;
using HandelsRegister.Droid.Service;
using AndroidX.RecyclerView.Widget;
using System;
using Android.Content;
using Android.Net;
using AndroidX.AppCompat.App;
using Android.Widget;

namespace HandelsRegister.Droid
{
    public class InformationFragment : Fragment
    {
        private const string SCREEN_NAME = "/informatie";
        /// <summary>
        /// The order here must match the order of information_array and the case numbers in
        /// InfoClick, so that position n shows and opens the same entry.
        /// </summary>
        private readonly int[] Images = { Resource.Drawable.icon_advice_nav, Resource.Drawable.icon_rate_nav,
                                          Resource.Drawable.icon_own_company, Resource.Drawable.icon_products,
                                          Resource.Drawable.icon_information, Resource.Drawable.icon_kvkapp };
        /// <summary>
        /// This is read again from resources on every access, so each use in InfoClick fetches the
        /// array anew.
        /// </summary>
        private string[] Titles => Resources.GetStringArray(Resource.Array.information_array);
        private View _currentView = null;

        /// <summary>
        /// This stays null until Cheeseknife.Inject runs in OnCreateView.
        /// </summary>
        [InjectView(Resource.Id.infoList)]
        private RecyclerView _infoList = null;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_information, container, false);
            Cheeseknife.Inject(this, view);
            InitList();
            return view;
        }

        /// <summary>
        /// This only acts when the fragment is being shown. On hide it returns before updating the
        /// toolbar or sending the screen view.
        /// </summary>
        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);

            if (hidden)
                return;

            SetToolbarTitle();
            GoogleAnalyticsService.SendScreenView(SCREEN_NAME);
        }

        private void SetToolbarTitle()
        {
            // The title view is looked up in the host activity's layout, so this requires the
            // fragment to be attached. The cast throws if that view is not a TextView.
            var toolbarTitle = (TextView)Activity.FindViewById(Resource.Id.toolbarTitle);
            toolbarTitle.Text = GetString(Resource.String.InfoAndSupport);
        }

        public void InitList()
        {
            var layoutManager = new LinearLayoutManager(Context);
            _infoList.SetLayoutManager(layoutManager);
            // Titles and Images are passed as parallel arrays, and the adapter reports taps
            // through ItemClick with the item position.
            var infoAdapter = new InformationAdapter(Titles, Images) { HasStableIds = true };
            infoAdapter.ItemClick += InfoClick;
            _infoList.SetAdapter(infoAdapter);
        }

        private void InfoClick(object sender, int pos)
        {
            // Titles[pos] throws if the position is past the end of the string array. The events
            // are sent before any navigation.
            GoogleAnalyticsService.SendEvent(SCREEN_NAME, "click", Titles[pos]);
            FirebaseService.SendEvent(SCREEN_NAME, "click", Titles[pos], Context);

            // A position outside 0 to 5 opens nothing, although both click events have already
            // been sent.
            switch (pos)
            {
                case 0:
                    Activity.StartActivity(typeof(ContactChoiceActivity));
                    break;
                case 1:
                    ShowPlayStore();
                    break;
                case 2:
                    Activity.StartActivity(typeof(MijnEenmanszaakActivity));
                    break;
                case 3:
                    Activity.StartActivity(typeof(OurOtherProductsActivity));
                    break;
                case 4:
                    Activity.StartActivity(typeof(MoreInfoActivity));
                    break;
                case 5:
                    Activity.StartActivity(typeof(AboutAppActivity));
                    break;
            }
        }

        private void ShowPlayStore()
        {
            // This skips the dialog when the host activity is closing, so no dialog is built on an
            // activity that is going away.
            if (Activity.IsFinishing) { return; }
            var builder = new AlertDialog.Builder(Context);
            builder
                .SetTitle("Geef uw mening in de Play Store")
                .SetMessage("Beoordeel de TALRORIA App Handelsregister in de Google Play Store.")
                .SetPositiveButton("Nu beoordelen", (s, e) => 
                {
                    // On accept, the purchase counter is reset and the review popup counter is
                    // raised before the store link opens. Cancel changes no counters.
                    SharedPrefs.Instance.ResetPurchasedProductCount();
                    SharedPrefs.Instance.IncrementReviewPopupCount();
                    StartIntent(GetString(Resource.String.TALRORIA_App_PlayStore));
                })
                .SetNegativeButton("Annuleren", (s, e) => { })
                .Show();
        }

        private void StartIntent(string link)
        {
            // An ActionView intent with the parsed link lets the system pick an app that can open
            // it.
            var intent = new Intent(Intent.ActionView);
            intent.SetData(Android.Net.Uri.Parse(link));
            StartActivity(intent);
        }
    }
}
