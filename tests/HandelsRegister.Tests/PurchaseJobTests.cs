/*
 * Drives the purchase flows through screen commands on a fresh device. It checks the rendered
 * screen, the device log, the orders saved through StorageUtil and, when deleting, the backend's
 * order list. OpenSpaak searches and opens the first hit, and BuyFreeAndGoBack downloads the first
 * product and backs out to the main screen. BackTo presses back until the wanted activity is on
 * top. Cases no user path reaches are set up from the test: the next store purchase through
 * StandInBilling, or a private fragment field changed by reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using HandelsRegister.Droid.Fragments.Company_Details;
using HandelsRegister.Droid.Service;
using HandelsRegister.Droid.Util;
using Plugin.InAppBilling;

namespace HandelsRegister.Tests
{
    // Company details, buying, the product screen, the purchases tab and deleting,
    // from the app's start against the server stand-in (each device starts with two free products).
    public class PurchaseJobTests : IDisposable
    {
        readonly App _app = new App();

        /// <summary>
        /// The company line that the product screen shows after each purchase.
        /// </summary>
        const string Spaak = "companyName \"Fietsenmakerij De Spaak\"";

        string OpenSpaak() => _app.Run("type CompanyList_input_Search Spaak", "search CompanyList_input_Search", "tap item_search_name#1");

        // Back (past the survey, if shown) until the screen is this activity's.
        string BackTo(string activity)
        {
            string screen = null;
            // At most four presses, since the survey may take one. The loop stops once the header
            // starts with the activity name. If it never does, the last screen is returned and the
            // caller's next check fails.
            for (var i = 0; i < 4 && (screen == null || !screen.StartsWith("== " + activity)); i++) screen = _app.Run("back");
            return screen;
        }

        void BuyFreeAndGoBack()
        {
            _app.Run("tap product_purchase#1", "tap Downloaden");
            BackTo("MainActivity");
        }

        /// <summary>
        /// Reads the purchases the app saved, so a test can count them and compare order ids.
        /// </summary>
        static Task<List<ProductOrder>> Saved() => new StorageUtil().GetPurchases();

        [Fact]
        public void CompanyDetailsShowBannerPricedProductsAndToggleTheDescription()
        {
            var screen = OpenSpaak();
            Assert.Contains("company_name \"Fietsenmakerij De Spaak\"", screen);
            Assert.Contains("company_address \"3512 AK Utrecht\"", screen);
            Assert.Contains("company_talroria \"90200027\"", screen);
            Assert.Contains("company_location \"Eenmanszaak\"", screen);
            Assert.Contains("company_details_nmi \"Dit bedrijf wil geen ongevraagde post of reclame ontvangen.\"", screen);
            // Four products, two of them free. Prices have a euro sign and a decimal comma, and
            // the short description is not shown.
            Assert.Contains("[list] product_list (4 rows)", screen);
            Assert.DoesNotContain("kort", screen);
            // The number of split parts minus one is the number of occurrences, here two free
            // products.
            Assert.Equal(2, screen.Split("product_purchase \"Gratis\"").Length - 1);
            Assert.Contains("product_purchase \"€ 2,45\"", screen);
            Assert.Contains("product_purchase \"€ 4,95\"", screen);

            // Toggling row 2 expands its long description and renames the toggle. Toggling again
            // collapses it, so all four are collapsed.
            screen = _app.Run("tap product_toggle_container#2");
            Assert.Contains("product_toggle_title \"Informatie verbergen\"", screen);
            Assert.Contains("product_description_long \"Bij aanschaf van dit product", screen);
            screen = _app.Run("tap product_toggle_container#2");
            Assert.DoesNotContain("Informatie verbergen", screen);
            Assert.Equal(4, screen.Split("product_description_long (collapsed)").Length - 1);
        }

        [Fact]
        public async Task FreeProductIsSavedAndShownAPaidOneEndsInTheStoreError()
        {
            OpenSpaak();
            var screen = _app.Run("tap product_purchase#1");
            Assert.Contains("\"Wilt u \"Uittreksel Handelsregister\" gratis downloaden?\"", screen);
            Assert.Contains("[Downloaden] [Annuleren]", screen);

            // The progress dialog shows while the order is under way.
            string progress = null;
            // The tap runs on another task so this thread can poll the screen every 2 ms and keep
            // the first frame that shows the progress dialog. If the tap returns before any such
            // frame, progress stays null and the check below fails.
            var tap = Task.Run(() => _app.Run("tap Downloaden"));
            while (!tap.IsCompleted && progress == null)
            {
                var now = _app.Device.Screen();
                if (now.Contains("-- progress --")) progress = now;
                Thread.Sleep(2);
            }
            screen = await tap;
            Assert.Contains("\"Uw product wordt opgehaald\\nEen moment geduld a.u.b.\"", progress);
            Assert.Contains("== ProductActivity", screen);
            Assert.Contains(Spaak, screen);
            Assert.Contains("productName \"Uittreksel Handelsregister\"", screen);
            // Exactly one order is saved, with the company's registration number and an order id
            // from the server.
            var order = Assert.Single(await Saved());
            Assert.Equal("90200027", order.RegistrationNumber);
            Assert.False(string.IsNullOrEmpty(order.OrderId));

            BackTo("CompanyActivity");
            screen = _app.Run("tap product_purchase#3");
            // The confirm dialog writes the price with a dot, while the list writes it with a
            // comma.
            Assert.Contains("\"Wilt u \"Vestigingsprofiel\" kopen voor €2.45?\"", screen);
            Assert.Contains("[Kopen] [Annuleren]", screen);
            // With no purchase queued, the store cancels. The company screen shows the error with
            // no progress dialog left, crashlytics logs the cancellation, and nothing more is
            // saved.
            screen = _app.Run("tap Kopen");
            Assert.Contains("== CompanyActivity", screen);
            Assert.Contains("error_header \"Er ging iets mis\"", screen);
            Assert.DoesNotContain("-- progress --", screen);
            Assert.Contains("[crashlytics] OperationCanceledException: Purchase cancelled", _app.Device.Log);
            Assert.Single(await Saved());
        }

        [Fact]
        public void OrderErrorsShowTheOrderByPhoneDialogOrTheContactSupportError()
        {
            OpenSpaak();
            // The store hands back a purchase without a token: no order, so order by phone.
            StandInBilling.NextPurchase = new InAppBillingPurchase();
            // A purchase without a token ends in the order-by-phone dialog, over the unchanged
            // product list.
            var screen = _app.Run("tap product_purchase#3", "tap Kopen");
            Assert.Contains("\"Bestel telefonisch\"", screen);
            Assert.Contains("[list] product_list (4 rows)", screen);

            // The server answers error_processing_product only for a company or product it does not
            // know, and it lists products only for known companies, so no user gets there: one level
            // down, the company leaves the register after its products were listed.
            _app.Run("tap Ok");
            // Finds the fragment by its tag on the current activity and reads _company by name
            // through reflection, so renaming that field breaks this test only at run time.
            var fragment = ((AppCompatActivity)_app.Device.CurrentActivity).SupportFragmentManager.FindFragmentByTag("product_container");
            var company = (Company)typeof(CompanyDetailsFragment).GetField("_company", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fragment);
            company.talroriaNumber = "00000000";
            screen = _app.Run("tap product_purchase#3", "tap Kopen");
            // The processing error replaces the product list with the contact-support message and
            // logs the unknown number to firebase.
            Assert.Contains("error_header \"Product niet beschikbaar\"", screen);
            Assert.Contains("error_description \"Het product kon niet worden verwerkt. Neem contact op met de klantenservice via Informatie en support.\"", screen);
            Assert.DoesNotContain("product_list", screen);
            Assert.Contains("[firebase] product_error {action=talroria_nr, label=00000000}", _app.Device.Log);
        }

        [Fact]
        public void ProductScreenShowsTheOrderThenTheSurveyOrTheReviewPromptUntilFreeProductsRunOut()
        {
            OpenSpaak();
            var screen = _app.Run("tap product_purchase#1", "tap Downloaden");
            Assert.Contains(Spaak, screen);
            Assert.Contains("productNmi \"Dit bedrijf wil geen ongevraagde post of reclame ontvangen.\"", screen);
            // Nine rows of section titles and blocks. An address block joins its lines with a
            // newline.
            Assert.Contains("[list] productOrderList (9 rows)", screen);
            Assert.Contains("item_section_title \"Algemeen\"", screen);
            Assert.Contains("item_block_title \"KvK nummer\"\n    item_block_value \"90200027\"", screen);
            Assert.Contains("item_section_title \"Hoofdvestiging\"", screen);
            Assert.Contains("item_block_value \"Voorstraat 20\\n3512 AK Utrecht\"", screen);
            // First purchase: the survey, and no review prompt.
            Assert.Contains("mopinionTitle \"Uw mening telt\"", screen);
            // Six seconds pass with no dialog, because the first purchase gets the survey and not
            // the review prompt.
            Assert.DoesNotContain("-- dialog --", _app.Run("wait 6"));

            // Second purchase: no survey, the review prompt after five seconds.
            BackTo("CompanyActivity");
            screen = _app.Run("tap product_purchase#2", "tap Downloaden");
            Assert.Contains("productName \"Bedrijfsprofiel\"", screen);
            Assert.DoesNotContain("mopinion", screen);
            // The review prompt comes after five seconds, so waiting six shows it.
            screen = _app.Run("wait 6");
            Assert.Contains("\"Wat vindt u van onze app?\"", screen);
            Assert.Contains("[Nu beoordelen] [Nee, bedankt]", screen);

            // Both free products used: every product is paid now.
            _app.Run("tap Nee, bedankt");
            BackTo("MainActivity");
            // After both free purchases, the company's products all show a price, and tapping one
            // asks to buy.
            screen = _app.Run("tap item_search_name#1");
            Assert.DoesNotContain("Gratis", screen);
            Assert.Contains("product_purchase \"€ 2,95\"", screen);
            Assert.Contains("[Kopen] [Annuleren]", _app.Run("tap product_purchase#1"));
        }

        [Fact]
        public async Task PurchasesTabListsOrdersOpensOneAndRestoresThemAfterTheDataIsWiped()
        {
            var screen = _app.Run("tap bottomBarPurchasedProducts");
            // With no orders, the list still has one row holding the empty message.
            Assert.Contains("[list] purchased_recyclerview (1 rows)", screen);
            Assert.Contains("\"U heeft nog geen producten gekocht. Gekochte producten vindt u hier terug.\"", screen);

            _app.Run("tap bottomBarSearch");
            OpenSpaak();
            BuyFreeAndGoBack();
            var order = Assert.Single(await Saved());
            screen = _app.Run("tap bottomBarPurchasedProducts");
            Assert.Contains("purchase_item_name \"Fietsenmakerij De Spaak\"", screen);
            Assert.Contains("purchase_item_product \"Uittreksel Handelsregister\"", screen);
            // The date is the saved order's paid date, formatted dd-MM-yyyy.
            Assert.Contains("purchase_item_date \"besteld op " + order.DatePaid.ToString("dd-MM-yyyy") + "\"", screen);

            // Opening a saved order shows it without the survey.
            screen = _app.Run("tap purchase_item_name#1");
            Assert.Contains("== ProductActivity", screen);
            Assert.Contains(Spaak, screen);
            Assert.DoesNotContain("mopinion", screen);

            // The app's data wiped and the app started again on the same device: the order comes
            // back from the backend.
            _app.Device.WipeAppData();
            // A second App on the same folder starts the app again. Its using disposal deletes the
            // folder, and the later _app.Dispose swallows the IOException from deleting a folder
            // that is already gone.
            using var again = new App(_app.DeviceDir);
            screen = again.Run("tap bottomBarPurchasedProducts");
            Assert.Contains("purchase_item_name \"Fietsenmakerij De Spaak\"", screen);
            // The restored order keeps the id of the order bought before the wipe.
            Assert.Equal(order.OrderId, Assert.Single(await Saved()).OrderId);
        }

        [Fact]
        public async Task DeletingAnOrderRemovesItHereAndOnTheBackend()
        {
            OpenSpaak();
            BuyFreeAndGoBack();
            var order = Assert.Single(await Saved());
            _app.Run("tap bottomBarPurchasedProducts");

            var screen = _app.Run("tap purchase_item_name#1", "tap productDelete");
            Assert.Contains("\"Product verwijderen\"", screen);
            Assert.Contains("\"Weet u zeker dat u het product Uittreksel Handelsregister van bedrijf Fietsenmakerij De Spaak wilt verwijderen?\"", screen);
            // Confirming returns to the emptied purchases tab and clears local storage. The
            // backend then lists the id, parsed to long, among the device's deleted orders.
            screen = _app.Run("tap Verwijderen");
            Assert.Contains("== MainActivity", screen);
            Assert.Contains("\"U heeft nog geen producten gekocht.", screen);
            Assert.DoesNotContain("purchase_item_name", screen);
            Assert.Empty(await Saved());
            var backend = await new ProductSyncService(new SecuredHttpClient()).GetOrderIdsForDevice();
            Assert.Contains(long.Parse(order.OrderId), backend.DeletedOrderIdsList);
        }

        /// <summary>
        /// Quits the device and deletes its folder after each test.
        /// </summary>
        public void Dispose() => _app.Dispose();
    }
}
