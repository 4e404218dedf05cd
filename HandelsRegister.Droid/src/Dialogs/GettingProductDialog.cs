/*
 * Wraps a progress dialog that appears as soon as it is constructed and stays until Dismiss is
 * called; the user cannot cancel it.
 */
using Android.App;
using Android.Content;

namespace HandelsRegister.Droid.Dialogs
{
	public class GettingProductDialog
	{
        private ProgressDialog dialog;

		public GettingProductDialog(Context context)
		{
            dialog = new ProgressDialog(context);
            dialog.Indeterminate = true;
            dialog.SetMessage("Uw product wordt opgehaald\nEen moment geduld a.u.b.");
            dialog.SetCancelable(false);
            dialog.Show();
        }

        public void Dismiss()
        {
            // Checking IsShowing makes a second Dismiss call harmless.
            if (dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }
	}
}
