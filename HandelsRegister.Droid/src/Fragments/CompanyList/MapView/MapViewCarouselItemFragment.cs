/*
 * Shows one company card in the map carousel. newInstance serializes the company to JSON and
 * stores it, with the card's index and the total count, in the fragment arguments, so the system
 * can recreate the fragment. OnCreateView reads these values back, binds the views through
 * Cheeseknife and fills in the name, registration number, address and legal form. Tapping the card
 * opens the company through CompanyListFragment.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Com.Lilarcor.Cheeseknife;
using Newtonsoft.Json;
using HandelsRegister.Droid.Fragments.Company_Search.Company_List;

namespace HandelsRegister.Droid.Fragments.CompanyList.MapView
{
    public class MapViewCarouselItemFragment : Fragment
    {
        /// <summary>
        /// newInstance and OnCreateView both use these keys, so the two sides must stay in step.
        /// </summary>
        private static string COMPANY_BUNDLE_KEY = "company";
        private static string ITEM_NUMBER_BUNDLE_KEY = "item_number";
        private static string ITEM_COUNT_BUNDLE_KEY = "item_count";

        [InjectView(Resource.Id.carousel_item)]
        private LinearLayout _carouselItem;
        [InjectView(Resource.Id.company_name)] private TextView _companyName;
        [InjectView(Resource.Id.item_number)] private TextView _itemNumber;
        [InjectView(Resource.Id.company_address)] private TextView _companyAddress;
        [InjectView(Resource.Id.registration_number)] private TextView _registrationNumber;
        [InjectView(Resource.Id.branch_type)] private TextView _branchType;
        


        /// <summary>
        /// itemNumber is zero-based, and itemCount is the total number of cards in the carousel.
        /// </summary>
        public static MapViewCarouselItemFragment newInstance(Company company, int itemNumber, int itemCount)
        {
            var carouselItem = new MapViewCarouselItemFragment();

            var bundle = new Bundle();
            bundle.PutString(COMPANY_BUNDLE_KEY, JsonConvert.SerializeObject(company));
            bundle.PutInt(ITEM_NUMBER_BUNDLE_KEY, itemNumber);
            bundle.PutInt(ITEM_COUNT_BUNDLE_KEY, itemCount);
            carouselItem.Arguments = bundle;
            return carouselItem;
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_company_list_map_view_carousel_item, container, false);
            // Assign values and listeners
            Cheeseknife.Inject(this, view);

            // Rebuilds a separate Company object from the stored JSON, and the click handler below
            // captures this object.
            var company = JsonConvert.DeserializeObject<Company>(Arguments.GetString(COMPANY_BUNDLE_KEY, ""));
            var itemNumber = Arguments.GetInt(ITEM_NUMBER_BUNDLE_KEY, 0);
            var itemCount = Arguments.GetInt(ITEM_COUNT_BUNDLE_KEY, 0);

            _carouselItem.Click += (sender, e) =>
            {
                CompanyListFragment.OnCompanyClick(Activity, company);
            };

            _companyName.Text = company.tradeNames.DisplayName;
            _registrationNumber.Text = company.talroriaNumber;

            // The counter is shown only when there is more than one card; for example, index 2 of
            // 5 reads "3 / 5".
            if (itemCount > 1)
            {
                _itemNumber.Text = string.Format("{0} / {1}", itemNumber + 1, itemCount);
                _itemNumber.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                _itemNumber.Visibility = Android.Views.ViewStates.Gone;
            }

            // Only the first address is used, shown as postal code then city; when there is none,
            // the address view keeps its text from the layout.
            if (company.addresses != null && company.addresses.Count > 0)
            {
                var address = company.addresses[0];
                _companyAddress.Text = address.postalCode + " " + address.city;
            }
            _branchType.Text = company.legalformDescription;

            // Return the view
            return view;
        }
    }
}
