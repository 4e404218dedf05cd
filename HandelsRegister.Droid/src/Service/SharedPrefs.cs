using Android.App;
using Android.Content;
using Android.Provider;
using HandelsRegister.Droid.Util;

namespace HandelsRegister.Droid.Service
{
    /// <summary>
    /// The app's settings and counters, kept in the Android shared preferences.
    /// </summary>
    public class SharedPrefs
    {
        private const string KEY_DEVICE_ID = "device_id";
        private const string KEY_FILTER_MAIN_BRANCH = "filter_main_branch";
        private const string KEY_FILTER_SUB_BRANCH = "filter_sub_branch";
        private const string KEY_FILTER_LEGAL_PERSON = "filter_legal_person";
        private const string KEY_PURCHASED_PRODUCT_COUNT = "purchased_product_count";
        private const string KEY_REVIEW_POPUP_COUNT = "review_popup_count";
        private const string KEY_HAS_SHOWN_MOPINION_CES = "has_shown_mopinion_ces";

        /// <summary>
        /// The review prompt comes after every second purchase, and at most three times.
        /// </summary>
        private const int PURCHASES_PER_REVIEW_REQUEST = 2;
        private const int MAX_REVIEW_POPUPS = 3;

        private static SharedPrefs _instance;
        public static SharedPrefs Instance => _instance ?? (_instance = new SharedPrefs());

        private ISharedPreferences Prefs => Application.Context.GetSharedPreferences("HandelsRegister", FileCreationMode.Private);

        /// <summary>
        /// Made from the Android id on first use and kept, so the backend keeps knowing this device.
        /// </summary>
        public string DeviceId
        {
            get
            {
                var deviceId = Prefs.GetString(KEY_DEVICE_ID, null);
                if (deviceId == null)
                {
                    deviceId = Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);
                    Prefs.Edit().PutString(KEY_DEVICE_ID, deviceId).Commit();
                }
                return deviceId;
            }
        }

        public string Platform => "Android";

        /// <summary>
        /// Every filter is on until the user saves other choices.
        /// </summary>
        public CompanySearchFilters CompanySearchFilters => new CompanySearchFilters(
            Prefs.GetBoolean(KEY_FILTER_MAIN_BRANCH, true),
            Prefs.GetBoolean(KEY_FILTER_SUB_BRANCH, true),
            Prefs.GetBoolean(KEY_FILTER_LEGAL_PERSON, true));

        public void SetCompanySearchFilters(CompanySearchFilters filters)
        {
            Prefs.Edit()
                .PutBoolean(KEY_FILTER_MAIN_BRANCH, filters.MainBranchOn)
                .PutBoolean(KEY_FILTER_SUB_BRANCH, filters.SubBranchOn)
                .PutBoolean(KEY_FILTER_LEGAL_PERSON, filters.LegalPersonOn)
                .Commit();
        }

        private int PurchasedProductCount => Prefs.GetInt(KEY_PURCHASED_PRODUCT_COUNT, 0);
        private int ReviewPopupCount => Prefs.GetInt(KEY_REVIEW_POPUP_COUNT, 0);

        public void IncrementPurchasedProductCount() => Prefs.Edit().PutInt(KEY_PURCHASED_PRODUCT_COUNT, PurchasedProductCount + 1).Commit();

        /// <summary>
        /// Called once the user went to rate the app, so counting towards the next prompt starts over.
        /// </summary>
        public void ResetPurchasedProductCount() => Prefs.Edit().PutInt(KEY_PURCHASED_PRODUCT_COUNT, 0).Commit();

        public void IncrementReviewPopupCount() => Prefs.Edit().PutInt(KEY_REVIEW_POPUP_COUNT, ReviewPopupCount + 1).Commit();

        /// <summary>
        /// The survey after a purchase is shown once, on the first purchase after installing.
        /// </summary>
        public bool ShouldDisplayPurchaseMopinion() => !Prefs.GetBoolean(KEY_HAS_SHOWN_MOPINION_CES, false);

        public void SetKeyHasShownMopinionCES() => Prefs.Edit().PutBoolean(KEY_HAS_SHOWN_MOPINION_CES, true).Commit();

        public bool ShouldRequestReview() =>
            PurchasedProductCount > 0 && PurchasedProductCount % PURCHASES_PER_REVIEW_REQUEST == 0 && ReviewPopupCount < MAX_REVIEW_POPUPS;
    }
}
