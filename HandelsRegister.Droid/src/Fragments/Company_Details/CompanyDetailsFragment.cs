/*
 * Shows one company's header and its purchasable products, and runs the purchase flow for the
 * product the user taps. The company arrives as JSON in the hosting Activity's intent. Products
 * are fetched on a background task, filtered and handed to CompanyDetailsAdapter, and network or
 * server failures swap the list for an error layout. A product tap checks storage permissions and
 * asks for confirmation; ConfirmProductOrder then places the order under a wake lock, saves it and
 * opens ProductActivity. Work on background threads reaches the current Activity through
 * ExecuteWhenContextIsAvailable, which queues actions until OnActivityCreated drains them.
 */
using System;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Fragment.App;
using Xamarin.Essentials;
using Newtonsoft.Json;
using CrashlyticsKit;
using Com.Lilarcor.Cheeseknife;
using System.Net.Http;
using AndroidX.SwipeRefreshLayout.Widget;
using HandelsRegister.Droid.Util;
using HandelsRegister.Droid.Dialogs;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using AndroidX.RecyclerView.Widget;
using AndroidX.AppCompat.App;
using Android.Content.PM;
using System.Collections.Generic;
using HandelsRegister.Droid.Database.Repositories;
using HandelsRegister.Droid.Service;
using Plugin.CurrentActivity;

namespace HandelsRegister.Droid.Fragments.Company_Details
{
    public class CompanyDetailsFragment : AndroidX.Fragment.App.Fragment
    {
        private const string SCREEN_NAME = "/zoeken/bedrijf_details";

        /// <summary>
        /// Cheeseknife fills these fields from the inflated layout in OnCreateView; before that
        /// they are null.
        /// </summary>
        [InjectView(Resource.Id.company_name)]
        private TextView _companyName;
        [InjectView(Resource.Id.company_address)]
        private TextView _companyAddress;
        [InjectView(Resource.Id.company_talroria)]
        private TextView _companyTALRORIA;
        [InjectView(Resource.Id.company_location)]
        private TextView _companyLocation;
        [InjectView(Resource.Id.company_details_nmi)]
        private TextView _companyDetailsNmi;

        /// <summary>
        /// A SwipeRefreshLayout used only as a loading spinner: InitProgressBar turns off the pull
        /// gesture, and code toggles Refreshing.
        /// </summary>
        [InjectView(Resource.Id.progressBarCompanyDetails)]
        private SwipeRefreshLayout _progress;

        [InjectView(Resource.Id.product_list)]
        private RecyclerView _productList;

        [InjectView(Resource.Id.error_layout)]
        private LinearLayout _networkErrorLayout;
        [InjectView(Resource.Id.error_header)]
        private TextView _networkErrorTitle;
        [InjectView(Resource.Id.error_description)]
        private TextView _networkErrorMessage;

        private CompanyDetailsAdapter _companyDetailsAdapter;
        /// <summary>
        /// Deserialized from the intent in OnCreateView; the adapter and the analytics events read
        /// its talroriaNumber.
        /// </summary>
        private Company _company;
        private View _view;
        /// <summary>
        /// The product from the latest tap, kept so the permission callback, the confirm dialog and
        /// ConfirmProductOrder all work on the same item.
        /// </summary>
        private Product _product;
        /// <summary>
        /// Held while an order is in progress; OnActivityCreated checks it to rebuild the progress
        /// dialog on a recreated Activity.
        /// </summary>
        private Android.OS.PowerManager.WakeLock _purchaseWakeLock;
        private string[] _permissions = {
            Android.Manifest.Permission.ReadExternalStorage,
            Android.Manifest.Permission.WriteExternalStorage
        };
        /// <summary>
        /// Request code passed to RequestPermissions for the storage permissions.
        /// </summary>
        private const int _permissionRequestIDstorage = 2;
        private GettingProductDialog _gettingProductDialog;

