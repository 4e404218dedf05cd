/*
 * Styles the cluster manager's markers. Both clusters and single company items are marked selected
 * or deselected through marker option extensions, and only groups of two or more companies are
 * drawn as a cluster.
 */
using Android.App;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering;
using Android.Gms.Maps.Utils.Clustering.View;
using HandelsRegister.Droid.Extensions;

namespace HandelsRegister.Droid.Fragments.CompanyList.MapView
{
    public class MapViewCarouselClusterRenderer : DefaultClusterRenderer
    {
        private Context _context;

        public MapViewCarouselClusterRenderer(Activity context, GoogleMap map, ClusterManager clusterManager) : base(
            context, map, clusterManager)
        {
            _context = context;
        }

        protected override void OnBeforeClusterRendered(ICluster cluster, MarkerOptions markerOptions)
        {
            if (cluster.IsSelected())
                markerOptions.SetSelected();
            else
                markerOptions.SetClusterDeselected(cluster);
        }

        protected override void OnBeforeClusterItemRendered(Java.Lang.Object item, MarkerOptions markerOptions)
        {
            // Items here are the CompanyClusterItem objects added to the cluster manager, and each
            // item's own IsSelected flag decides its marker style.
            var markerItem = item as CompanyClusterItem;
            if (markerItem.IsSelected)
                markerOptions.SetSelected();
            else
                markerOptions.SetDeselected();
        }

        /// <summary>
        /// A group of one company is drawn as a plain item marker; Size 2 or more gets the cluster
        /// marker.
        /// </summary>
        protected override bool ShouldRenderAsCluster(ICluster cluster)
        {
            return cluster.Size > 1;
        }
    }
}
