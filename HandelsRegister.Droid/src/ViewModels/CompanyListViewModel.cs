using MvvmHelpers;

namespace HandelsRegister.ViewModels
{
    /// <summary>
    /// The companies of the last search; ResultCount is the server's total, which can be larger
    /// than the first page held in Companies.
    /// </summary>
    public class CompanyListViewModel
    {
        public ObservableRangeCollection<Company> Companies { get; } = new ObservableRangeCollection<Company>();

        public int ResultCount { get; set; }
    }
}
