using Android.Content;
using AndroidX.RecyclerView.Widget;

namespace Android_HandelsRegister.Helpers
{
    /// <summary>
    /// Vertical layout manager of the search result list.
    /// </summary>
    public class CompanyLinearLayoutManager : LinearLayoutManager
    {
        public CompanyLinearLayoutManager(Context context) : base(context)
        {
        }
    }
}
