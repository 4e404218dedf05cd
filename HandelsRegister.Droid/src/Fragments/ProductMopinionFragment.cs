/*
 * Drives a bottom card that asks for feedback after a purchase and lists purchased orders in a
 * RecyclerView. ProductMopinionFragment walks the user through three panes in one card: a 1-to-7
 * style CES pick with a required comment, then an 11-button NPS pick, then a confirmation pane.
 * Send posts both scores together, shows the confirmation, waits three seconds and pops the
 * fragment off the back stack. The fields _mopinionFeedbackScore, _mopinionNpsScore and _isClosed
 * carry state between the click handlers, and HandleBackPress reads the pane visibilities to step
 * back. PurchasedAdapter shows a single placeholder row when the order list is empty and one row
 * per order otherwise.
 */
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.CardView.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Com.Lilarcor.Cheeseknife;
using CrashlyticsKit;
using HandelsRegister.Droid.Extensions;
using HandelsRegister.Droid.Service;
using HandelsRegister.Domain.Mopinion;
using HandelsRegister.Services;
using Firebase.Analytics;
using Debug = System.Diagnostics.Debug;
using AndroidX.RecyclerView.Widget;
using HandelsRegister.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace HandelsRegister.Droid.Fragments
{
    namespace Purchased
    {
        /// <summary>
        /// Shows the feedback card over the current screen and switches between its CES, NPS and
        /// confirmation panes by setting their visibility. Only one of those three layouts is meant
        /// to be visible at a time, and HandleBackPress depends on that. All injected fields are
        /// null until Cheeseknife.Inject runs in OnCreateView, so no handler may run before that.
        /// </summary>
        public class ProductMopinionFragment : Fragment
        {
            /// <summary>
            /// Backdrop behind the card; it is shown and hidden together with _mopinionCardview.
            /// </summary>
            [InjectView(Resource.Id.mopinionOverlay)]
            RelativeLayout _mopinionOverlay;

            /// <summary>
            /// Scrolled to the bottom when the comment field opens and back to the top after every
            /// send attempt.
            /// </summary>
            [InjectView(Resource.Id.scollview_ces_container)]
            ScrollView _scollview_ces_container;

            #region CES-container
            [InjectView(Resource.Id.ces_ratingbuttons)]
            LinearLayout _ces_ratingbuttons;

            [InjectView(Resource.Id.mopinionCardview)]
            CardView _mopinionCardview;

            [InjectView(Resource.Id.mopinionDismissButton)]
            ImageButton _mopinionDismissButton;

            [InjectView(Resource.Id.mopinionTitle)]
            TextView _mopinionTitle;

            [InjectView(Resource.Id.mopinionCESquestion)]
            TextView _mopinionCESquestion;

            [InjectView(Resource.Id.confirmationTitle)]
            TextView _confirmationTitle;

            [InjectView(Resource.Id.confirmationDescription)]
            TextView _confirmationDescription;

            [InjectView(Resource.Id.mopinionFeedbackLabel)]
            TextView _mopinionFeedbackLabel;

            [InjectView(Resource.Id.mopinionFeedbackInputLayout)]
            FrameLayout _mopinionFeedbackInputLayout;

            [InjectView(Resource.Id.mopinionFeedbackInput)]
            EditText _mopinionFeedbackInput;

            [InjectView(Resource.Id.mopinionSendButton)]
            Button _mopinionSendButton;

            [InjectView(Resource.Id.mopinionNextButton)]
            Button _mopinionNextButton;

            [InjectView(Resource.Id.mopinionValue1Button)]
            Button _mopinionValue1Button;

            [InjectView(Resource.Id.mopinionValue2Button)]
            Button _mopinionValue2Button;

            [InjectView(Resource.Id.mopinionValue3Button)]
            Button _mopinionValue3Button;

            [InjectView(Resource.Id.mopinionValue4Button)]
            Button _mopinionValue4Button;

            [InjectView(Resource.Id.mopinionValue5Button)]
            Button _mopinionValue5Button;

            [InjectView(Resource.Id.mopinionValue6Button)]
            Button _mopinionValue6Button;

            [InjectView(Resource.Id.mopinionValue7Button)]
            Button _mopinionValue7Button;

            /// <summary>
            /// Injected but not used by any method shown.
            /// </summary>
            [InjectView(Resource.Id.eensOneensLayout)]
            RelativeLayout _eensOneensLayout;

            /// <summary>
            /// First pane, holding the seven CES buttons, the comment field and the Next button.
            /// </summary>
            [InjectView(Resource.Id.cesLayout)]
            LinearLayout _cesLayout;

            /// <summary>
            /// Second pane, holding the eleven NPS buttons and the Send button.
            /// </summary>
            [InjectView(Resource.Id.npsLayout)]
            LinearLayout _npsLayout;

            /// <summary>
            /// Final pane, used for both the success message and the error messages from the send
            /// handler.
            /// </summary>
            [InjectView(Resource.Id.confirmationLayout)]
            LinearLayout _confirmationLayout;

            #endregion

            /// <summary>
            /// The NPS buttons below are handled by SetMopinionNpsScore. The score comes from each
            /// button's label text, so the labels must be whole numbers.
            /// </summary>
            [InjectView(Resource.Id.mopinionNpsValue0Button)]
            Button _mopinionNpsValue0Button;

            [InjectView(Resource.Id.mopinionNpsValue1Button)]
            Button _mopinionNpsValue1Button;

            [InjectView(Resource.Id.mopinionNpsValue2Button)]
            Button _mopinionNpsValue2Button;

            [InjectView(Resource.Id.mopinionNpsValue3Button)]
            Button _mopinionNpsValue3Button;

            [InjectView(Resource.Id.mopinionNpsValue4Button)]
            Button _mopinionNpsValue4Button;

            [InjectView(Resource.Id.mopinionNpsValue5Button)]
            Button _mopinionNpsValue5Button;

            [InjectView(Resource.Id.mopinionNpsValue6Button)]
            Button _mopinionNpsValue6Button;

            [InjectView(Resource.Id.mopinionNpsValue7Button)]
            Button _mopinionNpsValue7Button;

            [InjectView(Resource.Id.mopinionNpsValue8Button)]
            Button _mopinionNpsValue8Button;

            [InjectView(Resource.Id.mopinionNpsValue9Button)]
            Button _mopinionNpsValue9Button;

            [InjectView(Resource.Id.mopinionNpsValue10Button)]
            Button _mopinionNpsValue10Button;

            /// <summary>
            /// Score from the last CES button tapped. It stays 0 until a CES button is tapped, but
            /// Next only appears after a tap, so a normal flow always sets it before sending.
            /// </summary>
            int _mopinionFeedbackScore;
            /// <summary>
            /// Score from the last NPS button tapped. Send stays invisible until this is set.
            /// </summary>
            int _mopinionNpsScore;
            /// <summary>
            /// Set once the card starts hiding. After that, HandleBackPress returns false so the
            /// host's own back handling runs.
            /// </summary>
            bool _isClosed;

            public override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);
            }

            public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
            {
                // attachToRoot is false because the fragment manager adds the returned view to the
                // container.
                var view = inflater.Inflate(Resource.Layout.fragment_product_mopinion, container, false);
                // Must run before InitMopinion, because every handler it wires up reads the
                // injected views.
                Cheeseknife.Inject(this, view);
                // Wires the buttons and starts the slide-in, so the card appears as soon as the
                // view is created.
                InitMopinion();
                return view;
            }

            /// <summary>
            /// Returns true when the press was consumed by moving back to the CES pane, and false
            /// when the caller should handle back itself. From the NPS pane it returns to CES with
            /// the chosen scores and comment kept, since nothing here clears them.
            /// </summary>
            public bool HandleBackPress()
            {
                // The confirmation page counts as a later step here, so back from it goes to the
                // CES step too, until the card is closed.
                if ((_npsLayout.Visibility == ViewStates.Gone && _confirmationLayout.Visibility == ViewStates.Gone) || _isClosed)
                {
                    return false;
                }
                else
                {
                    _cesLayout.Visibility = ViewStates.Visible;
                    _npsLayout.Visibility = ViewStates.Gone;
                    _confirmationLayout.Visibility = ViewStates.Gone;
                    return true;
                }
            }

            /// <summary>
            /// Subscribes the handlers and puts the card in its first, collapsed state. Every CES
            /// button shares one handler and every NPS button shares another; each handler tells
            /// the buttons apart by sender.
            /// </summary>
            private void InitMopinion()
            {
                _mopinionValue1Button.Click += SetMopinionFeedbackScore;
                _mopinionValue2Button.Click += SetMopinionFeedbackScore;
                _mopinionValue3Button.Click += SetMopinionFeedbackScore;
                _mopinionValue4Button.Click += SetMopinionFeedbackScore;
                _mopinionValue5Button.Click += SetMopinionFeedbackScore;
                _mopinionValue6Button.Click += SetMopinionFeedbackScore;
                _mopinionValue7Button.Click += SetMopinionFeedbackScore;

                _mopinionNpsValue0Button.Click += SetMopinionNpsScore;
                _mopinionNpsValue1Button.Click += SetMopinionNpsScore;
                _mopinionNpsValue2Button.Click += SetMopinionNpsScore;
                _mopinionNpsValue3Button.Click += SetMopinionNpsScore;
                _mopinionNpsValue4Button.Click += SetMopinionNpsScore;
                _mopinionNpsValue5Button.Click += SetMopinionNpsScore;
                _mopinionNpsValue6Button.Click += SetMopinionNpsScore;
                _mopinionNpsValue7Button.Click += SetMopinionNpsScore;
                _mopinionNpsValue8Button.Click += SetMopinionNpsScore;
                _mopinionNpsValue9Button.Click += SetMopinionNpsScore;
                _mopinionNpsValue10Button.Click += SetMopinionNpsScore;

                _mopinionDismissButton.Click += _mopinionDismissButton_Click;
                _mopinionSendButton.Click += _mopinionSendButton_ClickAsync;
                _mopinionNextButton.Click += _mopinionNextButton_Click;
                // Last, so that the collapsed layout and the slide-in are set up after all
                // handlers are attached.
                SetMopinionVisibleState();
            }

            /// <summary>
            /// Only the comment is checked; whitespace alone counts as empty. On failure a dialog
            /// is shown and the pane is left as it is.
            /// </summary>
            private bool IsValidInput()
            {
                if (string.IsNullOrWhiteSpace(_mopinionFeedbackInput.Text))
                {
                    ShowWarning("Vul uw toelichting in.");
                    return false;
                }
                return true;
            }

            private void ShowWarning(string text)
            {
                // Skips the dialog when the host activity is finishing, because a dialog needs a
                // live window to attach to.
                if (Activity.IsFinishing)
                {
                    return;
                }
                // The OK handler does nothing itself; clicking a positive button on an AlertDialog
                // dismisses it.
                new AlertDialog.Builder(Activity)
                      .SetMessage(text)
                      .SetPositiveButton("OK", (sender, e) =>
                      {
                          return;
                      })
                      .Show();
            }

            /// <summary>
            /// async void, because it is an event handler. Every exception from the sends is caught
            /// below, so none escapes to the UI thread.
            /// </summary>
            private async void _mopinionSendButton_ClickAsync(object sender, EventArgs e)
            {
                try
                {
                    // Both requests are started before either is awaited, so they run at the same
                    // time. The CES request carries the comment text; the NPS request carries only
                    // the score.
                    var sendCESTaskContinuation = MopinionService.SendCESNaAankoop(new HttpClient(), _mopinionFeedbackScore, _mopinionFeedbackInput.Text, MopinionDeviceType.Android);
                    var sendNPSTaskContinuation = MopinionService.SendNPSNaAankoop(new HttpClient(), _mopinionNpsScore, MopinionDeviceType.Android);
                    // Completes when both requests finish. If either throws, the exception reaches
                    // one of the catch blocks, and the success path is skipped entirely.
                    await Task.WhenAll(sendCESTaskContinuation, sendNPSTaskContinuation);
                    Activity.RunOnUiThread(async () =>
                    {
                        ShowConfirmationPage(GetString(Resource.String.confirmationTitle), GetString(Resource.String.confirmationDescription));
                    });
                    // Keeps the confirmation on screen for three seconds before the card closes.
                    await Task.Delay(3000);
                    Activity.RunOnUiThread(async () =>
                    {
                        FirebaseService.SendEvent("mopinion", "aankoop_mopinion", "verzonden", Activity);
                        // Hides the card and pops the fragment; the "verzonden" event is logged
                        // only on this success path.
                        SetMopinionHiddenState();

                    });
                }
                catch (TimeoutException timeoutEx)
                {
                    // A timeout gets its own title; every other failure gets the generic one
                    // below. In both cases the card stays open on the confirmation pane and the
                    // exception is reported to Crashlytics.
                    Activity?.RunOnUiThread(() =>
                    {
                        ShowConfirmationPage(
                            "Verbinding mislukt",
                            "Probeer het later nog eens. Blijft dit probleem zich voordoen, neem dan contact op met het Service Center (tel. 012 345 67 89 lokaal tarief)."
                        );
                    });
                    Crashlytics.Instance.RecordException(timeoutEx);
                }
                catch (Exception ex)
                {
                    Activity?.RunOnUiThread(() =>
                    {
                        ShowConfirmationPage(
                            "Er ging iets mis",
                            "Probeer het later nog eens. Blijft dit probleem zich voordoen, neem dan contact op met het Service Center (tel. 012 345 67 89 lokaal tarief)."
                        );
                    });
                    Crashlytics.Instance.RecordException(ex);
                }
                finally
                {
                    // Runs after success and after failure alike, so the keyboard is always closed
                    // and the card is scrolled back to the top.
                    Activity?.RunOnUiThread(() =>
                    {
                        this?.HideKeyboard();
                        _scollview_ces_container?.FullScroll(FocusSearchDirection.Up);
                    });
                }
            }

            /// <summary>
            /// Closes the card at any step without sending anything, then logs the
            /// "actief_gesloten" event.
            /// </summary>
            private void _mopinionDismissButton_Click(object sender, EventArgs e)
            {
                SetMopinionHiddenState();
                FirebaseService.SendEvent("mopinion", "aankoop_mopinion", "actief_gesloten", this.Context);
            }

            /// <summary>
            /// The keyboard is hidden before validation, so it is already gone if the warning
            /// dialog appears. The pane changes to NPS only when the comment is filled in.
            /// </summary>
            private void _mopinionNextButton_Click(object sender, EventArgs e)
            {
                this.HideKeyboard();
                if (IsValidInput())
                {
                    _cesLayout.Visibility = ViewStates.Gone;
                    _npsLayout.Visibility = ViewStates.Visible;
                    _mopinionSendButton.RequestFocus();
                }
            }

            /// <summary>
            /// Works like a radio group. All eleven NPS buttons are reset to the open drawable with
            /// primaryBlue text, and then only the tapped one is filled. For example, tapping the
            /// button labelled 8 highlights just that button and sets _mopinionNpsScore to 8.
            /// </summary>
            private void SetMopinionNpsScore(object sender, EventArgs e)
            {
                Button tappedButton = (Button)sender;

                _mopinionNpsValue0Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionNpsValue1Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionNpsValue2Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionNpsValue3Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionNpsValue4Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionNpsValue5Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionNpsValue6Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionNpsValue7Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionNpsValue8Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionNpsValue9Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionNpsValue10Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);

                _mopinionNpsValue0Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionNpsValue1Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionNpsValue2Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionNpsValue3Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionNpsValue4Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionNpsValue5Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionNpsValue6Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionNpsValue7Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionNpsValue8Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionNpsValue9Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionNpsValue10Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));

                // The background color replaces the open drawable until the next reset.
                tappedButton.SetBackgroundColor(Color.ParseColor("#00526e"));
                tappedButton.SetTextColor(Color.White);

                // Convert.ToInt32 throws FormatException if a label is not numeric, so the label
                // text is the score.
                _mopinionNpsScore = Convert.ToInt32(tappedButton.Text);
                // Send switches from Invisible to Visible here. Because Invisible keeps the
                // button's space, the layout does not shift.
                _mopinionSendButton.Visibility = ViewStates.Visible;
            }

            /// <summary>
            /// Same single-selection pattern as SetMopinionNpsScore, but for the seven CES buttons.
            /// Each tap also expands the pane, so a later tap on another value changes the score
            /// and expands the pane again.
            /// </summary>
            private void SetMopinionFeedbackScore(object sender, EventArgs e)
            {
                Button tappedButton = (Button)sender;

                _mopinionValue1Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionValue2Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionValue3Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionValue4Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionValue5Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionValue6Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);
                _mopinionValue7Button.SetBackgroundResource(Resource.Drawable.button_mopinion_open);

                _mopinionValue1Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionValue2Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionValue3Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionValue4Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionValue5Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionValue6Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));
                _mopinionValue7Button.SetTextColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.primaryBlue)));

                tappedButton.SetBackgroundColor(Color.ParseColor("#00526e"));
                tappedButton.SetTextColor(Color.White);

                _mopinionFeedbackScore = Convert.ToInt32(tappedButton.Text);

                SetMopinionExpandedState();
            }

            /// <summary>
            /// _isClosed is set first, so a back press during the slide-out is not consumed.
            /// </summary>
            private void SetMopinionHiddenState()
            {
                _isClosed = true;
                // Slides the card down by its own height over 500 ms. The views are set to Gone
                // right after the animation starts.
                var animation = new TranslateAnimation(0, 0, 0, _mopinionCardview.Height);
                animation.Duration = 500;
                _mopinionCardview.StartAnimation(animation);

                _mopinionCardview.Visibility = ViewStates.Gone;
                _mopinionOverlay.Visibility = ViewStates.Gone;

                // Undoes the Locked orientation set in SetMopinionVisibleState.
                Activity.RequestedOrientation = ScreenOrientation.Sensor;
                // Inclusive: the "product_mopinion" entry itself is popped along with anything
                // above it, not just what was added after it.
                this.FragmentManager.PopBackStack("product_mopinion", FragmentManager.PopBackStackInclusive);
            }

            /// <summary>
            /// Locks the orientation while the card is on screen; SetMopinionHiddenState sets it
            /// back to Sensor.
            /// </summary>
            private void SetMopinionVisibleState()
            {
                Activity.RequestedOrientation = ScreenOrientation.Locked;
                _mopinionOverlay.Visibility = ViewStates.Visible;
                _mopinionCardview.Visibility = ViewStates.Visible;
                // Slides in from one card height below. FillAfter keeps the card at its end
                // position after the animation.
                var animation = new TranslateAnimation(0, 0, _mopinionCardview.Height, 0);
                animation.Duration = 500;
                animation.FillAfter = true;
                _mopinionCardview.StartAnimation(animation);

                // Records in the shared preferences that the CES prompt was shown and logs the
                // "weergave" event every time this state is entered.
                SharedPrefs.Instance.SetKeyHasShownMopinionCES();
                FirebaseService.SendEvent("mopinion", "aankoop_mopinion", "weergave", Activity);
                // Collapsed start: only the CES buttons show. The comment field and Next stay
                // hidden until a score is picked, and Send is Invisible rather than Gone so it
                // keeps its space.
                _mopinionFeedbackLabel.Visibility = ViewStates.Gone;
                _mopinionFeedbackInputLayout.Visibility = ViewStates.Gone;
                _mopinionSendButton.Visibility = ViewStates.Invisible;
                _mopinionNextButton.Visibility = ViewStates.Gone;
            }

            /// <summary>
            /// Opens the comment field and Next button, focuses the input and asks for the soft
            /// keyboard. ShowFlags.Implicit marks this as an implicit request rather than one the
            /// user made directly.
            /// </summary>
            private void SetMopinionExpandedState()
            {
                _mopinionCardview.Visibility = ViewStates.Visible;
                _mopinionFeedbackLabel.Visibility = ViewStates.Visible;
                _mopinionFeedbackInputLayout.Visibility = ViewStates.Visible;
                _mopinionNextButton.Visibility = ViewStates.Visible;
                _mopinionFeedbackInput.RequestFocus();
                var keyboardManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                keyboardManager.ShowSoftInput(_mopinionFeedbackInput, ShowFlags.Implicit);
                // Scrolls down so that the newly shown input and Next button come into view above
                // the keyboard.
                _scollview_ces_container.FullScroll(FocusSearchDirection.Down);
            }

            /// <summary>
            /// Hides both question panes and fills the final pane. The send handler uses this for
            /// the success message and for both error messages.
            /// </summary>
            private void ShowConfirmationPage(string title, string description)
            {
                _cesLayout.Visibility = ViewStates.Gone;
                _npsLayout.Visibility = ViewStates.Gone;
                _confirmationLayout.Visibility = ViewStates.Visible;
                _confirmationTitle.Text = title;
                _confirmationDescription.Text = description;
            }
        }

        /// <summary>
        /// Feeds a RecyclerView with one row per ProductOrder, or with a single placeholder row
        /// when there are none.
        /// </summary>
        public class PurchasedAdapter : RecyclerView.Adapter
        {
            /// <summary>
            /// View types returned by GetItemViewType and switched on in OnCreateViewHolder and
            /// OnBindViewHolder.
            /// </summary>
            private const int VIEW_EMPTY = 0;
            private const int VIEW_OBJECT = 1;

            /// <summary>
            /// Raised with the tapped order; PurchaseHolder receives OnClick as its callback.
            /// </summary>
            public event EventHandler<ProductOrder> ItemClick;

            /// <summary>
            /// Assigning a new list does not refresh the view by itself, because nothing in this
            /// class calls NotifyDataSetChanged.
            /// </summary>
            public List<ProductOrder> OrderList { get; set; }

            public PurchasedAdapter(List<ProductOrder> orderList)
            {
                // ToList makes a separate copy, so later changes to the caller's list do not reach
                // the adapter. A null argument throws ArgumentNullException.
                OrderList = orderList.ToList();
            }

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                switch (viewType)
                {
                    case VIEW_OBJECT:
                        return new PurchaseHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.itemview_purchases, parent, false),
                            OnClick);
                    // The placeholder holder is given no click callback, so its row raises no
                    // ItemClick.
                    case VIEW_EMPTY:
                    default:
                        return new PurchaseHolder(LayoutInflater.From(parent.Context)
                            .Inflate(Resource.Layout.itemview_purchases_placeholder, parent, false), null);
                }
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int pos)
            {
                var vhitemtype = holder.ItemViewType;
                switch (vhitemtype)
                {
                    // The holder type matches the view type chosen in GetItemViewType, which makes
                    // the cast here hold.
                    case VIEW_OBJECT:
                        var myholder = holder as PurchaseHolder;
                        myholder.Name.Text = OrderList[pos].Name;
                        myholder.ProductName.Text = OrderList[pos].Product.Name;
                        // The date is formatted as zero-padded day, month and four-digit year,
                        // separated by hyphens.
                        myholder.PurchaseDate.Text = "besteld op " + OrderList[pos].DatePaid.ToString("dd-MM-yyyy");
                        break;
                    case VIEW_EMPTY:
                    default:
                        break;
                }
            }

            /// <summary>
            /// The placeholder row gets id 0. Order rows use the order's hash code, so their ids
            /// are only as stable and distinct as ProductOrder.GetHashCode.
            /// </summary>
            public override long GetItemId(int position)
            {
                return OrderList.Count > 0 ? OrderList[position].GetHashCode() : 0;
            }

            /// <summary>
            /// The type depends only on whether the list is empty. With zero orders, the single
            /// position 0 gets VIEW_EMPTY; with three orders, positions 0 to 2 all get VIEW_OBJECT.
            /// </summary>
            public override int GetItemViewType(int position)
            {
                return OrderList.Count == 0 ? VIEW_EMPTY : VIEW_OBJECT;
            }

            public override int ItemCount
            {
                get
                {
                    // Reports 1 when there are no orders so that the placeholder row is drawn;
                    // otherwise reports one row per order.
                    return OrderList.Count == 0 ? 1 : OrderList.Count;
                }
            }

            /// <summary>
            /// pos indexes OrderList directly. The null-conditional call means a tap with no
            /// subscribers does nothing.
            /// </summary>
            private void OnClick(int pos)
            {
                ItemClick?.Invoke(this, OrderList[pos]);
            }
        }
    }
}
