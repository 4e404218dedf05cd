// Stand-in for the AndroidX and Material libraries the app uses: AppCompat activity, action bar,
// toolbar and dialogs, RecyclerView, ViewPager with fragment pages, CardView, SwipeRefreshLayout,
// ContextCompat, BottomNavigationView and Snackbar.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using StandIn;

namespace AndroidX.AppCompat.App
{
    public partial class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar) => SupportActionBar = toolbar == null ? null : new ActionBar();
    }

    /// <summary>The action bar on the toolbar; with home-as-up, the device offers "tap home".</summary>
    public partial class ActionBar : Java.Lang.Object
    {
        internal bool HomeAsUp;

        public void SetDisplayShowHomeEnabled(bool showHome) { }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;
        /// <summary>
        /// Does nothing in this stub. In AppCompat, passing false hides the action bar's title.
        /// </summary>
        public void SetDisplayShowTitleEnabled(bool showTitle) { }
    }

    public partial class AlertDialog : Android.App.Dialog
    {
        public AlertDialog(Context context) : base(context) { }

        public class Builder : AlertBuilder<Builder, AlertDialog>
        {
            public Builder(Context context) : base(context, c => new AlertDialog(c)) { }
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public partial class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }

    }

    public partial class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context) { }
    }
}

namespace AndroidX.Fragment.App
{
    public abstract partial class FragmentStatePagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        readonly FragmentManager _manager;
        readonly Dictionary<int, Fragment> _pages = new Dictionary<int, Fragment>();

        protected FragmentStatePagerAdapter(FragmentManager fm) { _manager = fm; }

        public abstract Fragment GetItem(int position);

        /// <summary>Keeps the pages within the offscreen limit of the current one, each a fragment whose
        /// view sits in the pager; on a data change, pages reported as PositionNone are made anew.</summary>
        internal override void Populate(AndroidX.ViewPager.Widget.ViewPager pager, bool dataChanged)
        {
            int from = Math.Max(0, pager.CurrentItem - pager.OffscreenPageLimit), to = Math.Min(Count - 1, pager.CurrentItem + pager.OffscreenPageLimit);
            foreach (var (pos, f) in _pages.ToList())
            {
                if (pos >= from && pos <= to && !(dataChanged && GetItemPosition(f) == PositionNone)) continue;
                _manager.RemoveNow(f, false);
                _pages.Remove(pos);
            }
            for (var pos = from; pos <= to; pos++)
            {
                if (_pages.ContainsKey(pos)) continue;
                _pages[pos] = GetItem(pos);
                _manager.AddNow(_pages[pos], pager, pager.Id, null);
            }
            var order = _pages.OrderBy(p => p.Key).Select(p => p.Value.View).ToList();
            pager.Children.Sort((a, b) => order.IndexOf(a).CompareTo(order.IndexOf(b)));
        }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public partial class ViewPager : ViewGroup
    {
        PagerAdapter _adapter;

        public ViewPager(Context context) : base(context) { }

        public int OffscreenPageLimit { get; set; } = 1;
        public int PageMargin { get; set; }
        internal int CurrentItem;

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                _adapter = value;
                // Setting null throws NullReferenceException in this stub, unlike ViewPager, which
                // accepts null to clear the adapter.
                value.Pagers.Add(this);
                Populate(true);
            }
        }

        public void SetClipToPadding(bool clipToPadding) { }

        /// <summary>
        /// smoothScroll is ignored in this stub, so the page switch is immediate and never
        /// animated.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            CurrentItem = item;
            Populate(false);
        }

        internal void Populate(bool dataChanged)
        {
            CurrentItem = Math.Max(0, Math.Min(CurrentItem, _adapter.Count - 1));
            _adapter.Populate(this, dataChanged);
        }
    }

    public abstract partial class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        internal readonly List<ViewPager> Pagers = new List<ViewPager>();

        public abstract int Count { get; }
        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;
        public virtual float GetPageWidth(int position) => 1f;

        public void NotifyDataSetChanged() => Pagers.ForEach(p => p.Populate(true));

        internal abstract void Populate(ViewPager pager, bool dataChanged);
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView : ViewGroup
    {
        Adapter _adapter;
        LayoutManager _layout;
        internal readonly List<ViewHolder> Holders = new List<ViewHolder>();

        public RecyclerView(Context context) : base(context) { }

        public void SetAdapter(Adapter adapter)
        {
            _adapter?.Views.Remove(this);
            _adapter = adapter;
            adapter?.Views.Add(this);
            Rebuild();
        }

        public void SetLayoutManager(LayoutManager layout)
        {
            _layout = layout;
            Rebuild();
        }
        /// <summary>
        /// Does nothing in this stub, unlike RecyclerView, which scrolls the list so that the item
        /// at that position is shown.
        /// </summary>
        public void ScrollToPosition(int position) { }

        /// <summary>Makes and binds a holder for every item; a holder is made only once the layout
        /// manager is set, as Android lays out no rows without one.</summary>
        internal void Rebuild()
        {
            RemoveAllViews();
            Holders.Clear();
            if (_adapter == null || _layout == null) return;
            // Creates and binds a holder for every item, unlike RecyclerView, which creates
            // holders only for visible rows and reuses them when scrolling.
            for (var i = 0; i < _adapter.ItemCount; i++)
            {
                var type = _adapter.GetItemViewType(i);
                var holder = _adapter.OnCreateViewHolder(this, type);
                holder.ItemViewType = type;
                holder.Owner = this;
                Holders.Add(holder);
                AddView(holder.ItemView);
                Bind(holder, i);
            }
        }

        void Bind(ViewHolder holder, int position)
        {
            if (_adapter.HasStableIds) holder.ItemId = _adapter.GetItemId(position);
            _adapter.OnBindViewHolder(holder, position);
        }

        internal override string Describe(string id) => "[list] " + (id == null ? "" : id + " ") + "(" + Holders.Count + " rows)" + Flags();

        public abstract partial class Adapter : Java.Lang.Object
        {
            internal readonly List<RecyclerView> Views = new List<RecyclerView>();

            public bool HasStableIds { get; set; }
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public virtual int GetItemViewType(int position) => 0;
            public virtual long GetItemId(int position) => -1;

            public void NotifyDataSetChanged() => Views.ToList().ForEach(v => v.Rebuild());
        }

        public abstract partial class ViewHolder : Java.Lang.Object
        {
            internal RecyclerView Owner;

            protected ViewHolder(View itemView) { ItemView = itemView; }

            public View ItemView { get; }
            public int ItemViewType { get; internal set; }
            public long ItemId { get; internal set; } = -1;
            public int AdapterPosition => Owner?.Holders.IndexOf(this) ?? -1;
        }

        public abstract partial class LayoutManager : Java.Lang.Object
        {
        }
    }

    public partial class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context) { }
    }
}

