/*
 * Hosts the question form in a FeedbackFragment placed in the item_holder container, with a
 * toolbar titled Stel uw vraag. The explanation, name and mail text the user typed is written into
 * the saved-state bundle. When the activity is recreated, that text is handed back to the fragment
 * through RestoreFormContents. After a successful send, FinishFeedbackSuccess returns Ok to the
 * caller and closes, and ContactChoiceActivity uses that result to close itself as well.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Com.Lilarcor.Cheeseknife;
using HandelsRegister.Droid.Fragments.FeedbackFragment;
using HandelsRegister.Droid.Util;

namespace HandelsRegister.Droid.Activities
{
    /// <summary>
    /// AdjustResize shrinks the window when the keyboard opens, so the form fields stay reachable
    /// above it.
    /// </summary>
    [Activity(Label = "FeedbackActivity", WindowSoftInputMode = SoftInput.AdjustResize)]
    public class FeedbackActivity : AppCompatActivity
    {
        [InjectView(Resource.Id.feedback_toolbar)]
        AndroidX.AppCompat.Widget.Toolbar _toolbar;

        /// <summary>
        /// Shared by set-up, saving and restoring; it is created once per activity instance and
        /// reused by all three.
        /// </summary>
        FeedbackFragment _feedbackFragment;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            DeviceOrientationUtil.ForcePortraitOnPhones(this);

            SetContentView(Resource.Layout.activity_feedback);
            Cheeseknife.Inject(this);
            NavigationBarColorUtil.SetGrayscaleNavigationBar(this);

            InitToolbar();
            InitFragment();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // If the fragment was never made, nothing is written, and a later restore reads null
            // for each text.
            if(_feedbackFragment != null)
            {
                outState.PutString("ExplanationText", _feedbackFragment.ExplanationText);
                outState.PutString("NameText", _feedbackFragment.NameText);
                outState.PutString("MailText", _feedbackFragment.MailText);
            }
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);

            // Restore runs after OnCreate, so InitFragment has normally created the fragment
            // already; the null check covers the case where it has not. Keys missing from the
            // bundle come back as null strings and as 0 for TypePosition.
            if(savedInstanceState != null)
            {
                //If feedbackfragment is null, init it
                if (_feedbackFragment == null)
                {
                    _feedbackFragment = new FeedbackFragment();
                }

                _feedbackFragment.RestoreFormContents(savedInstanceState.GetInt("TypePosition"), savedInstanceState.GetString("ExplanationText"), 
                    savedInstanceState.GetString("NameText"), savedInstanceState.GetString("MailText"));
            }
        }

        private void InitToolbar()
        {
            SetSupportActionBar(_toolbar);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            FindViewById<TextView>(Resource.Id.feedback_toolbar_title).Text = "Stel uw vraag";

            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                Window.ClearFlags(Android.Views.WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(Android.Views.WindowManagerFlags.DrawsSystemBarBackgrounds);
            }
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
            }

            return base.OnOptionsItemSelected(item);
        }

        private void InitFragment()
        {
            if(_feedbackFragment == null)
            {
                _feedbackFragment = new FeedbackFragment();
            }

            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.item_holder, _feedbackFragment).Commit();
        }

        public void FinishFeedbackSuccess()
        {
            // The empty intent carries no data; only the Ok result matters to the caller.
            SetResult(Result.Ok, new Intent());
            Finish();
        }
    }
}
