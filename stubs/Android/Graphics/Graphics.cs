// Stand-in for Android.Graphics and Android.Graphics.Drawables: colours are real, bitmaps and drawables keep their size, drawing does nothing.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public partial struct Color
    {
        private readonly int _argb;

        public Color(int argb) { _argb = argb; }
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { _argb = (a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255); }

        public static Color White => new Color(-1);

        public int ToArgb() => _argb;
        public static implicit operator int(Color c) => c._argb;

        /// <summary>"#RRGGBB" or "#AARRGGBB", as Android parses it.</summary>
        public static Color ParseColor(string colorString)
        {
            var hex = colorString?.Trim();
            // Only hex forms are accepted here; Android also takes colour names such as "red",
            // which throw in this stub.
            if (hex == null || !hex.StartsWith("#") || (hex.Length != 7 && hex.Length != 9))
                throw new ArgumentException("Unknown color: " + colorString);
            var value = uint.Parse(hex.Substring(1), NumberStyles.HexNumber);
            return new Color(unchecked((int)(hex.Length == 7 ? value | 0xFF000000 : value)));
        }

        public override string ToString() => "#" + _argb.ToString("X8");
    }

    public partial class Bitmap
    {
        public enum Config { Alpha8, Argb8888 }

        private Bitmap(int width, int height)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentException("width and height must be > 0");
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        public void Recycle() { }
    }

    public partial class Canvas
    {
        public Canvas(Bitmap bitmap) { }

        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint) { }
        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
    }

    [Flags]
    public enum PaintFlags { AntiAlias = 1 }

    public partial class Paint
    {
        public Paint(PaintFlags flags) { AntiAlias = flags.HasFlag(PaintFlags.AntiAlias); }

        public bool AntiAlias { get; set; }
        public bool FilterBitmap { get; set; }
        public Color Color { get; set; }

        /// <summary>
        /// The mode is returned but not kept in this stub, while Android's Paint uses it when
        /// drawing.
        /// </summary>
        public Xfermode SetXfermode(Xfermode xfermode) => xfermode;
        public MaskFilter SetMaskFilter(MaskFilter maskfilter) => maskfilter;
        public void Reset() { AntiAlias = FilterBitmap = false; Color = default; }
    }

    public partial class Matrix
    {
        public enum ScaleToFit { Fill, Start, Center, End }

        public Matrix() { }
        public Matrix(Matrix src) { }

        /// <summary>
        /// The matrix is left unchanged in this stub, unlike Android, which sets the mapping.
        /// </summary>
        public bool SetRectToRect(RectF src, RectF dst, ScaleToFit stf) => true;
        public bool PostTranslate(float dx, float dy) => true;
    }

    public partial class RectF
    {
        public RectF(float left, float top, float right, float bottom) { }
    }

    public partial class Xfermode { }

    public partial class PorterDuff
    {
        public enum Mode { Clear, Src, Dst, SrcOver, DstOver, SrcIn, DstIn, SrcOut, DstOut }
    }

    public partial class PorterDuffXfermode : Xfermode
    {
        public PorterDuffXfermode(PorterDuff.Mode mode) { }
    }

    public partial class MaskFilter { }

    public partial class BlurMaskFilter : MaskFilter
    {
        public enum Blur { Normal, Solid, Outer, Inner }

        public BlurMaskFilter(float radius, Blur style) { }
    }
}

namespace Android.Graphics.Drawables
{
    public partial class Drawable
    {
        /// <summary>Made by the resource loader with the size that the drawable file gives.</summary>
        internal Drawable(int intrinsicWidth, int intrinsicHeight)
        {
            IntrinsicWidth = intrinsicWidth;
            IntrinsicHeight = intrinsicHeight;
        }

        public int IntrinsicWidth { get; }
        public int IntrinsicHeight { get; }

        public void SetBounds(int left, int top, int right, int bottom) { }
        public void Draw(Canvas canvas) { }
    }
}
