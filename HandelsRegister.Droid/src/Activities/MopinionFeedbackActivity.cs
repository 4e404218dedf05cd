/*
 * Collects a one-to-five rating plus a written explanation, sends both through MopinionService and
 * closes the screen when that succeeds. OnCreate inflates the layout, binds the views with
 * Cheeseknife and wires the five rating buttons to SelectRating. SelectRating records the chosen
 * button in _selectedButton and reveals the explanation fields, with a label picked from the
 * button's Tag. The send handler reads that same Tag as the score, so it relies on a rating having
 * been chosen first. OnResume and OnPause pair the connectivity subscription, so the network
 * banner follows the connection only while the screen is in front.
 */
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using Com.Lilarcor.Cheeseknife;
using Android.Widget;
using HandelsRegister.Droid.Util;
using HandelsRegister.Droid.Service;
using Android.Content.PM;
using Android.Views;
using AndroidX.AppCompat.Widget;
using CrashlyticsKit;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using HandelsRegister.Services;
using System;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace HandelsRegister.Droid.Activities
{
    [Activity(Label = "MopinionFeedbackActivity")]
    public class MopinionFeedbackActivity : AppCompatActivity
    {
        [InjectView(Resource.Id.toolbar)] private Toolbar _toolbar;
        [InjectView(Resource.Id.container)] private ScrollView _container;

        [InjectView(Resource.Id.networkSpinnerLayout)] private LinearLayout _networkSpinnerLayout;
        [InjectView(Resource.Id.networkErrorLayout)] private LinearLayout _networkErrorLayout;
        [InjectView(Resource.Id.networkErrorTitle)] private TextView _networkErrorTitle;
        [InjectView(Resource.Id.networkErrorMessage)] private TextView _networkErrorMessage;

        [InjectView(Resource.Id.toelichtingEditText)] private EditText _toelichtingEditText;
        [InjectView(Resource.Id.toelichtingLabel)] private TextView _toelichtingLabel;
        [InjectView(Resource.Id.toelichtingHintLabel)] private TextView _toelichtingHintLabel;
        [InjectView(Resource.Id.toelichtingSendButton)] private TextView _toelichtingSendButton;

        [InjectView(Resource.Id.rating1)] private ImageButton _rating1;
        [InjectView(Resource.Id.rating2)] private ImageButton _rating2;
        [InjectView(Resource.Id.rating3)] private ImageButton _rating3;
        [InjectView(Resource.Id.rating4)] private ImageButton _rating4;
        [InjectView(Resource.Id.rating5)] private ImageButton _rating5;

        /// <summary>
        /// The rating button currently selected, or null until the first tap. SelectRating clears
        /// the previous one, so at most one button is in the Selected state.
        /// </summary>
        private ImageButton _selectedButton;
        
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            DeviceOrientationUtil.ForcePortraitOnPhones(this);

            SetContentView(Resource.Layout.activity_mopinion_feedback);
            // Binding has to follow SetContentView so the InjectView fields and the send button's
            // InjectOnClick handler find their views. Without it, the Click subscriptions below
            // would hit null fields.
            Cheeseknife.Inject(this);
            NavigationBarColorUtil.SetGrayscaleNavigationBar(this); // support for grayscale theming on the local part

            InitToolbar();

            // Each lambda passes its own button, which lets SelectRating compare references with
            // _selectedButton.
            _rating1.Click += (c, e) => { SelectRating(_rating1); };
            _rating2.Click += (c, e) => { SelectRating(_rating2); };
            _rating3.Click += (c, e) => { SelectRating(_rating3); };
            _rating4.Click += (c, e) => { SelectRating(_rating4); };
            _rating5.Click += (c, e) => { SelectRating(_rating5); };
        }
        
        private void InitToolbar()
        {
            SetSupportActionBar(_toolbar);

            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            FindViewById<TextView>(Resource.Id.toolbar_subtitle).Text = "Geef uw feedback";

            // Clearing the translucent status flag and enabling system bar backgrounds lets the
            // status bar take the themed colour instead of drawing over content.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop) // support for grayscale theming on the upper part
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            }
        }

        /// <summary>
        /// The event arguments are ignored; the banner is recomputed from the current connection
        /// state instead.
        /// </summary>
        private void Current_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            ShowOrHideNoConnectivityError();
        }
        
        /// <summary>
        /// The same error layout is also used for the timeout and generic send errors. A later call
        /// while connected therefore hides those errors too.
        /// </summary>
        private void ShowOrHideNoConnectivityError()
        {
            if (!ThreadSafeCrossConnectivity.IsConnected())
            {
                NetworkErrorUtil.SetNoNetworkError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
            }
            else
            {
                _networkErrorLayout.Visibility = ViewStates.Gone;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Checked once here because no handler is attached while paused, so changes made
            // during that time are otherwise missed.
            ShowOrHideNoConnectivityError();
            ThreadSafeCrossConnectivity.Dispose(); // to be sure
            ThreadSafeCrossConnectivity.AddEventHandler(Current_ConnectivityChanged);
            // Locked keeps the screen in whatever rotation it has at this moment.
            RequestedOrientation = ScreenOrientation.Locked;
        }

        protected override void OnPause()
        {
            base.OnPause();

            // OnResume adds it again.
            ThreadSafeCrossConnectivity.RemoveEventHandler(Current_ConnectivityChanged);
        }
        
        /// <summary>
        /// Tapping the button that is already selected does nothing, so a rating cannot be cleared,
        /// only changed. For example, tapping rating2 (Tag "2") after rating4 deselects rating4,
        /// selects rating2 and shows the low-score description.
        /// </summary>
        private void SelectRating(ImageButton clickedButton)
        {
            if (_selectedButton != clickedButton)
            {
                if (_selectedButton != null)
                {
                    _selectedButton.Selected = false;
                }

                _selectedButton = clickedButton;
                clickedButton.Selected = true;

                _toelichtingLabel.Visibility = ViewStates.Visible;
                _toelichtingEditText.Visibility = ViewStates.Visible;
                _toelichtingHintLabel.Visibility = ViewStates.Visible;
                _toelichtingSendButton.Visibility = ViewStates.Visible;

                // The Tag string doubles as the score: "1" and "2" get the low text, "3" gets the
                // neutral text, and "4" and "5" get the high text. Any other tag falls back to the
                // neutral text.
                switch (clickedButton.Tag.ToString())
                {
                    case "1":
                    case "2":
                        _toelichtingLabel.Text = GetString(Resource.String.mopinion_feedback_description_low);
                        break;
                    case "3":
                        _toelichtingLabel.Text = GetString(Resource.String.mopinion_feedback_description);
                        break;
                    case "4":
                    case "5":
                        _toelichtingLabel.Text = GetString(Resource.String.mopinion_feedback_description_high);
                        break;
                    default:
                        _toelichtingLabel.Text = GetString(Resource.String.mopinion_feedback_description);
                        break;
                }
            }
        }

        private void ShowValidationError(string message)
        {
            var builder = new AlertDialog.Builder(this);
            builder.SetMessage(message);
            builder.SetPositiveButton("OK", (sender, e) => { });
            AlertDialog dialog = builder.Create();
            // Skipped while the activity is finishing, so no dialog is attached to a window that
            // is going away.
            if (!IsFinishing)
                dialog.Show();
        }

        /// <summary>
        /// Bound by Cheeseknife during Inject. Because the method is async void, any failure in the
        /// send is handled by the catch blocks below rather than by a caller.
        /// </summary>
        [InjectOnClick(Resource.Id.toelichtingSendButton)]
        private async void SendMopinionFeedbackAsync(object sender, EventArgs e)
        {
            // Empty text is rejected before the spinner appears or any network work starts.
            if (string.IsNullOrEmpty(_toelichtingEditText.Text))
            {
                ShowValidationError("Vul uw toelichting in.");
                return ;
            }

            try
            {
                RunOnUiThread(() => ShowSpinner());

                // The score is the selected button's Tag parsed as an integer, so Tag "5" sends 5.
                await MopinionService.SendFeedback(new HttpClient(), Convert.ToInt32(_selectedButton.Tag.ToString()), _toelichtingEditText.Text);

                RunOnUiThread(() =>
                {
                    HideSpinner();
                    // On success the activity closes. The finally block still hides the spinner
                    // again afterwards.
                    this.Finish();
                });
            }
            catch (TimeoutException error)
            {
                RunOnUiThread(() =>
                {
                    NetworkErrorUtil.SetTimeoutError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    // Scrolls the container back to its top after the error text is set.
                    _container.FullScroll(FocusSearchDirection.Up);
                });

                // The error is recorded after the UI update has been queued, so the user sees the
                // error regardless of logging.
                Crashlytics.Instance.RecordException(error);
            }
            catch (Exception error)
            {
                RunOnUiThread(() =>
                {
                    NetworkErrorUtil.SetGenericError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    _container.FullScroll(FocusSearchDirection.Up);
                });

                Crashlytics.Instance.RecordException(error);
            }
            finally
            {
                // Runs in every outcome, so a failed send leaves the form usable for another
                // attempt.
                RunOnUiThread(() => HideSpinner());
            }
        }

        private void ShowSpinner()
        {
            _networkSpinnerLayout.Visibility = ViewStates.Visible;
        }

        private void HideSpinner()
        {
            _networkSpinnerLayout.Visibility = ViewStates.Gone;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar's up arrow behaves like the back button; the base handler still runs
            // afterwards.
            if (item.ItemId == Android.Resource.Id.Home)
                this.OnBackPressed();
            return base.OnOptionsItemSelected(item);
        }
        
    }

}
