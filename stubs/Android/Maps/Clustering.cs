// Stand-in for the map clustering utility (Android.Gms.Maps.Utils.Clustering, .Algorithm, .View, .UI): groups items by distance at the map's zoom and renders them as markers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering.Algorithm;
using Android.Gms.Maps.Utils.Clustering.View;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Gms.Maps.Utils.Clustering
{
    public partial interface IClusterItem
    {
        LatLng Position { get; }
        string Title { get; }
        string Snippet { get; }
    }

    public partial interface ICluster
    {
        ICollection Items { get; }
        LatLng Position { get; }
        int Size { get; }
    }

    public partial class StaticCluster : Java.Lang.Object, ICluster
    {
        private readonly List<Java.Lang.Object> _items = new List<Java.Lang.Object>();

        public StaticCluster(LatLng center) { Position = center; }

        public ICollection Items => _items;
        public LatLng Position { get; }
        public int Size => _items.Count;

        public bool Add(Java.Lang.Object item)
        {
            _items.Add(item);
            return true;
        }
    }

    /// <summary>Keeps the items, clusters them at the map's zoom and has the renderer draw the result; as the map's
    /// marker-click and camera-idle listener it passes marker taps on and re-clusters when the zoom changes.</summary>
    public partial class ClusterManager : Java.Lang.Object, GoogleMap.IOnMarkerClickListener, GoogleMap.IOnCameraIdleListener
    {
        private readonly GoogleMap _map;
        private readonly NonHierarchicalDistanceBasedAlgorithm _algorithm = new NonHierarchicalDistanceBasedAlgorithm();
        private IOnClusterClickListener _clusterClick;
        private IOnClusterItemClickListener _itemClick;
        private float? _clusteredZoom;

        public ClusterManager(Context context, GoogleMap map)
        {
            _map = map;
            Renderer = new DefaultClusterRenderer(context, map, this);
        }

        public interface IOnClusterClickListener { bool OnClusterClick(ICluster cluster); }
        public interface IOnClusterItemClickListener { bool OnClusterItemClick(Java.Lang.Object item); }

        public DefaultClusterRenderer Renderer { get; set; }

        public void SetOnClusterClickListener(IOnClusterClickListener listener) => _clusterClick = listener;
        public void SetOnClusterItemClickListener(IOnClusterItemClickListener listener) => _itemClick = listener;
        /// <summary>
        /// Ignored in this stub: markers never animate, while the library animates cluster changes.
        /// </summary>
        public void SetAnimation(bool animate) { }

        public void AddItems(ICollection items)
        {
            foreach (Java.Lang.Object item in items)
                _algorithm.AddItem(item);
        }

        public void ClearItems() => _algorithm.ClearItems();

        public void Cluster()
        {
            _clusteredZoom = _map.CameraPosition.Zoom;
            // Clustering and rendering run at once on the caller's thread in this stub, unlike the
            // library, which clusters in the background.
            Renderer.OnClustersChanged(_algorithm.GetClusters(_clusteredZoom.Value));
        }

        public void OnCameraIdle()
        {
            if (_clusteredZoom != _map.CameraPosition.Zoom)
                Cluster();
        }

        public bool OnMarkerClick(Marker marker)
        {
            var cluster = Renderer.GetCluster(marker);
            if (cluster != null)
                return _clusterClick?.OnClusterClick(cluster) ?? false;
            var item = Renderer.GetClusterItem(marker);
            return item != null && (_itemClick?.OnClusterItemClick(item) ?? false);
        }
    }
}

namespace Android.Gms.Maps.Utils.Clustering.Algorithm
{
    /// <summary>Each item not yet taken starts a cluster at its own position and takes every free item within a
    /// square of MaxDistanceBetweenClusteredItems dp around it, measured at the whole-number zoom level.</summary>
    public partial class NonHierarchicalDistanceBasedAlgorithm
    {
        private readonly List<Java.Lang.Object> _items = new List<Java.Lang.Object>();

        public int MaxDistanceBetweenClusteredItems { get; set; } = 100;

        public void AddItem(Java.Lang.Object item) => _items.Add(item);
        public void ClearItems() => _items.Clear();

