/*
 * Builds a 1 by 1 bitmap filled with Color.Transparent. The Graphics is disposed here, while the
 * returned bitmap belongs to the caller, who must dispose it.
 */
using System.Linq;
using System.Drawing;

namespace Garverio.Mobile.Utilities
{
    public static class ImageUtils
    {
        //taken from http://support.microsoft.com/kb/942934
        public static Bitmap MakeTransparentBitmap()
        {
            Bitmap bitmap = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(bitmap);
            using (SolidBrush brush = new SolidBrush(Color.Transparent))
                g.FillRectangle(brush, 0, 0, bitmap.Width, bitmap.Height);
            g.Dispose();
            return bitmap;
        }
    }
}
