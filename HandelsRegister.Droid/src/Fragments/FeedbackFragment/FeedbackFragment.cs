/*
 * A feedback form where the user enters a question, a name and an e-mail address. The send button
 * validates the fields, shows a spinner and posts them with the app version through
 * FeedbackSendService. On success it clears the form and shows a dialog whose button finishes
 * FeedbackActivity. On failure it shows a blocked, timeout or generic banner in the network error
 * layout and records the exception in Crashlytics. A connectivity handler, registered again on
 * each resume, shows or hides a no-connection banner.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using CrashlyticsKit;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using System;
using System.Collections.Generic;
using System.Security.Authentication;
using Com.Lilarcor.Cheeseknife;
using HandelsRegister.Droid.Service;

namespace HandelsRegister.Droid.Fragments.FeedbackFragment
{
    public class FeedbackFragment : Fragment
    {
        [InjectView(Resource.Id.container)] private ScrollView _container;
        [InjectView(Resource.Id.explanation_edit_text)] private EditText _explanation;
        private FeedbackSendService _feedbackService;

        [InjectView(Resource.Id.mail_edit_text)]
        private EditText _mail;

        [InjectView(Resource.Id.name_edit_text)]
        private EditText _name;

        [InjectView(Resource.Id.no_connection_layout)]
        private LinearLayout _networkErrorLayout;

        [InjectView(Resource.Id.no_connection_message)]
        private TextView _networkErrorMessage;

        [InjectView(Resource.Id.no_connection_title)]
        private TextView _networkErrorTitle;

        [InjectView(Resource.Id.network_spinner_layout)]
        private LinearLayout _networkSpinnerLayout;

        [InjectView(Resource.Id.send_button)]
        private Button _send;

        /// <summary>
        /// These read the injected views, so the host can save the field text, but only after
        /// OnCreateView has run.
        /// </summary>
        public string ExplanationText => _explanation.Text;

        public string NameText => _name.Text;

        public string MailText => _mail.Text;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Keeps this instance, including _feedbackService, across configuration changes such
            // as rotation.
            RetainInstance = true;
        }

        /// <summary>
        /// Must be called after OnCreateView has injected the views, because it writes straight
        /// into them.
        /// </summary>
        public void RestoreFormContents(int typePosition, string explanation, string name, string email)
        {
            _explanation.Text = explanation;
            _name.Text = name;
            _mail.Text = email;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_feedback, container, false);
            Cheeseknife.Inject(this, view);

            // Each time the view is built, a new service with its own SecuredHttpClient is
            // created.
            _feedbackService = new FeedbackSendService(new SecuredHttpClient());

            InitSpinner();

            return view;
        }

        private void Current_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            ShowOrHideNoConnectivityError();
        }

        /// <summary>
        /// Connectivity is checked again on every call: offline shows the no-network banner, and
        /// online hides the whole error layout, including a send error shown there.
        /// </summary>
        private void ShowOrHideNoConnectivityError()
        {
            if (!Util.ThreadSafeCrossConnectivity.IsConnected())
                Util.NetworkErrorUtil.SetNoNetworkError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
            else _networkErrorLayout.Visibility = ViewStates.Gone;
        }

        public override void OnResume()
        {
            base.OnResume();
            ShowOrHideNoConnectivityError();

            //reregister the listener if it was unregistered (e.g. when temporarily changing fragments)
            Util.ThreadSafeCrossConnectivity.Dispose();
            Util.ThreadSafeCrossConnectivity.AddEventHandler(Current_ConnectivityChanged);
        }


        /// <summary>
        /// Loads the feedback_options strings into an ArrayAdapter that uses the platform's simple
        /// spinner item and drop-down layouts.
        /// </summary>
        private void InitSpinner()
        {
            var stringArray = Resources.GetStringArray(Resource.Array.feedback_options);
            new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, stringArray)
                .SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
        }


        /// <summary>
        /// Adds a Dutch message for each failing field in a fixed order (question, name, e-mail)
        /// and shows them joined by spaces in one dialog. The e-mail format message appears only
        /// when the field is not blank, so an empty address yields just the missing-address
        /// message. Returns true only when all four checks pass.
        /// </summary>
        private bool Validated()
        {
            var errors = new List<string>();
            var explanationValidated = !string.IsNullOrWhiteSpace(_explanation.Text);
            var nameValidated = !string.IsNullOrWhiteSpace(_name.Text);
            var mailNotEmptyValidated = !string.IsNullOrWhiteSpace(_mail.Text);
            // Android's built-in e-mail pattern runs even on blank text, but then its result only
            // feeds the overall check.
            var mailValidated = Patterns.EmailAddress.Matcher(_mail.Text).Matches();


            if (!explanationValidated) errors.Add("Er is nog geen vraag gesteld.");
            if (!nameValidated) errors.Add("Er is nog geen naam ingevuld.");

            if (!mailNotEmptyValidated) errors.Add("Er is nog geen e-mailadres ingevuld.");
            else if (!mailValidated) errors.Add("Het e-mailadres is niet correct ingevuld.");

            var isValidated = explanationValidated && nameValidated && mailNotEmptyValidated && mailValidated;
            if (!isValidated)
            {
                var errorMsg = string.Join(" ", errors);
                ShowValidationError(errorMsg);
            }

            return isValidated;
        }


        private void ShowValidationError(string message)
        {
            // No dialog is built while the hosting activity is finishing.
            if (Activity.IsFinishing) return;

            new AlertDialog.Builder(Activity)
                .SetMessage(message)
                .SetPositiveButton("OK", (sender, e) => { })
                .Create()
                .Show();
        }

        private void ShowDialogFeedbackSent()
        {
            if (Activity.IsFinishing) return;

            // The confirmation button casts the host to FeedbackActivity, so this dialog needs
            // that activity as the host.
            new AlertDialog.Builder(Activity)
                .SetMessage(GetString(Resource.String.HPFeedbackDialogConfirm))
                .SetPositiveButton("OK", (sender, e) => { ((Activities.FeedbackActivity)Activity).FinishFeedbackSuccess(); })
                .Create()
                .Show();
        }


        [InjectOnClick(Resource.Id.send_button)]
        private async void SendFeedback(object sender, EventArgs e)
        {
            // Nothing is sent when validation fails; Validated has already shown the errors.
            if (!Validated()) return;

            // The values are captured before the await, so the later reset or further edits cannot
            // change what is sent.
            var name = _name.Text;
            var email = _mail.Text;
            var message = _explanation.Text;
            var appVersion = GetAppVersion();

            try
            {
                // UI Thread
                Activity.RunOnUiThread(() =>
                {
                    // Scrolls to the top, clears any earlier error banner and shows the spinner
                    // before the request starts.
                    _container.FullScroll(FocusSearchDirection.Up);
                    _networkErrorLayout.Visibility = ViewStates.Gone;
                    ShowSpinner();
                });

                await _feedbackService.SendFeedback(name, email, message, appVersion);


                // The fragment may be detached during the await and leave Activity null, so this
                // and every later UI update use the null-conditional call.
                Activity?.RunOnUiThread(() =>
                {
                    ResetViews();
                    HideSpinner();
                    ShowDialogFeedbackSent();
                });
            }
            catch (AuthenticationException ex)
            {
                // Each specific exception gets its own banner before the general handler below
                // catches the rest.
                Activity?.RunOnUiThread(() =>
                {
                    Util.NetworkErrorUtil.SetBlockedError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    _container.FullScroll(FocusSearchDirection.Up);
                });
                System.Console.WriteLine("Failed security");
                Crashlytics.Instance.RecordException(ex);
            }
            catch (TimeoutException ex)
            {
                Activity?.RunOnUiThread(() =>
                {
                    Util.NetworkErrorUtil.SetTimeoutError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    _container.FullScroll(FocusSearchDirection.Up);
                });
                System.Console.WriteLine("timeout");
                Crashlytics.Instance.RecordException(ex);
            }
            catch (System.Exception ex)
            {
                Activity?.RunOnUiThread(() =>
                {
                    Util.NetworkErrorUtil.SetGenericError(_networkErrorLayout, _networkErrorTitle, _networkErrorMessage);
                    _container.FullScroll(FocusSearchDirection.Up);
                });
                System.Console.WriteLine("General error");
                Crashlytics.Instance.RecordException(ex);
            }
            finally
            {
                // Hides the spinner on every outcome, including after an error; on success it is
                // already hidden.
                Activity?.RunOnUiThread(HideSpinner);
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

        /// <summary>
        /// Called only after a successful send, so the input stays in place after a failure and the
        /// user can retry.
        /// </summary>
        private void ResetViews()
        {
            _explanation.Text = "";
            _name.Text = "";
            _mail.Text = "";
        }

        private string GetAppVersion()
        {
            return Util.DeviceUtil.GetAppVersion(Context);
        }
    }
}