        public IList<ICluster> GetClusters(float zoom)
        {
            // Items already taken are never moved here, while the library moves an item to a later
            // cluster whose centre is nearer.
            var half = MaxDistanceBetweenClusteredItems / Math.Pow(2, (int)zoom) / 256 / 2;
            var taken = new HashSet<Java.Lang.Object>(ReferenceEqualityComparer.Instance);
            var clusters = new List<ICluster>();
            foreach (var item in _items)
            {
                if (!taken.Add(item))
                    continue;
                var center = ((IClusterItem)item).Position;
                var (x, y) = center.World;
                var cluster = new StaticCluster(center);
                cluster.Add(item);
                foreach (var other in _items.Where(o => !taken.Contains(o)))
                {
                    var (ox, oy) = ((IClusterItem)other).Position.World;
                    if (Math.Abs(ox - x) <= half && Math.Abs(oy - y) <= half)
                    {
                        taken.Add(other);
                        cluster.Add(other);
                    }
                }
                clusters.Add(cluster);
            }
            return clusters;
        }
    }
}

namespace Android.Gms.Maps.Utils.Clustering.View
{
    /// <summary>Draws each cluster of at least four items as one marker and the rest as one marker per item,
    /// through the overridable hooks; markers of the previous clustering are removed.</summary>
    public partial class DefaultClusterRenderer : Java.Lang.Object
    {
        private readonly GoogleMap _map;
        private readonly List<(Marker Marker, ICluster Cluster, Java.Lang.Object Item)> _drawn = new List<(Marker, ICluster, Java.Lang.Object)>();

        public DefaultClusterRenderer(Context context, GoogleMap map, ClusterManager clusterManager) { _map = map; }

        protected virtual bool ShouldRenderAsCluster(ICluster cluster) => cluster.Size >= 4;
        protected virtual void OnBeforeClusterRendered(ICluster cluster, MarkerOptions markerOptions) { }
        protected virtual void OnBeforeClusterItemRendered(Java.Lang.Object item, MarkerOptions markerOptions) { }
        protected virtual void OnClusterRendered(ICluster cluster, Marker marker) { }
        protected virtual void OnClusterItemRendered(Java.Lang.Object item, Marker marker) { }

        public Marker GetMarker(ICluster cluster) => _drawn.FirstOrDefault(d => d.Cluster == cluster).Marker;
        public Marker GetMarker(Java.Lang.Object item) => _drawn.FirstOrDefault(d => d.Item == item).Marker;
        public ICluster GetCluster(Marker marker) => _drawn.FirstOrDefault(d => d.Marker == marker).Cluster;
        public Java.Lang.Object GetClusterItem(Marker marker) => _drawn.FirstOrDefault(d => d.Marker == marker).Item;

        internal void OnClustersChanged(IEnumerable<ICluster> clusters)
        {
            _drawn.ForEach(d => d.Marker.Remove());
            _drawn.Clear();
            foreach (var cluster in clusters)
            {
                if (ShouldRenderAsCluster(cluster))
                {
                    var options = new MarkerOptions().SetPosition(cluster.Position);
                    OnBeforeClusterRendered(cluster, options);
                    var marker = _map.AddMarker(options);
                    marker.ClusterSize = cluster.Size;
                    _drawn.Add((marker, cluster, null));
                    OnClusterRendered(cluster, marker);
                    continue;
                }
                foreach (Java.Lang.Object item in cluster.Items)
                {
                    var clusterItem = (IClusterItem)item;
                    var options = new MarkerOptions().SetPosition(clusterItem.Position).SetTitle(clusterItem.Title).SetSnippet(clusterItem.Snippet);
                    OnBeforeClusterItemRendered(item, options);
                    var marker = _map.AddMarker(options);
                    _drawn.Add((marker, null, item));
                    OnClusterItemRendered(item, marker);
                }
            }
        }
    }
}

namespace Android.Gms.Maps.Utils.UI
{
    /// <summary>Makes a marker icon of a content view on a background, sized by the background drawable.</summary>
    public partial class IconGenerator : Java.Lang.Object
    {
        private Drawable _background;

        public IconGenerator(Context context) { }

        public void SetContentView(Android.Views.View contentView) { }
        public void SetBackground(Drawable background) => _background = background;

        /// <summary>
        /// The content view is ignored in this stub, so the icon's size comes from the background
        /// alone (at least 1 x 1), unlike the library, which measures the content view.
        /// </summary>
        public Bitmap MakeIcon() => Bitmap.CreateBitmap(Math.Max(1, _background?.IntrinsicWidth ?? 1), Math.Max(1, _background?.IntrinsicHeight ?? 1), Bitmap.Config.Argb8888);
    }
}
