/*
 * Builds map marker icons for single items and for clusters, and remembers which cluster is
 * selected. Item icons come from vector drawables drawn into bitmaps, one per selected state, and
 * are kept in static fields after first use. Cluster icons show the cluster size over a background
 * drawable and are cached in a LazyCache service keyed by that size. The MarkerOptions overloads
 * set the icon before a marker is added; the Marker overloads change the icon of a marker already
 * shown. All this state is static and shared process-wide.
 */
using Android.Graphics;
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering;
using Android.Gms.Maps.Utils.UI;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using LazyCache;

namespace HandelsRegister.Droid.Extensions
{
	public static class MarkerExtensions
	{
        /// <summary>
        /// Keyed by the cluster size as text, so for example every cluster of 12 items shares one
        /// icon.
        /// </summary>
        private static IAppCache _bitmapCache = new CachingService();
        private static BitmapDescriptor _selectedBitmapDescriptor;
        private static BitmapDescriptor _deselectedBitmapDescriptor;
        /// <summary>
        /// Only one cluster can be selected at a time; the cluster SetSelected and SetDeselected
        /// overloads write this field.
        /// </summary>
        private static ICluster _selectedCluster;

        public static MarkerOptions SetSelected(this MarkerOptions markerOptions)
        {
            return GenerateItemMarkerOptions(true, markerOptions);
        }
        public static MarkerOptions SetDeselected(this MarkerOptions markerOptions)
        {
            return GenerateItemMarkerOptions(false, markerOptions);
        }
        public static MarkerOptions SetClusterDeselected(this MarkerOptions markerOptions, ICluster cluster)
        {
            return GenerateClusterMarkerOptions(cluster, false, markerOptions);
        }
        public static Marker SetSelected(this Marker marker)
        {
            var options = GenerateItemMarkerOptions(true);

            // A null marker is returned unchanged rather than throwing.
            if (marker != null && options.Icon != null)
            {
                marker.SetIcon(options.Icon);
            }

            return marker;
        }
        public static Marker SetDeselected(this Marker marker)
        {
            var options = GenerateItemMarkerOptions(false);

            if (marker != null && options.Icon != null)
            {
                marker.SetIcon(options.Icon);
            }

            return marker;
        }
        public static Marker SetClusterDeselected(this Marker marker, ICluster cluster)
        {
            var options = GenerateClusterMarkerOptions(cluster, false);

            if (marker != null && options.Icon != null)
            {
                marker.SetIcon(options.Icon);
            }

            return marker;
        }

        private static MarkerOptions GenerateItemMarkerOptions(bool isSelected, MarkerOptions markerOptions = null)
        {
            BitmapDescriptor GenerateBitmapDescriptor()
            {
                var vectorDrawable = ContextCompat.GetDrawable(Android.App.Application.Context, isSelected ? Resource.Drawable.map_marker_selected : Resource.Drawable.map_marker_deselected);
                // A drawable with no bounds draws nothing, so it is sized to its intrinsic width
                // and height before being painted onto a bitmap of the same size.
                vectorDrawable.SetBounds(0, 0, vectorDrawable.IntrinsicWidth, vectorDrawable.IntrinsicHeight);
                var bitmap = Bitmap.CreateBitmap(vectorDrawable.IntrinsicWidth, vectorDrawable.IntrinsicHeight, Bitmap.Config.Argb8888);
                var canvas = new Canvas(bitmap);
                vectorDrawable.Draw(canvas);

                // BitmapDescriptorFactory builds the icon from a bitmap, which is why the vector
                // drawable is rasterized first.
                var descriptor = BitmapDescriptorFactory.FromBitmap(bitmap);

                //Cache bitmapdescriptor
                if (isSelected)
                {
                    _selectedBitmapDescriptor = descriptor;
                }
                else
                {
                    _deselectedBitmapDescriptor = descriptor;
                }

                return descriptor;
            }

            if (markerOptions == null)
            {
                markerOptions = new MarkerOptions();
            }

            BitmapDescriptor icon;

            // The cached descriptor for the wanted state is used when present; the first call for
            // each state builds and stores it.
            if (isSelected && _selectedBitmapDescriptor != null)
            {
                icon = _selectedBitmapDescriptor;
            }
            else if (!isSelected && _deselectedBitmapDescriptor != null)
            {
                icon = _deselectedBitmapDescriptor;
            }
            else
            {
                icon = GenerateBitmapDescriptor();
            }

            markerOptions.SetIcon(icon);

            return markerOptions;
        }
        private static MarkerOptions GenerateClusterMarkerOptions(ICluster cluster, bool isSelected, MarkerOptions markerOptions = null)
        {
            if (markerOptions == null)
            {
                markerOptions = new MarkerOptions();
            }

            // GetOrAdd runs the generator only when no icon for this size is cached yet.
            var icon = _bitmapCache.GetOrAdd(cluster.Size.ToString(), () => GenerateClusterBitmapDescriptor(cluster));

            markerOptions.SetIcon(icon);

            return markerOptions;
        }

        private static BitmapDescriptor GenerateClusterBitmapDescriptor(ICluster cluster)
        {
            var vectorDrawable = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.map_marker_cluster);
            var iconGenerator = new IconGenerator(Android.App.Application.Context);

            var textView = new TextView(Android.App.Application.Context);
            textView.Gravity = GravityFlags.Center;
            textView.LayoutParameters = new FrameLayout.LayoutParams(vectorDrawable.IntrinsicWidth, vectorDrawable.IntrinsicHeight);
            textView.SetTextColor(Color.White);
            // TextSize is in scaled pixels, so the count follows the user's font scale.
            textView.TextSize = 14;
            textView.Text = cluster.Size.ToString();

            iconGenerator.SetContentView(textView);
            iconGenerator.SetBackground(vectorDrawable);

            return BitmapDescriptorFactory.FromBitmap(iconGenerator.MakeIcon());
        }

        public static bool IsSelected(this ICluster cluster)
        {
            // Compares references, so only the exact cluster object passed to SetSelected counts
            // as selected.
            return cluster == _selectedCluster;
        }
        public static void SetSelected(this ICluster cluster)
        {
            _selectedCluster = cluster;
        }
        public static void SetDeselected(this ICluster cluster)
        {
            // Clears the selection whichever cluster it is called on.
            _selectedCluster = null;
        }
	}
}
