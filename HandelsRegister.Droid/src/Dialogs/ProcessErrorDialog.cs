/*
 * Shows a one-button alert telling the user that the product cannot be ordered in the app and must
 * be ordered by phone.
 */
using Android.App;
using Android.Content;
using AndroidX.AppCompat.App;

namespace HandelsRegister.Droid.Dialogs
{
    public class ProcessErrorDialog
    {
        public ProcessErrorDialog()
        {
        }

        public static void CreateDialog(Context context)
        {
            // Showing a dialog for a finishing activity can fail, so the alert is skipped then;
            // any other context goes straight to the builder.
            if ((context is Activity activity && activity.IsFinishing) || (context is AppCompatActivity appCompatActivity && appCompatActivity.IsFinishing))
            {
                return;
            }

            new AndroidX.AppCompat.App.AlertDialog.Builder(context)
                .SetTitle("Bestel telefonisch")
                .SetMessage("Dit product is op dit moment niet leverbaar via de App, u kunt deze telefonisch bestellen bij het Service Center van de TALRORIA, bereikbaar onder nummer 000 000 0000")
                .SetPositiveButton("Ok", (s, e) => { return; })
                .Show();
        }
    }
}
