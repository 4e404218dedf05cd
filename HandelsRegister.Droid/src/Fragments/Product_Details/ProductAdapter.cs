/*
 * Shows a fixed list of OrderDetailsItem rows, each with a layout chosen by its Type: section
 * title, title-and-value block, or separator. GetItemViewType passes Type through and
 * OnCreateViewHolder turns it into a layout. One holder class finds whichever text views that
 * layout has, so binding fills only the views that are present.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace HandelsRegister.Droid.Fragments.Product_Details
{
    /// <summary>
    /// Shows the rows of one product order; the list does not change, so a row's id is its position.
    /// </summary>
    public class ProductAdapter : RecyclerView.Adapter
    {
        private readonly List<OrderDetailsItem> _items;

        public ProductAdapter(List<OrderDetailsItem> items)
        {
            _items = items;
        }

        public override int ItemCount => _items.Count;

        public override long GetItemId(int position)
        {
            return position;
        }

        public override int GetItemViewType(int position)
        {
            return _items[position].Type;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Any type other than SECTION or BLOCK falls through to the separator layout.
            int layout = viewType == OrderDetailsItem.SECTION ? Resource.Layout.ProductOrderItemSection
                : viewType == OrderDetailsItem.BLOCK ? Resource.Layout.ProductOrderItemBlock
                : Resource.Layout.ProductOrderSeperator;
            return new OrderDetailsHolder(LayoutInflater.From(parent.Context).Inflate(layout, parent, false));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = (OrderDetailsHolder)holder;
            // A section has a title view but no value view, so Value is null there.
            if (vh.Title != null)
                vh.Title.Text = _items[position].Title;
            if (vh.Value != null)
                vh.Value.Text = _items[position].Value;
        }

        /// <summary>
        /// A separator row has neither text view.
        /// </summary>
        private class OrderDetailsHolder : RecyclerView.ViewHolder
        {
            public TextView Title { get; }
            public TextView Value { get; }

            public OrderDetailsHolder(View itemView) : base(itemView)
            {
                // The section and block layouts use different ids for their title views, so the
                // first id found is used.
                Title = itemView.FindViewById<TextView>(Resource.Id.item_section_title) ?? itemView.FindViewById<TextView>(Resource.Id.item_block_title);
                Value = itemView.FindViewById<TextView>(Resource.Id.item_block_value);
            }
        }
    }
}
