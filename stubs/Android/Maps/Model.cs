// Stand-in for Android.Gms.Maps.Model: positions, bounds, camera positions, markers and their icons.
using System;
using Android.Graphics;

namespace Android.Gms.Maps.Model
{
    public partial class LatLng : Java.Lang.Object
    {
        /// <summary>
        /// Both values are stored as given; the Maps SDK clamps latitude to -90..90 and wraps
        /// longitude into -180..180, which is not done here.
        /// </summary>
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }

        /// <summary>Web Mercator world coordinates, both in 0..1 (x eastwards, y southwards).</summary>
        internal (double X, double Y) World
        {
            get
            {
                var sin = Math.Sin(Latitude * Math.PI / 180);
                return (Longitude / 360 + 0.5, 0.5 - Math.Log((1 + sin) / (1 - sin)) / (4 * Math.PI));
            }
        }
    }

    public partial class LatLngBounds : Java.Lang.Object
    {
        private LatLngBounds(LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        public LatLng Southwest { get; }
        public LatLng Northeast { get; }

        public partial class Builder : Java.Lang.Object
        {
            private double _south = double.MaxValue, _west = double.MaxValue, _north = double.MinValue, _east = double.MinValue;

            public Builder Include(LatLng point)
            {
                _south = Math.Min(_south, point.Latitude);
                _north = Math.Max(_north, point.Latitude);
                // Longitudes are plain minimum and maximum here, so points on both sides of the
                // 180th meridian span the long way round; the Maps SDK builder takes the narrower
                // span.
                _west = Math.Min(_west, point.Longitude);
                _east = Math.Max(_east, point.Longitude);
                return this;
            }

            public LatLngBounds Build()
            {
                // An empty builder throws InvalidOperationException here, where the Maps SDK's
                // builder throws an IllegalStateException.
                if (_south > _north)
                    throw new InvalidOperationException("no included points");
                return new LatLngBounds(new LatLng(_south, _west), new LatLng(_north, _east));
            }
        }
    }

    public partial class CameraPosition : Java.Lang.Object
    {
        internal CameraPosition(LatLng target, float zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        public LatLng Target { get; }
        public float Zoom { get; }

        public static Builder InvokeBuilder() => new Builder();

        public partial class Builder : Java.Lang.Object
        {
            private LatLng _target;
            private float _zoom;

            public Builder Target(LatLng location)
            {
                _target = location;
                return this;
            }

            public Builder Zoom(float zoom)
            {
                _zoom = zoom;
                return this;
            }

            public CameraPosition Build() => new CameraPosition(_target, _zoom);
        }
    }

    public partial class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(Bitmap bitmap) { Bitmap = bitmap; }

        internal Bitmap Bitmap { get; }
    }

    public static partial class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromBitmap(Bitmap image) => new BitmapDescriptor(image);
    }

    public partial class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }
        public string Title { get; private set; }
        public string Snippet { get; private set; }
        public BitmapDescriptor Icon { get; private set; }

        public MarkerOptions SetPosition(LatLng position) { Position = position; return this; }
        public MarkerOptions SetTitle(string title) { Title = title; return this; }
        public MarkerOptions SetSnippet(string snippet) { Snippet = snippet; return this; }
        public MarkerOptions SetIcon(BitmapDescriptor icon) { Icon = icon; return this; }
    }

    public partial class Marker : Java.Lang.Object
    {
        private readonly GoogleMap _map;

        internal Marker(GoogleMap map, MarkerOptions options)
        {
            _map = map;
            Position = options.Position;
            Title = options.Title;
            Snippet = options.Snippet;
            Icon = options.Icon;
        }

        public LatLng Position { get; set; }
        public string Title { get; set; }
        public string Snippet { get; set; }
        internal BitmapDescriptor Icon { get; private set; }
        /// <summary>The number of items when the cluster renderer drew this marker for a cluster.</summary>
        internal int ClusterSize { get; set; }

        public void SetIcon(BitmapDescriptor icon) => Icon = icon;
        public void Remove() => _map.Markers.Remove(this);
    }
}
