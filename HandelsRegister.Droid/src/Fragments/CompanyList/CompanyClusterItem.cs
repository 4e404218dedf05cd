/*
 * Wraps a Company as an item for the map clustering library, placed at the company's GPS
 * coordinates, and carries an IsSelected flag that the cluster renderer reads to choose the marker
 * style.
 */
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering;
using Android.Runtime;
using Java.Lang;

namespace HandelsRegister.Droid.Fragments.CompanyList
{
    public class CompanyClusterItem : Object, IClusterItem
    {
        public Company Company { get; set; }

        public bool IsSelected { get; set; }

        public CompanyClusterItem(Company company)
        {
            Company = company;
        }

        public CompanyClusterItem(System.IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        /// <summary>
        /// Built from the current Company on every read, so replacing Company moves the item.
        /// </summary>
        public LatLng Position => new LatLng(Company.gpsLatitude, Company.gpsLongitude);

        public string Snippet { get; set; }

        public string Title { get; set; }
    }
}