namespace AndroidX.CardView.Widget
{
    public partial class CardView : FrameLayout
    {
        public CardView(Context context) : base(context) { }
    }
}

namespace AndroidX.SwipeRefreshLayout.Widget
{
    public partial class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }

        public bool Refreshing { get; set; }

        public void SetColorSchemeResources(params int[] colorResIds) { }
        public void SetProgressViewOffset(bool scale, int start, int end) { }

        internal override string Describe(string id) => Refreshing ? id + " (refreshing)" : id;
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);
        public static Android.Graphics.Drawables.Drawable GetDrawable(Context context, int id) => Device.Current.Res.Drawable(id);
    }
}

namespace Google.Android.Material.BottomNavigation
{
    public partial class BottomNavigationView : FrameLayout
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public BottomNavigationView(Context context) : base(context) { }

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        internal void InflateMenu(int resId)
        {
            Items.AddRange(Device.Current.Res.MenuItems(resId).Select(i => new MenuItem { ItemId = i.Id, Title = i.Title }));
            if (Items.Count > 0) Items[0].IsChecked = true;
        }

        /// <summary>A tab tap: the listener hears of it, and the tab is selected if it handled it.</summary>
        internal void Select(MenuItem item)
        {
            var e = new NavigationItemSelectedEventArgs(item);
            NavigationItemSelected?.Invoke(this, e);
            if (e.Handled)
                foreach (var i in Items) i.IsChecked = i == item;
        }

        internal IEnumerable<string> Tabs() => Items.Select(i =>
            "[tab] " + Device.Current.Res.Name("id", i.ItemId) + " " + TextView.Quote(i.Title ?? "") + (i.IsChecked ? " (selected)" : ""));

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(IMenuItem item) { Item = item; }
            public bool Handled { get; set; } = true;
            public IMenuItem Item { get; }
        }
    }
}

namespace Google.Android.Material.Snackbar
{
    /// <summary>A snackbar's text goes into the device log, shown once on the next screen.</summary>
    public partial class Snackbar : Java.Lang.Object
    {
        public const int LengthLong = 0;

        string _text;

        /// <summary>
        /// Ignores the view and the duration, so it never fails, unlike Material's Snackbar.make.
        /// That method throws IllegalArgumentException when it finds no suitable parent above the
        /// view.
        /// </summary>
        public static Snackbar Make(View view, string text, int duration) => new Snackbar { _text = text };

        public void Show() => Device.AddLog("[snackbar] " + _text);
    }
}
