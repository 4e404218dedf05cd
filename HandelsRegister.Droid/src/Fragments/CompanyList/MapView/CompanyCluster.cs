/*
 * A plain cluster implementation with settable fields for its member items, position, size and
 * selection flag.
 */
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering;
using Java.Lang;
using System.Collections;

namespace HandelsRegister.Droid.Fragments.CompanyList.MapView
{
    public class CompanyCluster : Object, ICluster
    {
        public ICollection Items { get; set; }

        public LatLng Position { get; set; }

        public int Size { get; set; }

        public bool IsSelected { get; set; }
    }
}
