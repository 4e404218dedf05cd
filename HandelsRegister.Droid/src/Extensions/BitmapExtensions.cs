/*
 * Returns a new bitmap of the given size holding the source scaled to fit, over a blurred, tinted
 * drop shadow shifted by dx and dy. An alpha-only mask is built, blurred in the tint color and
 * drawn first, then the scaled source is drawn on top. The mask is recycled before returning.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;

namespace HandelsRegister.Droid.Extensions
{
    public static class BitmapExtensions
    {
        public static Bitmap AddShadow(this Bitmap bm, int dstWidth, int dstHeight, Color color, int size, float dx, float dy)
        {
            Bitmap mask = Bitmap.CreateBitmap(dstWidth, dstHeight, Bitmap.Config.Alpha8);

            Matrix scaleToFit = new Matrix();
            RectF src = new RectF(0, 0, bm.Width, bm.Height);
            // The fit area is shrunk by the offset, so the shifted shadow still lands inside the
            // target.
            RectF dst = new RectF(0, 0, dstWidth - dx, dstHeight - dy);
            scaleToFit.SetRectToRect(src, dst, Matrix.ScaleToFit.Center);

            Matrix dropShadow = new Matrix(scaleToFit);
            dropShadow.PostTranslate(dx, dy);

            Canvas maskCanvas = new Canvas(mask);
            Paint paint = new Paint(PaintFlags.AntiAlias);
            maskCanvas.DrawBitmap(bm, scaleToFit, paint);

            // SrcOut keeps the shifted copy only where the first draw left no alpha, so the mask
            // holds just the shadow edge outside the original.
            paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcOut));
            maskCanvas.DrawBitmap(bm, dropShadow, paint);

            BlurMaskFilter filter = new BlurMaskFilter(size, BlurMaskFilter.Blur.Normal);
            paint.Reset();
            paint.AntiAlias = true;
            paint.Color = color;
            paint.SetMaskFilter(filter);
            paint.FilterBitmap = true;

            Bitmap ret = Bitmap.CreateBitmap(dstWidth, dstHeight, Bitmap.Config.Argb8888);
            Canvas retCanvas = new Canvas(ret);
            retCanvas.DrawBitmap(mask, 0, 0, paint);
            retCanvas.DrawBitmap(bm, scaleToFit, null);
            mask.Recycle();

            return ret;
        }
    }
}
