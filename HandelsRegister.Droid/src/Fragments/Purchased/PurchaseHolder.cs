using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace HandelsRegister.Droid.Fragments.Purchased
{
    /// <summary>
    /// One row of the purchases list. The placeholder row has none of the text views and no click.
    /// </summary>
    public class PurchaseHolder : RecyclerView.ViewHolder
    {
        public TextView Name { get; }
        public TextView ProductName { get; }
        public TextView PurchaseDate { get; }

        public PurchaseHolder(View itemView, Action<int> clickListener) : base(itemView)
        {
            Name = itemView.FindViewById<TextView>(Resource.Id.purchase_item_name);
            ProductName = itemView.FindViewById<TextView>(Resource.Id.purchase_item_product);
            PurchaseDate = itemView.FindViewById<TextView>(Resource.Id.purchase_item_date);
            if (clickListener != null)
                itemView.Click += (sender, e) => clickListener(AdapterPosition);
        }
    }
}
