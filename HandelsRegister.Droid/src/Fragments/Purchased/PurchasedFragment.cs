/*
 * Lists the purchased product orders read through StorageUtil and opens the tapped one in
 * ProductActivity. Creating the view starts a background sync with the backend, which ends by
 * reloading the list. OnResume and becoming visible again also reload it. Each load reads storage
 * off the UI thread, then hands the list to the adapter on the UI thread.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Com.Lilarcor.Cheeseknife;
using HandelsRegister.Droid.Activities;
using HandelsRegister.Droid.Service;
using HandelsRegister.Droid.Util;

namespace HandelsRegister.Droid.Fragments.Purchased
{
    /// <summary>
    /// The purchases tab: the orders saved on the device, kept in step with the backend once when
    /// the tab is created, and reloaded whenever it is shown again.
    /// </summary>
    public class PurchasedFragment : Fragment
    {
        private const string SCREEN_NAME = "/aankopen";

        [InjectView(Resource.Id.purchased_recyclerview)]
        private RecyclerView _purchasedList;

        private readonly StorageUtil _storageUtil = new StorageUtil();
        private PurchasedAdapter _purchasedAdapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.Purchased, container, false);
            Cheeseknife.Inject(this, view);

            _purchasedList.SetLayoutManager(new LinearLayoutManager(Context));
            // The list starts empty; LoadPurchases replaces it once storage has been read.
            _purchasedAdapter = new PurchasedAdapter(new List<ProductOrder>());
            _purchasedAdapter.ItemClick += OnOrderClick;
            _purchasedList.SetAdapter(_purchasedAdapter);

            // Runs off the UI thread and is not awaited, so the view appears before syncing
            // finishes.
            Task.Run(SyncProductOrders);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            Task.Run(LoadPurchases);
        }

        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);

            if (hidden)
                return;

            // MainActivity keeps hidden tabs alive, so a return to this tab shows up here rather
            // than in OnResume.
            GoogleAnalyticsService.SendScreenView(SCREEN_NAME);
            Task.Run(LoadPurchases);
        }

        private async Task LoadPurchases()
        {
            var orders = await _storageUtil.GetPurchases();
            // Activity is null once the fragment is detached, and then the loaded list is dropped.
            Activity?.RunOnUiThread(() =>
            {
                _purchasedAdapter.OrderList = orders;
                _purchasedAdapter.NotifyDataSetChanged();
            });
        }

        private async Task SyncProductOrders()
        {
            var productSyncService = new ProductSyncService(new SecuredHttpClient());
            var orders = await _storageUtil.GetPurchases();

            if (orders.Count == 0)
            {
                // Nothing saved means a fresh install (or wiped data): the device's orders on the
                // backend are restored and saved here.
                foreach (var order in await productSyncService.SyncBackendProductOrdersWithLocalProductOrders(orders))
                    await _storageUtil.SavePurchase(order);
            }
            else
            {
                // Orders saved by old app versions have no order id; the backend looks them up.
                var ordersWithoutId = orders.Where(o => string.IsNullOrEmpty(o.OrderId)).ToList();
                if (ordersWithoutId.Count > 0)
                {
                    // A null answer from the service is treated as no updated orders.
                    foreach (var order in await productSyncService.AddOrderIdsToProductOrders(ordersWithoutId) ?? new List<ProductOrder>())
                        await _storageUtil.SavePurchase(order);
                }

                // Pushes the orders read from storage at the start; this runs whether or not any
                // order lacked an id.
                await productSyncService.SyncProductOrdersFromLocalStorageToBackend(orders);
            }

            // Both branches end here, so the list shows whatever was saved during the sync.
            await LoadPurchases();
        }

        private void OnOrderClick(object sender, ProductOrder order)
        {
            // The order reaches ProductActivity through the shared helper, not the Intent. The
            // false flag marks it as opened from the list rather than just bought.
            ProductActivityDataHelper.Instance.ProductOrder = order;
            ProductActivityDataHelper.Instance.HasJustPurchasedProductOrder = false;
            StartActivity(new Intent(Activity, typeof(ProductActivity)));
        }
    }
}