        /// <summary>
        /// The Activity seen at the last OnActivityCreated, used when Activity is null while
        /// detached.
        /// </summary>
        private Activity _lastUpdatedContext;
        /// <summary>
        /// Actions that found no usable Activity; OnActivityCreated runs them in order on the next
        /// Activity.
        /// </summary>
        private Queue<Action<Activity>> _actionsToRunWhenContextBecomesAvailableQueue = new Queue<Action<Activity>>();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.CompanyDetails, container, false);
            // Init InjectViews
            Cheeseknife.Inject(this, _view);

            // Requires a "company" string extra on the hosting Activity's intent.
            string jsonCompany = Activity.Intent.GetStringExtra("company");
            _company = JsonConvert.DeserializeObject<Company>(jsonCompany);

            InitCompanyBanner(_company);
            InitProgressBar();
            InitList();

            // Loading runs off the UI thread, and ShowProducts posts its view changes back through
            // RunOnUiThread.
            Task.Run(ShowProducts);

            return _view;
        }

        /// <summary>
        /// The retained instance keeps the adapter, _product and the wake lock when the Activity is
        /// recreated, and InitList then reuses the existing adapter.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Retains the fragment when device is rotated.
            RetainInstance = true;
        }

        public override void OnResume()
        {
            base.OnResume();

            GoogleAnalyticsService.SendScreenView(SCREEN_NAME);
            ThreadSafeCrossConnectivity.Dispose();
            ThreadSafeCrossConnectivity.AddEventHandler(Current_ConnectivityChanged);
        }

        public override void OnPause()
        {
            base.OnPause();

            // OnResume adds it again.
            ThreadSafeCrossConnectivity.RemoveEventHandler(Current_ConnectivityChanged);
        }

        /// <summary>
        /// Reconnecting triggers a reload, but ShowProducts does nothing once the adapter already
        /// holds products.
        /// </summary>
        void Current_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            if (ThreadSafeCrossConnectivity.IsConnected())
            {
                ShowMainContent();

                Task.Run(ShowProducts);
            }
            else
            {
                HideMainContent();
                NetworkErrorUtil.SetNoNetworkError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
            }
        }

        /// <summary>
        /// Hides the list and closes any open progress dialog; callers then hand the error layout
        /// to NetworkErrorUtil.
        /// </summary>
        private void HideMainContent() {
            _productList.Visibility = ViewStates.Gone;
            if (_gettingProductDialog != null)
            {
                _gettingProductDialog.Dismiss();
            }
        }

        private void ShowMainContent() {
            _productList.Visibility = ViewStates.Visible;
            _networkErrorLayout.Visibility = ViewStates.Gone;
        }


        /// <summary>
        /// The progress dialog belongs to the old Activity, so it is closed when the fragment
        /// detaches.
        /// </summary>
        public override void OnDetach()
        {
            base.OnDetach();

            if (_gettingProductDialog != null)
            {
                _gettingProductDialog.Dismiss();
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnActivityCreated(Android.OS.Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            // The new Activity becomes the fallback for ExecuteWhenContextIsAvailable.
            _lastUpdatedContext = Activity;
            // A held wake lock means ConfirmProductOrder is still running from before the
            // recreation, so its progress dialog is built again on the new Activity.
            if(_purchaseWakeLock != null && _purchaseWakeLock.IsHeld)
            {
                ExecuteWhenContextIsAvailable((activity) => { 
                    _gettingProductDialog = new GettingProductDialog(activity);
                });
            }

            Activity.RunOnUiThread(() =>
            {
                // Queued actions run first in, first out, each with the new Activity.
                while(_actionsToRunWhenContextBecomesAvailableQueue.Count > 0)
                {
                    _actionsToRunWhenContextBecomesAvailableQueue.Dequeue()(Activity);
                }
            });
        }

        private void InitCompanyBanner(Company company)
        {
            if (company != null)
            {
                _companyName.Text = company.ToString();
                // Only the first address is shown; with no addresses, the address view is left
                // unchanged.
                if (company.addresses != null && company.addresses.Count > 0)
                {
                    _companyAddress.Text = company.addresses[0].ToString();
                }
                _companyTALRORIA.Text = company.talroriaNumber;
                _companyLocation.Text = company.legalformDescription;
                _companyDetailsNmi.Visibility = company.hasNonMailingIndication ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        private void InitProgressBar()
        {
            _progress.SetColorSchemeResources(Resource.Color.progress_circle);
            // Disabled so the user cannot pull to refresh; Refreshing is still set from code.
            _progress.Enabled = false;
        }

        private void InitList()
        {
            // Use a linear layout manager
            var lytManager = new LinearLayoutManager(Context);
            _productList.SetLayoutManager(lytManager);

            // A retained instance gets a new view but keeps its adapter, so loaded products are
            // reattached without another fetch.
            if (_companyDetailsAdapter == null)
            {
                _companyDetailsAdapter = new CompanyDetailsAdapter();
                _companyDetailsAdapter.Company = _company;
                // HasStableIds must be set before the adapter is attached, since RecyclerView
                // rejects the change once observers are registered; the ids come from GetItemId.
                _companyDetailsAdapter.HasStableIds = true;
                _companyDetailsAdapter.ItemClick += OnProductClick;
            }

            _productList.SetAdapter(_companyDetailsAdapter); // Set both adapter and divider
        }

        private async Task ShowProducts()
        {

            // Loads only while the adapter is empty, so calls after a load that found products do
            // nothing, while a load that left the list empty runs again.
            if (_companyDetailsAdapter.ProductList.Count == 0)
            {

                if (!ThreadSafeCrossConnectivity.IsConnected())
                {
                    Activity.RunOnUiThread(() =>
                    {
                        HideMainContent();
                        NetworkErrorUtil.SetNoNetworkError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    });
                    return;
                }

                Activity.RunOnUiThread(() => {
                    _progress.Refreshing = true;
                });

                var productService = new ProductFindService(new SecuredHttpClient());
                // Starts empty so that any failure below still ends in an empty list, which the
                // finally block turns into the placeholder row.
                var products = new List<Product>();
                try
                {
                        products = await productService.FindProductsForCompanyAsync(_company);
                }
                catch (TimeoutException exception)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        HideMainContent();
                        NetworkErrorUtil.SetTimeoutError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    });
                    // Every failure is also reported to Crashlytics after its error view update is
                    // posted.
                    Crashlytics.Instance.RecordException(exception);
                }
                catch (AuthenticationException securityException)
                {
                    Console.WriteLine("Failed security");
                    Activity.RunOnUiThread(() =>
                    {
                        HideMainContent();
                        NetworkErrorUtil.SetBlockedError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    });
                    Crashlytics.Instance.RecordException(securityException);
                }
                catch (TaskCanceledException taskCancelledException)
                {
                    Crashlytics.Instance.RecordException(taskCancelledException);
                }
                catch (Exception exception)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        HideMainContent();
                        NetworkErrorUtil.SetGenericError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    });
                    Crashlytics.Instance.RecordException(exception);
                }
                finally {
                    // Runs on every outcome: filtering and the NoProductsFound flag are set here,
                    // and the adapter is refreshed only while an Activity is attached.
                    _companyDetailsAdapter.ProductList = ProcessProducts(products);
                    if (_companyDetailsAdapter.ProductList.Count == 0)
                    {
                        _companyDetailsAdapter.NoProductsFound = true;
                    }
                    else
                    {
                        _companyDetailsAdapter.NoProductsFound = false;
                    }

                    if (Activity != null)
                    {
                        Activity.RunOnUiThread(() => {
                            _companyDetailsAdapter.NotifyDataSetChanged();
                        });
                    }
                }
                // The spinner is turned off after every outcome, including errors.
                Activity.RunOnUiThread(() => {
                    _progress.Refreshing = false;
                });

            }
        }

        /// <summary>
        /// Drops products whose StoreTag contains "kort" in any letter case; for example, a tag
        /// "ABC_Kort" is removed.
        /// </summary>
        private List<Product> ProcessProducts(List<Product> products)
        {
            return products.FindAll(p => !p.StoreTag.ToLower().Contains("kort")).ToList();
        }

        private void OnProductClick(object sender, Product product)
        {
            _product = product;
            GoogleAnalyticsService.SendEvent("product_kopen_klik", _company.talroriaNumber, product.Name);
            FirebaseService.SendEvent("product_kopen_klik", _company.talroriaNumber, product.Name, Activity);

            // Storage permissions are checked at runtime from API 23 on; below that, or when both
            // are granted, the confirm dialog opens directly.
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M &&
        !Array.TrueForAll(_permissions, (permission) => { return Activity.CheckSelfPermission(permission) == Permission.Granted; }))
            {
                SnackbarUtil.ShowMessageLong(_view, "Om producten op te kunnen slaan is toegang tot bestanden vereist.");
                // The answer arrives in OnRequestPermissionsResult, which opens the dialog if
                // every permission was granted.
                RequestPermissions(_permissions, _permissionRequestIDstorage);
            }
            else
            {
                ShowBuyProductDialog();
            }

        }

        private void ShowBuyProductDialog() {

            // No dialog is built for a finishing Activity.
            if (Activity.IsFinishing)
            {
                return;
            }

            string title;
            string message;
            string okButtonText;

            // Free products get download wording; paid ones show the Price text as stored, without
            // the comma formatting used in the list.
            if (_product.IsFree)
            {
                title = "Wilt u \"" + _product.Name + "\" gratis downloaden?";
                message = "U heeft nog gratis producten tegoed in de TALRORIA Handelsregister app. Wilt u het geselecteerde product nu downloaden?";
                okButtonText = "Downloaden";
            }
            else
            {
                title = "Wilt u \"" + _product.Name + "\" kopen voor €" + _product.Price + "?";
                message = "U heeft geen gratis producten tegoed. Wilt u het geselecteerde product nu kopen?";
                okButtonText = "Kopen";
            }

            new AndroidX.AppCompat.App.AlertDialog.Builder(Activity)
            .SetTitle(title)
            .SetMessage(message)
            .SetPositiveButton(okButtonText, async (s, e) =>
            {
                // The order runs on the thread pool, so the dialog callback returns at once.
                Task.Run(ConfirmProductOrder);
            })
            .SetNegativeButton("Annuleren", (s, e) =>
            {
                GoogleAnalyticsService.SendEvent("product_kopen_transactie_geannuleerd", _company.talroriaNumber, _product.Name);
                FirebaseService.SendEvent("product_kopen_transactie_geannuleerd", _company.talroriaNumber, _product.Name, Activity);
            })
            .Show();
        }

        /// <summary>
        /// Runs an action on the UI thread with the current Activity. It falls back to the last
        /// known Activity, also to reach the UI thread while detached, and queues the action if
        /// neither is usable.
        /// </summary>
        private void ExecuteWhenContextIsAvailable(Action<Activity> action) {
            (Activity ?? _lastUpdatedContext).RunOnUiThread(() =>
            {
                // The current Activity is preferred; the last known one is used only while it is
                // not finishing.
                if (Activity != null && !Activity.IsFinishing)
                {
                    action(Activity);
                }
                else if (_lastUpdatedContext != null && !_lastUpdatedContext.IsFinishing)
                {
                    action(_lastUpdatedContext);
                }
                else
                {
                    // Queued actions wait until the next OnActivityCreated.
                    _actionsToRunWhenContextBecomesAvailableQueue.Enqueue(action);
                }
            });
        }

        private async Task ConfirmProductOrder()
        {
            // The progress dialog is created on the UI thread; later code reaches it through
            // _gettingProductDialog.
            Activity.RunOnUiThread(() =>
            {
                _gettingProductDialog = new GettingProductDialog(Activity);
            });
            GoogleAnalyticsService.SendEvent("product_kopen_transactie_bevestigd", _company.talroriaNumber, _product.Name);
            FirebaseService.SendEvent("product_kopen_transactie_bevestigd", _company.talroriaNumber, _product.Name, Activity);

            ProductOrderService productOrderService = new ProductOrderService(new SecuredHttpClient());

            //https://stackoverflow.com/questions/32926499/android-shell-processes-sleep-when-activity-is-closed/32926500#32926500
            PowerManager pm = (PowerManager)Activity.GetSystemService(Context.PowerService);
            // A partial wake lock keeps the CPU running if the screen turns off during the order;
            // the 300000 ms timeout releases it after five minutes at most.
            _purchaseWakeLock = pm.NewWakeLock(WakeLockFlags.Partial, "REMAIN_ACTIVE_DURING_PURCHASE");
            _purchaseWakeLock.Acquire(300000);

            try
            {
                // The plugin's current Activity is set to this fragment's Activity before the
                // order call.
                CrossCurrentActivity.Current.Activity = Activity;
                var order = await productOrderService.CreateProductOrder(_product, _company);
                // A null order without an exception shows the process error dialog instead.
                if (order != null)
                {
                    var storageUtil = new StorageUtil();

                    // The order is saved before navigation is attempted, so it is stored even when
                    // navigation has to wait in the queue.
                    await storageUtil.SavePurchase(order);

                    Action<Activity> goToProductTask = (context) => { 
                        Intent productActivityIntent = new Intent(context, typeof(Droid.Activities.ProductActivity));
                        // The order is handed to ProductActivity through the
                        // ProductActivityDataHelper singleton rather than through the intent.
                        ProductActivityDataHelper.Instance.ProductOrder = order;
                        ProductActivityDataHelper.Instance.HasJustPurchasedProductOrder = true;
                        context.StartActivity(productActivityIntent);
                    };
                    ExecuteWhenContextIsAvailable(goToProductTask);
                    
                }
                else { ExecuteWhenContextIsAvailable(ProcessErrorDialog.CreateDialog); }
            }
            catch (TimeoutException exception)
            {
                // Activity may be null if the fragment detached during the order; these UI updates
                // are then skipped.
                Activity?.RunOnUiThread(() =>
                {
                    HideMainContent();
                    NetworkErrorUtil.SetTimeoutError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                });
                Crashlytics.Instance.RecordException(exception);
            }
            catch (AuthenticationException securityException)
            {
                Activity?.RunOnUiThread(() =>
                {
                    HideMainContent();
                    NetworkErrorUtil.SetBlockedError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                });
                Crashlytics.Instance.RecordException(securityException);
            }
            catch (Exception exception)
            {
                // Only an exception whose message is exactly "error_processing_product" leads to
                // the contact support error and the product_error events.
                if (exception.Message.Equals("error_processing_product"))
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        HideMainContent();
                        NetworkErrorUtil.SetContactSupportError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    });
                    GoogleAnalyticsService.SendEvent("product_error", "talroria_nr", _company.talroriaNumber);

                    Action<Activity> firebaseProductErrorEvent = (context) => FirebaseService.SendEvent("product_error", "talroria_nr", _company.talroriaNumber, context);
                    ExecuteWhenContextIsAvailable(firebaseProductErrorEvent);
                }
                else
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        HideMainContent();
                        NetworkErrorUtil.SetGenericError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    });
                }

                Crashlytics.Instance.RecordException(exception);
            }

            // The wake lock may already have been released by its timeout, hence the IsHeld check;
            // a runtime exception from Release is logged and ignored.
            try
            {
                if (_purchaseWakeLock.IsHeld)
                    _purchaseWakeLock.Release();
            }
            catch (Java.Lang.RuntimeException exception)
            {
                Crashlytics.Instance.RecordException(exception);
                //swallow
            }
            // Reached on every outcome, since the catches above do not rethrow.
            if (_gettingProductDialog != null)
            {
                Activity?.RunOnUiThread(() =>
                {
                    _gettingProductDialog.Dismiss();
                });
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // Any request code is handled alike, and an empty grantResults array also passes
            // TrueForAll and opens the dialog.
            if (!Array.TrueForAll(grantResults, (Permission grant) => { return grant == Android.Content.PM.Permission.Granted; }))
            {
                SnackbarUtil.ShowMessageLong(_view, "Om producten op te kunnen slaan is toegang tot bestanden vereist.");
            }
            else
            {
                ShowBuyProductDialog();
            }
        }
    }

}
