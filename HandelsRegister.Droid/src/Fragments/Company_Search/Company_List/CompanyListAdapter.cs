/*
 * Shows the companies of the CompanyListViewModel that the adapter owns, one row each, with name,
 * first address and number. Changes to that collection may arrive off the UI thread, and each one
 * triggers a full redraw on the UI thread. When a row is tapped, its position is looked up in the
 * collection and passed with the activity to CompanyListFragment.OnCompanyClick.
 */
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Com.Lilarcor.Cheeseknife;
using HandelsRegister.ViewModels;

namespace HandelsRegister.Droid.Fragments.Company_Search.Company_List
{
    /// <summary>
    /// One row per company of the view model; the list redraws whenever the companies change, and a
    /// tapped row opens that company.
    /// </summary>
    public class CompanyListAdapter : RecyclerView.Adapter
    {
        private readonly Activity _activity;

        public CompanyListViewModel ViewModel { get; } = new CompanyListViewModel();

        public CompanyListAdapter(Activity activity)
        {
            _activity = activity;
            // Views may only be touched on the UI thread, so the redraw is posted there whichever
            // thread changed the collection.
            ViewModel.Companies.CollectionChanged += (sender, e) => _activity.RunOnUiThread(NotifyDataSetChanged);
        }

        public override int ItemCount => ViewModel.Companies.Count;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CompanyListItem, parent, false);
            // The position is resolved when the row is tapped, not when the holder is made,
            // because a holder is reused for other rows.
            return new CompanyListHolder(view, position => CompanyListFragment.OnCompanyClick(_activity, ViewModel.Companies[position]));
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var company = ViewModel.Companies[position];
            var companyHolder = (CompanyListHolder)holder;

            companyHolder.Name.Text = company.ToString();
            // This is null when the company has no addresses or an empty list, which leaves the
            // field blank.
            companyHolder.Address.Text = company.addresses?.FirstOrDefault()?.ToString();
            companyHolder.Number.Text = company.talroriaNumber;
        }
    }

    public class CompanyListHolder : RecyclerView.ViewHolder
    {
        [InjectView(Resource.Id.item_search_name)]
        public TextView Name { get; private set; }

        [InjectView(Resource.Id.item_search_address)]
        public TextView Address { get; private set; }

        [InjectView(Resource.Id.item_search_talroria)]
        public TextView Number { get; private set; }

        public CompanyListHolder(View itemView, Action<int> clickListener) : base(itemView)
        {
            Cheeseknife.Inject(this, itemView);
            itemView.Click += (sender, e) => clickListener(AdapterPosition);
        }
    }
}
