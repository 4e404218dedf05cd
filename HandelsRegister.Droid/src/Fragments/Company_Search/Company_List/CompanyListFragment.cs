/*
 * Runs a company search screen: a text field plus three branch-type switches send a query through
 * CompanyFindService, and the results appear either as a RecyclerView list or as clustered markers
 * on a Google map, where tapping a marker opens a swipeable card carousel. Much of the state lives
 * in view visibility: whether the filters panel, the map or the network-error panel is open is
 * read back from which views are Visible or Gone, and most show/hide helpers then recompute the
 * tip and result-count visibility from that. Filters are saved to SharedPrefs, and the search
 * reads them back from there rather than from the switches. Views are bound in OnCreateView before
 * any Init method runs. The map arrives later through OnMapReady, so _map and _clusterManager stay
 * null until then. Connectivity checks and failed requests swap the main content for an error
 * panel, and a failed search is retried when the user toggles between map and list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering;
using Android.Gms.Maps.Utils.Clustering.Algorithm;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android_HandelsRegister.Helpers;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.ViewPager.Widget;
using Com.Lilarcor.Cheeseknife;
using CrashlyticsKit;
using Google.Android.Material.BottomNavigation;
using HandelsRegister.Droid.Activities;
using HandelsRegister.Droid.Extensions;
using HandelsRegister.Droid.Fragments.CompanyList;
using HandelsRegister.Droid.Fragments.CompanyList.MapView;
using HandelsRegister.Droid.Service;
using HandelsRegister.Droid.Util;
using HandelsRegister.ViewModels;
using Newtonsoft.Json;
using Plugin.Connectivity.Abstractions;
using static Android.Widget.TextView;
using static AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout;
using Fragment = AndroidX.Fragment.App.Fragment;
using InputMethods = Android.Views.InputMethods;

namespace HandelsRegister.Droid.Fragments.Company_Search.Company_List
{
    /// <summary>
    /// The fragment is its own map-ready, map-click, cluster-click and cluster-item-click listener,
    /// so every map event reports back into this instance. Both click handlers return true, which
    /// marks the tap as handled.
    /// </summary>
    public class CompanyListFragment : Fragment, IOnMapReadyCallback, GoogleMap.IOnMapClickListener, ClusterManager.IOnClusterClickListener, ClusterManager.IOnClusterItemClickListener
    {
        /// <summary>
        /// Used as the analytics screen name and as the event category for search events.
        /// </summary>
        private const string SCREEN_NAME = "/zoeken";
        /// <summary>
        /// One service per fragment instance; with RetainInstance set in OnCreate it outlives view
        /// recreation.
        /// </summary>
        private readonly CompanyFindService _companyFindService = new CompanyFindService(new SecuredHttpClient());

        /// <summary>
        /// Every InjectView field is filled by Cheeseknife.Inject in OnCreateView and is null
        /// before that call.
        /// </summary>
        [InjectView(Resource.Id.CompanyList_QueryLayout)]
        private LinearLayout _queryLayout;
        [InjectView(Resource.Id.CompanyList_input_Search)]
        private EditText _searchInput;
        [InjectView(Resource.Id.CompanyList_btn_Clear)]
        private ImageView _clearTextButton;
        [InjectView(Resource.Id.CompanyList_btn_ToggleMap)]
        private ImageView _toggleMapButton;

        [InjectView(Resource.Id.CompanyList_ResultListLayout_TipLayout)]
        private LinearLayout _tipLayout;
        [InjectView(Resource.Id.CompanyList_ResultCount)]
        private TextView _searchResultCountTextView;

        [InjectView(Resource.Id.CompanyList_ResultListLayout_SwipeRefreshLayout)]
        private SwipeRefreshLayout _resultListLayout;
        [InjectView(Resource.Id.CompanyList_ResultMapLayout_SwipeRefreshLayout)]
        private SwipeRefreshLayout _resultMapProgress;
        [InjectView(Resource.Id.CompanyList_ResultMapLayout)]
        private FrameLayout _resultMapLayout;
        [InjectView(Resource.Id.CompanyList_ResultMapLayout_CarouselViewPager)]
        private ViewPager _mapCarouselViewPager;
        [InjectView(Resource.Id.CompanyList_ResultListLayout_RecyclerView)]
        private RecyclerView _searchRecyclerView;
        [InjectView(Resource.Id.CompanyList_search_Result_Seperator)]
        private FrameLayout _searchSeperator;

        [InjectView(Resource.Id.CompanyList_NetworkErrorLayout)]
        private LinearLayout _networkErrorLayout;
        [InjectView(Resource.Id.CompanyList_NetworkErrorTitle)]
        private TextView _networkErrorTitle;
        [InjectView(Resource.Id.CompanyList_NetworkErrorMessage)]
        private TextView _networkErrorMessage;

        [InjectView(Resource.Id.CompanyList_filtersSectionLayout)]
        private LinearLayout _filtersLayout;
        [InjectView(Resource.Id.CompanyList_filtersButtonOpen)]
        private Button _openFiltersButton;
        [InjectView(Resource.Id.CompanyList_filtersButtonClosed)]
        private Button _closeFiltersButton;
        [InjectView(Resource.Id.CompanyList_filtersBodyLayout)]
        private LinearLayout _filtersBodyLayout;
        [InjectView(Resource.Id.CompanyList_filtersWarningLayout)]
        private LinearLayout _filterWarningLayout;
        [InjectView(Resource.Id.CompanyList_switchHoofdvestigingen)]
        private SwitchCompat _switchHoofdvestigingen;
        [InjectView(Resource.Id.CompanyList_switchNevenvestigingen)]
        private SwitchCompat _switchNevenvestigingen;
        [InjectView(Resource.Id.CompanyList_switchRechtspersonen)]
        private SwitchCompat _switchRechtspersonen;
        [InjectView(Resource.Id.CompanyList_filtersBodyLayout_SearchWithFiltersButton)]
        private Button _searchWithFiltersButton;
        [InjectView(Resource.Id.CompanyList_filtersSectionLayout_FilterSummaryLabel)]
        private TextView _filterSummaryLabel;

        /// <summary>
        /// Holds the view model whose Companies and ResultCount drive the list, the map markers,
        /// the tip and the count label. It is created only once, so results survive when the view
        /// is rebuilt.
        /// </summary>
        private CompanyListAdapter _companyListAdapter;
        private GoogleMap _map;
        private ClusterManager _clusterManager;
        /// <summary>
        /// At most one of these two selections is set at a time, because selecting either one first
        /// deselects both.
        /// </summary>
        private CompanyClusterItem _selectedClusterItem;
        private StaticCluster _selectedCluster;
        /// <summary>
        /// Set true by every failed search and false by a successful one. ToggleMapOrListView uses
        /// it to retry the query once a connection is present.
        /// </summary>
        private bool _apiCallError;

        /// <summary>
        /// Null before the views are bound. The value is trimmed, so "  acme " is searched as
        /// "acme".
        /// </summary>
        private string _queryText => _searchInput?.Text?.Trim();

        /// <summary>
        /// The filters panel counts as open exactly when the open button is Gone. ShowFilters and
        /// HideFilters flip both buttons together to keep this true.
        /// </summary>
        private bool _filtersAreVisible => _openFiltersButton.Visibility == ViewStates.Gone;
        private bool _mapIsVisible => _resultMapLayout.Visibility == ViewStates.Visible;
        private bool _networkErrorIsVisible => _networkErrorLayout.Visibility == ViewStates.Visible;
        /// <summary>
        /// Empty until UpdateUIForSearchResults writes a count or a no-results text. Only that
        /// method writes the label, so once set it stays non-empty.
        /// </summary>
        private bool _neverHadSearchResults => string.IsNullOrEmpty(_searchResultCountTextView.Text);

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Required to keep state: otherwise it will re-create every time
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view
            // itself.
            var rootView = inflater.Inflate(Resource.Layout.list, container, false);
            // Must run before the Init calls, since they all use the injected fields.
            Cheeseknife.Inject(this, rootView);

            InitCarousel();
            InitSearch();
            InitProgressBar();
            InitList();
            // Returns before the map exists; the map is wired up later in OnMapReady.
            InitMap();
            InitFilters();

            return rootView;
        }

        public override void OnResume()
        {
            base.OnResume();
            // The network may have changed while paused, so the error panel is re-evaluated on
            // every resume.
            CheckInternetConnectionAndShowOrHideError();

            // The connectivity handler is reset and registered again here and when the fragment is
            // unhidden.
            ThreadSafeCrossConnectivity.Dispose();
            ThreadSafeCrossConnectivity.AddEventHandler(Current_ConnectivityChanged);
        }

        public override void OnHiddenChanged(bool hidden)
        {
            base.OnHiddenChanged(hidden);

            // The host switches fragments by hiding and showing them, so this acts as the leave
            // and enter event for the screen.
            if (hidden)
            {
                this.HideKeyboard();
            }
            else
            {
                ThreadSafeCrossConnectivity.Dispose();
                ThreadSafeCrossConnectivity.AddEventHandler(Current_ConnectivityChanged);

                SetToolbarTitle();
                GoogleAnalyticsService.SendScreenView(SCREEN_NAME);

                // The search UI is restored only when online; otherwise the error panel shown by
                // the check stays in front.
                if (CheckInternetConnectionAndShowOrHideError())
                {
                    InitSearchUI();
                }
            }
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            this.HideKeyboard();
        }

        private void SetToolbarTitle()
        {
            var title = (TextView)Activity.FindViewById(Resource.Id.toolbarTitle);
            title.Text = "Zoek op bedrijf";
        }

        private void InitProgressBar()
        {
            // Swipe gestures are disabled; both SwipeRefreshLayouts are used only as spinners,
            // driven through Refreshing.
            _resultListLayout.Enabled = false;
            _resultListLayout.SetColorSchemeResources(Resource.Color.colorPrimaryLight);

            _resultMapProgress.Enabled = false;
            _resultMapProgress.SetColorSchemeResources(Resource.Color.colorPrimaryLight);

            // Converts 130 dp to pixels (e.g. 260 px at density 2.0). The map spinner slides from
            // the top and rests that far down.
            var progressViewStart = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 130, Resources.DisplayMetrics);
            _resultMapProgress.SetProgressViewOffset(false, 0, progressViewStart);
        }

        private void InitFilters()
        {
            _openFiltersButton.Click += (sender, e) => ShowFilters();
            _closeFiltersButton.Click += (sender, e) => HideFilters();

            // All three switches share one handler, so any toggle revalidates the same way.
            _switchHoofdvestigingen.CheckedChange += _switchCheckedChanged;
            _switchNevenvestigingen.CheckedChange += _switchCheckedChanged;
            _switchRechtspersonen.CheckedChange += _switchCheckedChanged;

            BindSearchFilters();
            InitSearchWithFiltersButton();
        }

        /// <summary>
        /// Revalidating on each toggle updates the search button and the no-filter warning at once.
        /// </summary>
        private void _switchCheckedChanged(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            ValidateFilters();
            _searchInput.ClearFocus();
            this.HideKeyboard();
        }

        private void BindSearchFilters()
        {
            // The switches are reset from the saved prefs, so any toggles not saved through
            // SaveFilters are discarded whenever this runs.
            var filters = SharedPrefs.Instance.CompanySearchFilters;

            _switchHoofdvestigingen.Checked = filters.MainBranchOn;
            _switchNevenvestigingen.Checked = filters.SubBranchOn;
            _switchRechtspersonen.Checked = filters.LegalPersonOn;
            _filterSummaryLabel.Text = filters.SummaryString;

            ValidateFilters();
        }

        private bool ValidateFilters()
        {
            var hasFilters = HasSearchFilters;

            // Needs at least one switch on and non-blank text; with text "   " the button stays
            // disabled.
            _searchWithFiltersButton.Enabled = hasFilters && !string.IsNullOrWhiteSpace(_queryText);
            // The warning is shown only when all three switches are off.
            _filterWarningLayout.Visibility = hasFilters ? ViewStates.Gone : ViewStates.Visible;

            return hasFilters;
        }

        /// <summary>
        /// True when any one of the three switches is on.
        /// </summary>
        private bool HasSearchFilters => _switchHoofdvestigingen.Checked || _switchNevenvestigingen.Checked || _switchRechtspersonen.Checked;

        private void InitSearchWithFiltersButton()
        {
            // Open a tab with or create a search result
            _searchWithFiltersButton.Click += (sender, e) =>
            {
                // A blank query makes the button do nothing, leaving the filters panel open.
                if (string.IsNullOrWhiteSpace(_queryText))
                {
                    return;
                }

                // Saving must come before the search, because LoadResultsForQuery reads the
                // filters from SharedPrefs, not from the switches.
                SaveFilters();
                HideFilters();
                LoadResultsForQuery(_queryText);
            };
        }

        private void SaveFilters()
        {
            // Arguments go in main, sub, legal order, matching the MainBranchOn, SubBranchOn and
            // LegalPersonOn reads in BindSearchFilters.
            CompanySearchFilters filters = new CompanySearchFilters(_switchHoofdvestigingen.Checked, _switchNevenvestigingen.Checked, _switchRechtspersonen.Checked);

            SharedPrefs.Instance.SetCompanySearchFilters(filters);

            // Rebinding refreshes the summary label from what was just saved.
            BindSearchFilters();
        }

        private void ShowFilters()
        {
            _searchInput.ClearFocus();
            this.HideKeyboard();

            // Hiding the open button is what makes _filtersAreVisible true, so it must happen
            // before the visibility helpers below read it.
            _openFiltersButton.Visibility = ViewStates.Gone;
            _closeFiltersButton.Visibility = ViewStates.Visible;
            _filterSummaryLabel.Visibility = ViewStates.Gone;
            _filtersBodyLayout.Visibility = ViewStates.Visible;
            _resultListLayout.Visibility = ViewStates.Gone;
            _searchSeperator.Visibility = ViewStates.Gone;
            // While the filters are open, CheckInternetConnectionAndShowOrHideError leaves the
            // views alone, so the error panel cannot come back until HideFilters.
            _networkErrorLayout.Visibility = ViewStates.Gone;

            SetSearchTipVisibility();
            SetResultCountVisibility();
        }

        /// <summary>
        /// Callers pass false when switching to the map, so the keyboard is not raised over it.
        /// </summary>
        private void HideFilters(bool showKeyboard = true)
        {
            _openFiltersButton.Visibility = ViewStates.Visible;
            _closeFiltersButton.Visibility = ViewStates.Gone;
            _filterSummaryLabel.Visibility = ViewStates.Visible;
            _filtersBodyLayout.Visibility = ViewStates.Gone;
            _resultListLayout.Visibility = ViewStates.Visible;
            _searchSeperator.Visibility = ViewStates.Visible;

            SetSearchTipVisibility();
            SetResultCountVisibility();

            // Now that the filters are closed, the connection check can show the error panel or
            // the list again.
            CheckInternetConnectionAndShowOrHideError();

            // Closing the panel reverts the switches to the saved filters, dropping unsaved
            // changes.
            BindSearchFilters();

            if (showKeyboard)
            {
                ShowKeyboardAndFocusOnSearchField();
            }
        }

        private void Current_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            CheckInternetConnectionAndShowOrHideError();
        }

        /// <summary>
        /// Returns whether the device is online. When the filters panel is open it only reports
        /// this and touches no views.
        /// </summary>
        private bool CheckInternetConnectionAndShowOrHideError()
        {
            if (_filtersAreVisible)
            {
                return ThreadSafeCrossConnectivity.IsConnected();
            }

            if(ThreadSafeCrossConnectivity.IsConnected())
			{
                ShowMainContentAfterHidingNetworkError();
                return true;
			}
            else
			{
                // The error texts are filled in before the main content is hidden.
                NetworkErrorUtil.SetNoNetworkError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                HideMainContentToShowNetworkError();
                return false;
            }
		}

		private void HideMainContentToShowNetworkError()
		{
            _searchRecyclerView.Visibility = ViewStates.Gone;
            _tipLayout.Visibility = ViewStates.Gone;
            _filtersBodyLayout.Visibility = ViewStates.Gone;

            SetResultCountVisibility();
            // Null-safe because this can run before OnMapReady has created the map and cluster
            // manager.
            ClearAndDisableMap();
        }

        private void ShowMainContentAfterHidingNetworkError()
        {
            _networkErrorLayout.Visibility = ViewStates.Gone;
            // Brings back whichever of the filters body or the result list was in front before the
            // error.
            if (_filtersAreVisible)
            {
                _filtersBodyLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                _searchRecyclerView.Visibility = ViewStates.Visible;
            }

            SetSearchTipVisibility();
            // Rebuilds the markers, but only when the map layout is visible.
            RefreshDataAndEnableMap();
        }

        private void InitSearch()
        {
            _searchInput.TextChanged += _searchInput_TextChanged;
            _searchInput.EditorAction += _searchInput_EditorAction;
            _searchInput.FocusChange += _searchInput_FocusChange;

            _clearTextButton.Click += _clearTextButton_click;
            _toggleMapButton.Click += (sender, e) => ToggleMapOrListView();
        }

        private void _searchInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Tests the untrimmed text, so a lone space shows the clear button and can enable the
            // search button.
            var isTextFilled = !string.IsNullOrEmpty(_searchInput.Text);

            _searchWithFiltersButton.Enabled = isTextFilled && HasSearchFilters;
            _clearTextButton.Visibility = isTextFilled ? ViewStates.Visible : ViewStates.Gone;
        }

        private void _searchInput_EditorAction(object sender, EditorActionEventArgs e)
        {
            // Only the keyboard's Search action with non-blank text goes on; other editor actions
            // are ignored.
            if (e.ActionId != InputMethods.ImeAction.Search || string.IsNullOrWhiteSpace(_queryText))
            {
                return;
            }

            // With no switch on, the keyboard is closed so the no-filter warning can be seen, and
            // no search is made.
            if (!ValidateFilters())
            {
                _searchInput.ClearFocus();
                this.HideKeyboard();
                return;
            }

            SaveFilters();

            // In map view the list layouts and keyboard stay hidden, so HideFilters, which shows
            // both, is skipped.
            if (!_mapIsVisible)
            {
                HideFilters();
            }

            LoadResultsForQuery(_queryText);
            GoogleAnalyticsService.SendEvent(SCREEN_NAME, "click", "zoekopdracht");
            FirebaseService.SendEvent(SCREEN_NAME, "click", "zoekopdracht", Context);
        }

        private void _searchInput_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            //Only show close button when search edittext has focus
            if (e.HasFocus)
            {
                // Focusing the field closes the carousel and clears any marker selection.
                HideCarousel();
                _toggleMapButton.Visibility = ViewStates.Gone;
                _clearTextButton.Visibility = string.IsNullOrEmpty(_searchInput.Text) ? ViewStates.Gone : ViewStates.Visible;
            }
            else
            {
                _toggleMapButton.Visibility = ViewStates.Visible;
                _clearTextButton.Visibility = ViewStates.Gone;
            }
        }

        private void _clearTextButton_click(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged, which hides the clear button.
            _searchInput.Text = string.Empty;
            _searchWithFiltersButton.Enabled = false;
        }

        private async Task LoadResultsForQuery(string query)
        {
            // Guards every caller, including the retry in ToggleMapOrListView: a blank query or no
            // active switch returns without a request.
            if (string.IsNullOrWhiteSpace(query) || !HasSearchFilters)
            {
                return;
            }

            // Old markers and the carousel are cleared on the UI thread before the request starts.
            Activity.RunOnUiThread(() =>
                {
                    _searchInput.ClearFocus();
                    this.HideKeyboard();
                    // The cluster manager is null until OnMapReady.
                    _clusterManager?.ClearItems();
                    _clusterManager?.Cluster();
                    HideCarousel();
                });

            // When offline, the error panel is shown and no request is sent.
            if (!CheckInternetConnectionAndShowOrHideError())
            {
                return;
            }

            SetProgressIsAnimating(true);
            SetResultCountVisibility();

            try
            {
                // Companies are emptied before the await, while ResultCount keeps its old value
                // until the response arrives.
                _companyListAdapter.ViewModel.Companies.Clear();

                var filters = SharedPrefs.Instance.CompanySearchFilters;

                // Uses the saved filters, which SaveFilters has written just before each search is
                // started.
                var result = await _companyFindService.SearchCompaniesAsync(query, filters.MainBranchOn, filters.SubBranchOn, filters.LegalPersonOn);
                _companyListAdapter.ViewModel.ResultCount = result.count;
                _companyListAdapter.ViewModel.Companies.AddRange(result.results);

                // The code after the await may not run on the UI thread, so all view updates are
                // posted to it.
                Activity.RunOnUiThread(() =>
                {
                    _apiCallError = false;
                    SetProgressIsAnimating(false);
                    SetResultCountVisibility();

                    UpdateUIForSearchResults();
                    RefreshDataAndEnableMap();
                }
                );
            }
            catch (TimeoutException ex)
            {
                // A timeout shows the timeout error panel. Every failure branch sets
                // _apiCallError, stops the spinner and hides the results.
                Activity.RunOnUiThread(() =>
                {
                    _apiCallError = true;

                    SetProgressIsAnimating(false);
                    HideMainContentToShowNetworkError();
                    NetworkErrorUtil.SetTimeoutError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    SetResultCountVisibility();
                }
                );

                // Each failure is also recorded in Crashlytics after the UI update is posted.
                Crashlytics.Instance.RecordException(ex);
            }
            catch (System.Security.Authentication.AuthenticationException ex)
            {
                Console.WriteLine("Failed security");
                // An authentication failure shows the blocked error instead of the timeout one.
                Activity.RunOnUiThread(() =>
                {
                    _apiCallError = true;

                    SetProgressIsAnimating(false);
                    HideMainContentToShowNetworkError();
                    NetworkErrorUtil.SetBlockedError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    SetResultCountVisibility();
                }
                );

                Crashlytics.Instance.RecordException(ex);
            }
            catch (TaskCanceledException ex)
            {
                // A cancelled request is shown as the timeout it comes from.
                Activity.RunOnUiThread(() =>
                {
                    _apiCallError = true;

                    SetProgressIsAnimating(false);
                    HideMainContentToShowNetworkError();
                    NetworkErrorUtil.SetTimeoutError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    SetResultCountVisibility();
                }
                );

                Crashlytics.Instance.RecordException(ex);
            }
            catch (Exception ex)
            {
                // Any other failure falls through to the generic error panel.
                Activity.RunOnUiThread(() =>
                {
                    _apiCallError = true;
                    SetProgressIsAnimating(false);
                    HideMainContentToShowNetworkError();
                    NetworkErrorUtil.SetGenericError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    SetResultCountVisibility();
                }
                );

                Crashlytics.Instance.RecordException(ex);
            }
        }

        /// <summary>
        /// Posts itself to the UI thread, so it can be called from any thread. Only the spinner of
        /// the visible layout changes: with the map shown, the list spinner is left as it is.
        /// </summary>
        private void SetProgressIsAnimating(bool progressIsVisible)
        {
            Activity.RunOnUiThread(() => {
                if (_mapIsVisible)
                {
                    _resultMapProgress.Refreshing = progressIsVisible;
                    return;
                }
                _resultListLayout.Refreshing = progressIsVisible;
            });  
        }

        private void InitList()
        {
            // Set on every view creation, since a new RecyclerView comes with each inflated
            // layout.
            var companyListLayoutManager = new CompanyLinearLayoutManager(Context);
            _searchRecyclerView.SetLayoutManager(companyListLayoutManager);

            _searchRecyclerView.Touch += (sender, eventArgs) =>
            {
                // Handled stays false so the RecyclerView still scrolls; the touch only closes the
                // keyboard.
                eventArgs.Handled = false;
                this.HideKeyboard();
            };

            // The adapter outlives view recreation, so earlier results are rebound to the new
            // RecyclerView.
            if (_companyListAdapter is null)
            {
                _companyListAdapter = new CompanyListAdapter(Activity);
            }

            _searchRecyclerView.SetAdapter(_companyListAdapter);
        }

        /// <summary>
        /// Static so the list adapter can open a company with its own activity. The company goes
        /// into the intent as JSON under the "company" extra, which CompanyActivity must read with
        /// the same key.
        /// </summary>
        public static void OnCompanyClick(Activity activity, Company company)
        {
            var intent = new Intent(activity, typeof(CompanyActivity));
            intent.PutExtra("company", JsonConvert.SerializeObject(company));

            activity.StartActivity(intent);
            // The company's talroriaNumber is sent as the event action.
            GoogleAnalyticsService.SendEvent("handelsregister_zoekresultaat_geselecteerd", company.talroriaNumber, "zoekopdracht");
            FirebaseService.SendEvent("handelsregister_zoekresultaat_geselecteerd", company.talroriaNumber, "zoekopdracht", activity);
        }

        private void ShowKeyboardAndFocusOnSearchField()
        {
            // Requests focus and then forces the soft keyboard open.
            _searchInput.RequestFocus();
            ((InputMethods.InputMethodManager)Activity.GetSystemService(Context.InputMethodService)).ToggleSoftInput(InputMethods.ShowFlags.Forced, 0);
        }

        private void InitSearchUI()
        {
            // Acts only when this is the host's current fragment, and expects the host to be a
            // MainActivity.
            if (((MainActivity)Activity).CurrentFragment != this)
            {
                return;
            }

            bool isShown = !IsHidden && IsAdded;
            // Counts as having no results when the query is blank or the list is empty.
            bool hasNoResults = string.IsNullOrWhiteSpace(_queryText) || _companyListAdapter.ViewModel.Companies.Count == 0;
            // With nothing to show, the field is focused to prompt typing; otherwise the count and
            // tip are refreshed.
            if (isShown & hasNoResults)
            {
                ShowKeyboardAndFocusOnSearchField();
                return;
            }

            UpdateUIForSearchResults();
        }

        private void SetResultCountVisibility()
        {
            // The count is hidden if any of five things holds: filters open, map shown, error
            // shown, no search done yet, or the map spinner running. It is visible only when all
            // five are false.
            Activity?.RunOnUiThread(() =>
                _searchResultCountTextView.Visibility = _filtersAreVisible || _mapIsVisible || _networkErrorIsVisible || _neverHadSearchResults || _resultMapProgress.Refreshing
                    ? ViewStates.Gone : ViewStates.Visible
            );
        }

        private void SetSearchTipVisibility()
        {
            // If the adapter is null, the lifted comparison null > 0 is false, so the tip still
            // depends on the other three conditions.
            _tipLayout.Visibility = (_companyListAdapter?.ViewModel.ResultCount > 0 || _filtersAreVisible || _mapIsVisible || _resultMapProgress.Refreshing)
                ? ViewStates.Gone : ViewStates.Visible;
        }

        private void UpdateUIForSearchResults()
        {
            Activity?.RunOnUiThread(() =>
            {
                // Nothing changes in map view; switching back to the list calls this again and
                // catches up.
                if (_mapIsVisible)
                {
                    return;
                }

                _toggleMapButton.Visibility = ViewStates.Visible;
                _clearTextButton.Visibility = ViewStates.Gone;

                // Gives "1 resultaat gevonden" for 1, "12 resultaten gevonden" for 12, and "Geen
                // resultaten gevonden" for 0. The spaces around the noun join the parts.
                _searchResultCountTextView.Text = (_companyListAdapter?.ViewModel.ResultCount > 0)
                    ? _companyListAdapter?.ViewModel.ResultCount + (_companyListAdapter?.ViewModel.ResultCount == 1 ? " resultaat " : " resultaten ") + "gevonden"
                    : "Geen resultaten gevonden";

                SetSearchTipVisibility();
                SetResultCountVisibility();
            });
        }

        private void ToggleMapOrListView()
        {
            Activity?.RunOnUiThread(() =>
            {
                // With no switch on, the toggle does nothing and the warning stays in view.
                if (!ValidateFilters())
                {
                    return;
                }

                // From map to list: the list and filters return and the button offers the map
                // again.
                if (_mapIsVisible)
                {
                    _resultListLayout.Visibility = ViewStates.Visible;
                    _filtersLayout.Visibility = ViewStates.Visible;
                    _resultMapLayout.Visibility = ViewStates.Gone;
                    _searchSeperator.Visibility = ViewStates.Visible;

                    _toggleMapButton.SetImageResource(Resource.Drawable.ic_map_white_24dp);
                    _toggleMapButton.ContentDescription = "Bedrijven weergeven op een kaart";

                    // otherwise the new selected value lingers when new search results are loaded
                    _searchRecyclerView.ScrollToPosition(0);

                    UpdateUIForSearchResults();
                    HideCarousel();
                }
                else
                {
                    // Closes the filters panel without raising the keyboard before the map is
                    // shown.
                    HideFilters(false);

                    _resultListLayout.Visibility = ViewStates.Gone;
                    _filtersLayout.Visibility = ViewStates.Gone;
                    _resultMapLayout.Visibility = ViewStates.Visible;
                    _searchSeperator.Visibility = ViewStates.Gone;

                    this.HideKeyboard();

                    _searchRecyclerView.ScrollToPosition(0);
                    _toggleMapButton.SetImageResource(Resource.Drawable.navigation_list_outline);
                    _toggleMapButton.ContentDescription = "Bedrijven weergeven in een lijst";

                    // Fills the map from the current results as soon as it becomes visible.
                    RefreshDataAndEnableMap();
                }

                SetSearchTipVisibility();
                SetResultCountVisibility();

                // After a failed search, switching views with a connection present runs the
                // current query again.
                if (CheckInternetConnectionAndShowOrHideError() && _apiCallError)
                {
                    LoadResultsForQuery(_queryText);
                }
            });
        }

        private void ClearAndDisableMap()
        {
            // Empties the markers and blocks map gestures while the error panel is shown.
            _clusterManager?.ClearItems();
            _clusterManager?.Cluster();
            _map?.UiSettings.SetAllGesturesEnabled(false);
        }

        private void InitMap()
        {
            // Uses the platform MapFragment and FragmentManager, not the AndroidX ones, and places
            // the map inside the map layout. GetMapAsync calls OnMapReady once the map is ready.
            var mapFrag = MapFragment.NewInstance();

            Activity.FragmentManager.BeginTransaction()
                .Add(Resource.Id.CompanyList_ResultMapLayout, mapFrag, "map_fragment")
                .Commit();
            mapFrag.GetMapAsync(this);
        }

        public void OnMapReady(GoogleMap map)
        {
            _map = map;

            // init cluster manager
            _clusterManager = new ClusterManager(Context, _map);
            // Both click listeners point back to this fragment's OnClusterClick and
            // OnClusterItemClick.
            _clusterManager.SetOnClusterClickListener(this);
            _clusterManager.SetOnClusterItemClickListener(this);

            // init renderer
            _clusterManager.Renderer = new MapViewCarouselClusterRenderer(Activity, _map, _clusterManager);
            // Turns off the cluster animation when markers are regrouped.
            _clusterManager.SetAnimation(false);

            // register layers and listeners
            _map.SetOnMarkerClickListener(_clusterManager);
            _map.SetOnCameraIdleListener(_clusterManager);
            _map.SetOnMapClickListener(this);

            // initial camera position is centered in the Netherlands
            LatLng location = new LatLng(52.0949, 5.115889);

            CameraPosition.Builder builder = CameraPosition.InvokeBuilder();
            builder.Target(location);
            // Zoom 11 over the start point until results move the camera.
            builder.Zoom(11);
            CameraPosition cameraPosition = builder.Build();
            CameraUpdate cameraUpdate = CameraUpdateFactory.NewCameraPosition(cameraPosition);

            map.MoveCamera(cameraUpdate);

            // fill the map with the search result markers
            RefreshDataAndEnableMap();
            CheckInternetConnectionAndShowOrHideError();
        }

        public void OnMapClick(LatLng point)
        {
            HideCarousel();
            this.HideKeyboard();
        }

        /// <summary>
        /// Rebuilds every marker from the current company list and fits the camera to them. It does
        /// nothing while the list is shown.
        /// </summary>
        private void RefreshDataAndEnableMap()
        {
            if (_mapIsVisible)
            {
                _map.UiSettings.SetAllGesturesEnabled(true);
                _clusterManager.ClearItems();

                // Drops companies with latitude at or below 1.0, e.g. 0.0. The query is lazy:
                // ToList, Count and the foreach each run it again and build fresh cluster items,
                // and only positions are read from the later copies.
                var clusterItems = _companyListAdapter?.ViewModel.Companies.Where(x => x.gpsLatitude > 1.0).Select(c => new CompanyClusterItem(c));

                _clusterManager.AddItems(clusterItems.ToList());
                _clusterManager.Cluster();

                if (clusterItems.Count() > 0)
                {
                    var zoomBoundariesBuilder = new LatLngBounds.Builder();

                    foreach (var clusterItem in clusterItems.ToList())
                    {
                        zoomBoundariesBuilder.Include(clusterItem.Position);
                    }

                    // Fits all markers inside the fragment view's pixel size with a 20 px margin.
                    var cameraUpdate = CameraUpdateFactory.NewLatLngBounds(zoomBoundariesBuilder.Build(), this.View.Width, this.View.Height, 20);
                    _map.MoveCamera(cameraUpdate);
                }
            }
        }

        public bool OnClusterClick(ICluster cluster)
        {
            // Copies the cluster's items into an array so the companies can be taken out with
            // LINQ.
            CompanyClusterItem[] clusterItems = new CompanyClusterItem[cluster.Items.Count];
            cluster.Items.CopyTo(clusterItems, 0);

            var companies = clusterItems.Select(x => x.Company).ToArray();

            // Tapping the selected cluster again closes the carousel, which also clears the
            // selection.
            if (cluster.IsSelected())
            {
                HideCarousel();
                return true;
            }

            SelectCluster(cluster);
            ShowCompaniesInCarousel(companies);

            return true;
        }

        public bool OnClusterItemClick(Java.Lang.Object item)
        {
            var clusterItemSelected = item as CompanyClusterItem;

            // Tapping the selected marker again acts as a toggle and closes the carousel.
            if (_selectedClusterItem == clusterItemSelected)
            {
                HideCarousel();
                return true;
            }

            SelectClusterItem(clusterItemSelected);
            var company = _selectedClusterItem.Company;

            ShowCompaniesInCarousel(new Company[] { company });

            return true;
        }

        /// <summary>
        /// Clears any earlier cluster or item selection first, so only one marker is highlighted.
        /// </summary>
        private void SelectCluster(ICluster cluster)
        {
            if (_selectedCluster != null)
            {
                DeselectCluster(_selectedCluster);
            }

            if (_selectedClusterItem != null)
            {
                DeselectClusterItem(_selectedClusterItem);
            }

            _selectedCluster = cluster as StaticCluster;

            cluster.SetSelected();
            // The cluster and its marker are both flagged, and the renderer's marker shows the
            // selected style.
            GetMarker(cluster).SetSelected();
        }

        private void DeselectCluster(ICluster cluster)
        {
            // Cleared like the selected item, so a closed carousel leaves no stale cluster.
            _selectedCluster = null;
            // The marker is restyled using the cluster it stands for.
            cluster.SetDeselected();
            GetMarker(cluster).SetClusterDeselected(cluster);
        }

        private void SelectClusterItem(CompanyClusterItem clusterItem)
        {
            if (_selectedCluster != null)
            {
                DeselectCluster(_selectedCluster);
            }

            if (_selectedClusterItem != null)
            {
                DeselectClusterItem(_selectedClusterItem);
            }

            // Stored before flagging, so HideCarousel and later selections can find and clear it.
            _selectedClusterItem = clusterItem;
            _selectedClusterItem.IsSelected = true;

            GetMarker(_selectedClusterItem).SetSelected();
        }

        private void DeselectClusterItem(CompanyClusterItem clusterItem)
        {
            // The field is cleared first, then the item and its marker are reset.
            _selectedClusterItem = null;
            clusterItem.IsSelected = false;

            GetMarker(clusterItem).SetDeselected();
        }

        /// <summary>
        /// The renderer set in OnMapReady is cast back to reach its marker lookup; both overloads
        /// need the cluster manager to exist.
        /// </summary>
        private Marker GetMarker(ICluster cluster) => (_clusterManager.Renderer as MapViewCarouselClusterRenderer).GetMarker(cluster);

        private Marker GetMarker(CompanyClusterItem clusterItem) => (_clusterManager.Renderer as MapViewCarouselClusterRenderer).GetMarker(clusterItem);

        private void InitCarousel()
        {
            // The 25 dp side padding with clipping off lets neighbouring cards peek in; the 8 dp
            // margin is the gap between pages.
            var pagePadding = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 25, Resources.System.DisplayMetrics);
            // Converts the dp sizes with the system display metrics before applying them to the
            // pager.
            var pageMargin = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 8, Resources.System.DisplayMetrics);

            // The cards are fragments managed by the activity's support fragment manager.
            _mapCarouselViewPager.Adapter = new MapViewCarouselAdapter(Activity.SupportFragmentManager);
            // Keeps up to 5 pages alive on each side of the current card.
            _mapCarouselViewPager.OffscreenPageLimit = 5;
            _mapCarouselViewPager.SetPadding(pagePadding, 0, pagePadding, 0);
            _mapCarouselViewPager.SetClipToPadding(false);
            _mapCarouselViewPager.PageMargin = pageMargin;
        }

        private void ShowCompaniesInCarousel(Company[] companies)
        {
            // The carousel is made visible before its data changes, and the pager is refreshed for
            // the new array.
            _mapCarouselViewPager.Visibility = ViewStates.Visible;
            (_mapCarouselViewPager.Adapter as MapViewCarouselAdapter).CompanyArray = companies;
            _mapCarouselViewPager.Adapter.NotifyDataSetChanged();
            // Jumps to the first card without a scroll animation.
            _mapCarouselViewPager.SetCurrentItem(0, false);
            // Draws the carousel above the map.
            _mapCarouselViewPager.BringToFront();
        }

        /// <summary>
        /// Clears any marker or cluster selection, then empties and hides the carousel.
        /// </summary>
        private void HideCarousel()
        {
            if (_selectedClusterItem != null)
            {
                DeselectClusterItem(_selectedClusterItem);
            }
            if (_selectedCluster != null)
            {
                DeselectCluster(_selectedCluster);
            }

            (_mapCarouselViewPager.Adapter as MapViewCarouselAdapter).CompanyArray = new Company[0];
            // The adapter is told its array is now empty before the carousel is hidden.
            _mapCarouselViewPager.Adapter.NotifyDataSetChanged();
            _mapCarouselViewPager.Visibility = ViewStates.Gone;
        }
    }
}
