/*
 * Builds fixed menu rows from parallel arrays of titles and image resources, showing each row as
 * an image with text. A tap goes from the holder's click handler, as the row's adapter position,
 * to the ItemClick event that the owner subscribes to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Com.Lilarcor.Cheeseknife;

namespace HandelsRegister.Droid.Fragments.Information
{
    /// <summary>
    /// The rows of the information menu; titles and images are paired by position.
    /// </summary>
    public class InformationAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The rows are built once in the constructor and never changed.
        /// </summary>
        private readonly List<InformationItem> _items;

        public event EventHandler<int> ItemClick;

        public InformationAdapter(string[] titles, int[] images)
        {
            // Titles and images are paired by index, so titles[2] gets images[2]. images needs at
            // least as many entries as titles, and any extra images are ignored.
            _items = titles.Select((title, position) => new InformationItem(title, images[position])).ToList();
        }

        public override int ItemCount => _items.Count;

        // The rows never change, so a row's position is its stable id.
        public override long GetItemId(int position) => position;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.InformationItem, parent, false);
            // With no subscriber, the tap has no effect.
            return new InformationHolder(view, position => ItemClick?.Invoke(this, position));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var informationHolder = (InformationHolder)holder;
            informationHolder.Text.Text = _items[position].Text;
            informationHolder.Image.SetImageResource(_items[position].ImageResource);
        }
    }

    public class InformationHolder : RecyclerView.ViewHolder
    {
        [InjectView(Resource.Id.info_item_image)]
        public ImageView Image { get; private set; }

        [InjectView(Resource.Id.info_item_text)]
        public TextView Text { get; private set; }

        public InformationHolder(View itemView, Action<int> clickListener) : base(itemView)
        {
            Cheeseknife.Inject(this, itemView);
            // AdapterPosition is read at tap time, so a recycled holder reports the row it
            // currently shows.
            itemView.Click += (sender, e) => clickListener(AdapterPosition);
        }
    }
}
