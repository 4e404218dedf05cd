/*
 * Holds the views of one product row, looked up by Cheeseknife, plus per-row state the adapter
 * uses while expanding and collapsing the long description. When a click listener is given, the
 * purchase button reports the holder's current adapter position to it.
 */
using System;
using Com.Lilarcor.Cheeseknife;
using Android.Views;
using Android.Views.Animations;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Android.Graphics;


namespace HandelsRegister.Droid.Fragments.Company_Details
{
    public class CompanyDetailsHolder : RecyclerView.ViewHolder
    {
        [InjectView(Resource.Id.product_name)]
        public TextView ProductName { get; private set; }

        [InjectView(Resource.Id.product_purchase)]
        public Button ProductPurchase { get; private set; }

        [InjectView(Resource.Id.product_description)]
        public TextView ProductDescription { get; private set; }

        [InjectView(Resource.Id.product_toggle_container)]
        public LinearLayout ProductToggleContainer { get; private set; }

        [InjectView(Resource.Id.product_toggle_title)]
        public TextView ProductToggleTitle { get; private set; }

        [InjectView(Resource.Id.product_toggle_icon)]
        public ImageView ProductToggleIcon { get; private set; }

        [InjectView(Resource.Id.product_description_long)]
        public TextView ProductDescriptionLong { get; private set; }

        [InjectView(Resource.Id.product_description_separator)]
        public View ProductDescriptionSeperator { get; private set; }

        /// <summary>
        /// True while a height animation runs; the adapter ignores toggle taps until it clears.
        /// </summary>
        public bool isAnimating { get; set; }

        /// <summary>
        /// Whether the long description is expanded; reset to false on every content bind.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// The toggle container's Click handler of the latest bind.
        /// </summary>
        public EventHandler ToggleClick { get; set; }

        /// <summary>
        /// A null listener, as for empty rows, leaves the purchase button unwired.
        /// </summary>
        public CompanyDetailsHolder(View itemView, Action<int> clickListener) : base(itemView)
        {
            Cheeseknife.Inject(this, itemView);
            if (clickListener != null)
                ProductPurchase.Click += (sender, e) => clickListener(AdapterPosition);
        }
    }
}
