/*
 * Shows one purchased product order, handed over through ProductActivityDataHelper.Instance, which
 * has to hold the order before the activity starts. OnCreate reads the order and fills a header
 * banner. It also fills a RecyclerView whose rows are flattened from the order's panels and
 * blocks. When the helper marks the order as just purchased, a purchase counter is incremented.
 * SharedPrefs then decides whether to embed a feedback fragment or, failing that, ask for a store
 * review after five seconds. Back presses reach the feedback fragment first. The delete icon asks
 * for confirmation, removes the purchase through StorageUtil and closes the screen.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Com.Lilarcor.Cheeseknife;
using Android.Views;
using Android.Widget;
using Android.Content;

using Uri = Android.Net.Uri;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using HandelsRegister.Droid.Fragments.Product_Details;
using HandelsRegister.Droid.Fragments.Purchased;
using AndroidX.RecyclerView.Widget;
using HandelsRegister.Droid.Util;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;
using HandelsRegister.Droid.Service;
using System.Threading.Tasks;
using System;

namespace HandelsRegister.Droid.Activities
{
    [Activity(Label = "Product", WindowSoftInputMode = SoftInput.AdjustResize)]
    public class ProductActivity : AppCompatActivity
    {
        [InjectView(Resource.Id.toolbar)]  private Toolbar _toolbar;
        [InjectView(Resource.Id.companyName)] private TextView _companyName;
        [InjectView(Resource.Id.productName)] private TextView _productName;
        [InjectView(Resource.Id.productNmi)] private TextView _productNmi;
        [InjectView(Resource.Id.productDelete)] private ImageView _productDelete;
        [InjectView(Resource.Id.productOrderList)] private RecyclerView _productOrderList;
        [InjectView(Resource.Id.productMopinionContainer)] private FrameLayout _productMopinionContainer;
        public ProductOrder order;

        private ProductAdapter ProductAdapter { get; set; }
        
        /// <summary>
        /// Read by InitBanner, ConstructOrderDetailsItems and DeleteProduct, so it has to be set
        /// before any of them run.
        /// </summary>
        private ProductOrder _productOrder;
        /// <summary>
        /// Stays null unless ShowMopinion ran; OnBackPressed checks it before delegating.
        /// </summary>
        private ProductMopinionFragment _productMopinionFragment;
        private const string SCREEN_NAME = "/aankopen/product_details";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            DeviceOrientationUtil.ForcePortraitOnPhones(this);

            SetContentView(Resource.Layout.activity_product_details);
            Cheeseknife.Inject(this);

            // Taken from the shared helper rather than the intent, and needed before InitBanner
            // and InitList dereference it.
            _productOrder = ProductActivityDataHelper.Instance.ProductOrder;

            // CreateToolBar runs next and reverses both window flags on Lollipop and later, so its
            // settings are the ones that remain.
            SetWindow();
            CreateToolBar();
            InitBanner();
            InitList();

            if (ProductActivityDataHelper.Instance.HasJustPurchasedProductOrder)
            {
                // Incremented before the checks below, so they see the purchase that was just
                // made.
                SharedPrefs.Instance.IncrementPurchasedProductCount();

                // The feedback fragment takes priority; a review request is considered only when
                // feedback is not shown.
                if (SharedPrefs.Instance.ShouldDisplayPurchaseMopinion())
                {
                    ShowMopinion();
                }
                else if (SharedPrefs.Instance.ShouldRequestReview())
                {
                    // The delay runs off the UI thread, and the dialog is built back on it through
                    // RunOnUiThread. If the activity finishes within those five seconds,
                    // ShowRatingPopup's IsFinishing check skips the dialog.
                    Task.Run(async () =>
                    {
                        await Task.Delay(TimeSpan.FromSeconds(5));
                        RunOnUiThread(() => ShowRatingPopup());
                    });
                }
            }
        }
        
        public override void OnBackPressed()
        {
            // The back press goes to the default handling unless the fragment exists and reports
            // through HandleBackPress that it consumed it.
            if (_productMopinionFragment == null || (_productMopinionFragment != null && !_productMopinionFragment.HandleBackPress()))
            {
                base.OnBackPressed();
            }
        }

        private void ShowMopinion()
        {
            // The container is made visible before the fragment is placed in it.
            _productMopinionContainer.Visibility = ViewStates.Visible;

            FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
            _productMopinionFragment = new ProductMopinionFragment();
            transaction.Replace(Resource.Id.productMopinionContainer, _productMopinionFragment);
            // Adding the fragment to the back stack means a default back press pops the fragment
            // before it leaves the activity.
            transaction.AddToBackStack("product_mopinion");
            transaction.Commit();
        }

        private void ShowRatingPopup()
        {
            // Counted when the popup is shown, before the user answers, so the count tracks
            // displays rather than reviews given.
            SharedPrefs.Instance.IncrementReviewPopupCount();

            // The dialog cannot be cancelled, so the user must press one of the two buttons to
            // close it.
            var builder = new AlertDialog.Builder(this)
                .SetCancelable(false)
                .SetTitle("Wat vindt u van onze app?")
                .SetMessage("Beoordeel de TALRORIA App Handelsregister in de Google Play Store.")
                .SetPositiveButton("Nu beoordelen", (s, e) =>
                {
                    var uri = Uri.Parse(GetString(Resource.String.product_rating_link));
                    var intent = new Intent(Intent.ActionView);
                    intent.SetData(uri);
                    StartActivity(intent);
                })
                .SetNegativeButton("Nee, bedankt", (s, e) => { });
            if (!IsFinishing)
                builder.Show();
        }

        protected override void OnResume()
        {
            base.OnResume();
            GoogleAnalyticsService.SendScreenView(SCREEN_NAME);
        }

        private void SetWindow()
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                Window.AddFlags(WindowManagerFlags.TranslucentStatus);
                Window.ClearFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            }
        }

        /// <summary>
        /// Sets up the toolbar and undoes SetWindow's flags: translucency is cleared and bar
        /// backgrounds are drawn again.
        /// </summary>
        private void CreateToolBar() {
            SetSupportActionBar(_toolbar);

            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            FindViewById<TextView>(Resource.Id.toolbar_subtitle).Text = "Product";

            NavigationBarColorUtil.SetGrayscaleNavigationBar(this);
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            }
        }

        private void InitBanner()
        {
            _companyName.Text = _productOrder.Name;
            _productName.Text = _productOrder.Product.Name;
            // The NMI label appears only for orders marked HasNonMailing.
            _productNmi.Visibility = _productOrder.HasNonMailing ? ViewStates.Visible : ViewStates.Gone;
            // Subscribed once per OnCreate, so each tap shows a single confirmation dialog.
            _productDelete.Click +=  DeleteProduct ;
        }

        private void InitList()
        {
            var manager = new LinearLayoutManager(this);
            _productOrderList.SetLayoutManager(manager);

            ProductAdapter = new ProductAdapter(ConstructOrderDetailsItems());
            // Set before SetAdapter, because RecyclerView refuses this change once the adapter has
            // observers.
            ProductAdapter.HasStableIds = true;
            _productOrderList.SetAdapter(ProductAdapter);
        }

        /// <summary>
        /// Flattens the order into rows. Each panel yields a section header, then one row per
        /// block, then a separator. For example, two panels with 3 and 1 blocks give 5 + 3 = 8
        /// items. No panels gives an empty list.
        /// </summary>
        private List<OrderDetailsItem> ConstructOrderDetailsItems()
        {
            var list = new List<OrderDetailsItem>();
            foreach (var panel in _productOrder.Panels)
            {
                list.Add(OrderDetailsItem.CreateSection(panel.Title));
                foreach (var block in panel.Blocks)
                {
                    list.Add(OrderDetailsItem.CreateBlock(block.Name, block.Values));
                }
                list.Add(OrderDetailsItem.CreateSeperator());
            }

            return list;
        }
        
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }
            return base.OnOptionsItemSelected(item);
        }

        private void DeleteProduct(object sender, System.EventArgs args)
        {
            var builder = new AlertDialog.Builder(this).SetTitle("Product verwijderen").SetMessage("Weet u zeker dat u het product " + _productOrder.Product.Name + " van bedrijf "+ _productOrder.Name + " wilt verwijderen?")
                .SetPositiveButton("Verwijderen", async (s, e) =>
                {
                    var storageUtil = new StorageUtil();
                    // Awaited so the stored purchase is gone before the screen closes.
                    await storageUtil.DeletePurchase(_productOrder);
                    Finish();
                })
                .SetNegativeButton("Annuleren", (s, e) => { });
            // Shown only while the activity is not finishing, like the other dialogs on this
            // screen.
            if (!IsFinishing)
                builder.Show();
        }
    }
}
