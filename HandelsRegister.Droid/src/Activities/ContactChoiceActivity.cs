/*
 * Lets the user choose between two contact routes, each opening its own activity for a result: the
 * feedback choice starts MopinionFeedbackActivity and the question choice starts FeedbackActivity.
 * When either returns Ok, this chooser closes too, so the user lands back on the screen that
 * opened it. Toolbar and system bar set-up match the app's other screens.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Com.Lilarcor.Cheeseknife;
using HandelsRegister.Droid.Util;

namespace HandelsRegister.Droid.Activities
{
    [Activity(Label = "ContactChoiceActivity")]
    public class ContactChoiceActivity : AppCompatActivity
    {
        [InjectView(Resource.Id.contact_toolbar)]
        Toolbar _toolbar;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            DeviceOrientationUtil.ForcePortraitOnPhones(this);

            SetContentView(Resource.Layout.activity_contact_choice);
            Cheeseknife.Inject(this);

            NavigationBarColorUtil.SetGrayscaleNavigationBar(this);

            InitToolbar();
        }

        private void InitToolbar()
        {
            SetSupportActionBar(_toolbar);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);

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

        [InjectOnClick(Resource.Id.open_feedback_choice)]
        private void OpenFeedback(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(MopinionFeedbackActivity));
            // Both routes use request code 1, and the result handler does not check the code, so
            // only the result value decides what happens.
            StartActivityForResult(intent, 1);
        }

        [InjectOnClick(Resource.Id.open_vraag_choice)]
        private void OpenVraag(object sender, EventArgs e)
        {
            var intent = new Intent(this, typeof(FeedbackActivity));
            StartActivityForResult(intent, 1);
        }

        protected override void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // FeedbackActivity returns Ok from FinishFeedbackSuccess; a plain back press leaves
            // the result as Canceled and keeps this chooser open.
            if (resultCode == Result.Ok)
            {
                Finish();
            }
        }
    }
}
