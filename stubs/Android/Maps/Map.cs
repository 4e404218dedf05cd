// Stand-in for Android.Gms.Maps: the map fragment, the map with its markers, camera and listeners, shown on the device's screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Maps
{
    public partial interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public partial class MapFragment : Android.App.Fragment
    {
        private readonly List<IOnMapReadyCallback> _pending = new List<IOnMapReadyCallback>();
        private GoogleMap _map;

        public static MapFragment NewInstance() => new MapFragment();

        /// <summary>The callback runs on the UI thread once the fragment's view exists.</summary>
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            _pending.Add(callback);
            if (View != null)
                PostReady();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view is an empty FrameLayout that draws no map, where the Maps SDK fragment
            // shows map tiles in its view.
            var view = new FrameLayout(Activity);
            PostReady();
            return view;
        }

        private void PostReady() => new Handler(Looper.MainLooper).Post(() =>
        {
            _map ??= new GoogleMap(this);
            var callbacks = _pending.ToList();
            _pending.Clear();
            callbacks.ForEach(c => c.OnMapReady(_map));
        });
    }

    public partial class GoogleMap : Java.Lang.Object
    {
        private static readonly List<WeakReference<GoogleMap>> All = new List<WeakReference<GoogleMap>>();
        private readonly MapFragment _fragment;
        private IOnMarkerClickListener _markerClick;
        private IOnCameraIdleListener _cameraIdle;
        private IOnMapClickListener _mapClick;

        static GoogleMap()
        {
            StandIn.Screen.Lines.Add(ScreenLines);
            StandIn.Screen.TapHandlers.Add(Tap);
        }

        internal GoogleMap(MapFragment fragment)
        {
            _fragment = fragment;
            lock (All)
                All.Add(new WeakReference<GoogleMap>(this));
        }

        internal readonly List<Marker> Markers = new List<Marker>();
        public UiSettings UiSettings { get; } = new UiSettings();
        public CameraPosition CameraPosition { get; private set; } = new CameraPosition(new LatLng(0, 0), 2);

        public interface IOnMarkerClickListener { bool OnMarkerClick(Marker marker); }
        public interface IOnCameraIdleListener { void OnCameraIdle(); }
        public interface IOnMapClickListener { void OnMapClick(LatLng point); }

        public void SetOnMarkerClickListener(IOnMarkerClickListener listener) => _markerClick = listener;
        public void SetOnCameraIdleListener(IOnCameraIdleListener listener) => _cameraIdle = listener;
        public void SetOnMapClickListener(IOnMapClickListener listener) => _mapClick = listener;

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, options);
            Markers.Add(marker);
            return marker;
        }

        /// <summary>The camera jumps at once; the idle listener hears of it on the UI thread afterwards.</summary>
        public void MoveCamera(CameraUpdate update)
        {
            CameraPosition = update.Apply(this);
            new Handler(Looper.MainLooper).Post(() => _cameraIdle?.OnCameraIdle());
        }

        internal View View => _fragment.View;

        /// <summary>The maps whose view is shown in the current activity.</summary>
        private static List<GoogleMap> Shown()
        {
            var activity = StandIn.Device.Current?.CurrentActivity;
            lock (All)
            {
                All.RemoveAll(w => !w.TryGetTarget(out _));
                return All.Select(w => w.TryGetTarget(out var m) ? m : null)
                    .Where(m => m != null && m._fragment.Activity == activity && m.View != null && m.View.IsShown).ToList();
            }
        }

        /// <summary>Clusters and single markers, each numbered from 1 in the order they were added.</summary>
        private IEnumerable<(string Name, Marker Marker)> Named()
        {
            int clusters = 0, singles = 0;
            foreach (var m in Markers.ToList())
                yield return (m.ClusterSize > 0 ? "cluster#" + ++clusters : "marker#" + ++singles, m);
        }

        private static IEnumerable<string> ScreenLines() => Shown().SelectMany(map => map.Named().Select(n => n.Marker.ClusterSize > 0
            ? $"{n.Name} ({n.Marker.ClusterSize})"
            : string.Format(CultureInfo.InvariantCulture, "{0}{1} ({2:0.0000}, {3:0.0000})", n.Name, n.Marker.Title == null ? "" : $" \"{n.Marker.Title}\"", n.Marker.Position.Latitude, n.Marker.Position.Longitude)));

        /// <summary>Takes "marker#N", "cluster#N" (N defaults to 1), a marker's title, or "map" for a tap beside the markers.</summary>
        private static bool Tap(string target)
        {
            var key = target.Contains('#') ? target : target + "#1";
            foreach (var map in Shown())
            {
                if (target == "map")
                {
                    // A tap on "map" names no point, so the map-click listener gets the camera's
                    // target; in the Maps SDK it gets the location that was tapped.
                    new Handler(Looper.MainLooper).Post(() => map._mapClick?.OnMapClick(map.CameraPosition.Target));
                    return true;
                }
                var hit = map.Named().FirstOrDefault(n => n.Name == key || n.Marker.Title == target).Marker;
                if (hit != null)
                {
                    // Whatever OnMarkerClick returns is dropped here; in the Maps SDK a false
                    // return lets the default action run, moving the camera to the marker and
                    // opening its info window.
                    new Handler(Looper.MainLooper).Post(() => map._markerClick?.OnMarkerClick(hit));
                    return true;
                }
            }
            return false;
        }
    }

    public partial class UiSettings : Java.Lang.Object
    {
        public bool AllGesturesEnabled { get; private set; } = true;

        public void SetAllGesturesEnabled(bool enabled) => AllGesturesEnabled = enabled;
    }

    public partial class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(Func<GoogleMap, CameraPosition> apply) { Apply = apply; }

        internal Func<GoogleMap, CameraPosition> Apply { get; }
    }

    public static partial class CameraUpdateFactory
    {
        private const float MaxZoom = 21, MinZoom = 2;

        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(map => cameraPosition);

        /// <summary>Centres the bounds and takes the highest zoom at which they fit in width x height pixels less the padding, the world being 256 dp wide at zoom 0.</summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int width, int height, int padding) => new CameraUpdate(map =>
        {
            var metrics = Android.Content.Res.Resources.System.DisplayMetrics;
            // The stand-in lays out no views, so a view of no size stands for the whole screen.
            if (width <= 0 || height <= 0)
                (width, height) = (metrics.WidthPixels, metrics.HeightPixels);
            var density = metrics.Density;
            var (x1, y1) = bounds.Southwest.World;
            var (x2, y2) = bounds.Northeast.World;
            double dx = Math.Abs(x2 - x1), dy = Math.Abs(y2 - y1);
            var zoom = Math.Min(Math.Log2((width - 2 * padding) / density / 256 / dx), Math.Log2((height - 2 * padding) / density / 256 / dy));
            var center = new LatLng((bounds.Southwest.Latitude + bounds.Northeast.Latitude) / 2, (bounds.Southwest.Longitude + bounds.Northeast.Longitude) / 2);
            return new CameraPosition(center, (float)Math.Clamp(double.IsNaN(zoom) ? MaxZoom : zoom, MinZoom, MaxZoom));
        });
    }
}
