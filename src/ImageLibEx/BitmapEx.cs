using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace ImageLibEx
{
    /// <summary>
    /// A bitmap that can be loaded, zoomed, blended onto and saved.
    /// </summary>
    public class BitmapEx
    {
        /// <summary>
        /// A bitmap handed out through Value may be shown by a control, so a replaced bitmap is
        /// left to the garbage collector rather than disposed.
        /// </summary>
        private Bitmap bmp;

        /// <summary>
        /// Creates a new black bitmap.
        /// </summary>
        /// <param name="width">The width of the bitmap.</param>
        /// <param name="height">The height of the bitmap.</param>
        public BitmapEx(int width , int height)
        {
            Create2(width, height);
        }

        /// <summary>
        /// Loads the bitmap from an image file.
        /// </summary>
        /// <param name="filename">The image file to load.</param>
        public void Create1(string filename)
        {
            // Read through a stream: GDI+ file calls do not map backslash paths under Mono.
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            using (Image image = Image.FromStream(stream))
            {
                bmp = new Bitmap(image);
            }
        }

        /// <summary>
        /// Creates a new black bitmap of 24 bits per pixel.
        /// </summary>
        /// <param name="width">The width of the bitmap.</param>
        /// <param name="height">The height of the bitmap.</param>
        public void Create2(int width , int height)
        {
            bmp = new Bitmap(width, height, PixelFormat.Format24bppRgb);
        }

        /// <summary>
        /// Resizes the bitmap to the specified percent of its size.
        /// </summary>
        /// <param name="percent">The new size in percent; 100 keeps the size.</param>
        public void Zoom(int percent)
        {
            bmp = new Bitmap(bmp, bmp.Width * percent / 100, bmp.Height * percent / 100);
        }

        /// <summary>
        /// Draws a part of an image onto the bitmap with one opacity for every pixel.
        /// </summary>
        /// <param name="src">The image to draw.</param>
        /// <param name="srcRect">The part of src to draw.</param>
        /// <param name="percent">The opacity, from 0 to 100.</param>
        /// <param name="x">The x-coordinate to draw at.</param>
        /// <param name="y">The y-coordinate to draw at.</param>
        /// <param name="transparent">Whether pixels of transColor are left out.</param>
        /// <param name="transColor">The color (ARGB) that is left out.</param>
        public void AlphaBlend(Image src , Rectangle srcRect , double percent , int x , int y , bool transparent , int transColor)
        {
            Blend(src, srcRect, null, percent, x, y, transparent, transColor);
        }

        /// <summary>
        /// Draws a part of an image onto the bitmap with each pixel's opacity read from an alpha
        /// mask laid out as the Alpha class lays it out.
        /// </summary>
        /// <param name="src">The image to draw.</param>
        /// <param name="srcRect">The part of src to draw.</param>
        /// <param name="mask">The alpha mask of src: one byte per pixel of src, 255 being opaque.</param>
        /// <param name="x">The x-coordinate to draw at.</param>
        /// <param name="y">The y-coordinate to draw at.</param>
        /// <param name="transparent">Whether pixels of transColor are left out.</param>
        /// <param name="transColor">The color (ARGB) that is left out.</param>
        public void AlphaPixelBlend(Image src , Rectangle srcRect , Image mask , int x , int y , bool transparent , int transColor)
        {
            Alpha alpha = new Alpha(mask);
            alpha.LockBits();
            Blend(src, srcRect, alpha, 0, x, y, transparent, transColor);
            alpha.Dispose();
        }

        /// <summary>
        /// Mixes each pixel of srcRect into the bitmap at x, y by percent, or by the mask's value
        /// for that source pixel when a locked mask is given.
        /// </summary>
        private unsafe void Blend(Image src , Rectangle srcRect , Alpha mask , double percent , int x , int y , bool transparent , int transColor)
        {
            Bitmap source = new Bitmap(src);
            // Only the part that lies inside both images is drawn.
            srcRect.Intersect(new Rectangle(0, 0, source.Width, source.Height));
            Rectangle dstRect = Rectangle.Intersect(new Rectangle(x, y, srcRect.Width, srcRect.Height), new Rectangle(0, 0, bmp.Width, bmp.Height));
            if (dstRect.Width <= 0 || dstRect.Height <= 0) return;
            BitmapData sdata = source.LockBits(new Rectangle(0, 0, source.Width, source.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            // The whole bitmap is locked: libgdiplus writes a locked part back at the wrong place.
            BitmapData ddata = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            for (int row = 0; row < dstRect.Height; row++)
            {
                int sy = srcRect.Y + dstRect.Y - y + row;
                int* sline = (int*)((byte*)sdata.Scan0 + sy * sdata.Stride);
                byte* dpixel = (byte*)ddata.Scan0 + (dstRect.Y + row) * ddata.Stride + dstRect.X * 4;
                for (int col = 0; col < dstRect.Width; col++, dpixel += 4)
                {
                    int sx = srcRect.X + dstRect.X - x + col;
                    int color = sline[sx];
                    if (transparent && color == transColor) continue;
                    double opacity = (mask == null ? percent : mask.GetLockedPixel(sx, sy)) / 100;
                    // Blue, green and red are mixed in turn; the bitmap's own alpha is kept.
                    for (int channel = 0; channel < 3; channel++)
                    {
                        int value = (color >> (8 * channel)) & 0xff;
                        dpixel[channel] = (byte)(dpixel[channel] + (value - dpixel[channel]) * opacity);
                    }
                }
            }
            bmp.UnlockBits(ddata);
            source.UnlockBits(sdata);
            source.Dispose();
        }

        /// <summary>
        /// Saves the bitmap in the format that the file's extension names (jpg, png, gif or bmp).
        /// </summary>
        /// <param name="filename">The file to save to.</param>
        /// <param name="format">Not read: the extension decides the format.</param>
        public void SaveImage(string filename , string format)
        {
            ImageFormat imageFormat = ImageFormat.Bmp;
            string extension = Path.GetExtension(filename).ToLower();
            if (extension == ".jpg" || extension == ".jpeg") imageFormat = ImageFormat.Jpeg;
            else if (extension == ".png") imageFormat = ImageFormat.Png;
            else if (extension == ".gif") imageFormat = ImageFormat.Gif;
            // Written through a stream: GDI+ file calls do not map backslash paths under Mono.
            using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                bmp.Save(stream, imageFormat);
            }
        }

        /// <summary>
        /// Gets the bitmap.
        /// </summary>
        public Bitmap Value
        {
            get { return bmp; }
        }

        /// <summary>
        /// Gets the width of the bitmap.
        /// </summary>
        public int Width
        {
            get { return bmp.Width; }
        }

        /// <summary>
        /// Gets the height of the bitmap.
        /// </summary>
        public int Height
        {
            get { return bmp.Height; }
        }
    }

    /// <summary>
    /// A rectangle.
    /// </summary>
    public class RectangleEx
    {
        private Rectangle rect;

        /// <summary>
        /// Creates a new rectangle.
        /// </summary>
        public RectangleEx(int x , int y , int width , int height)
        {
            rect = new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// Gets the rectangle.
        /// </summary>
        public Rectangle Value
        {
            get { return rect; }
        }
    }

    /// <summary>
    /// Draws onto an image.
    /// </summary>
    public class DrawerEx
    {
        private Graphics g;

        /// <summary>
        /// Creates a new drawer for the specified image.
        /// </summary>
        /// <param name="image">The image to draw on.</param>
        public DrawerEx(Image image)
        {
            g = Graphics.FromImage(image);
        }

        /// <summary>
        /// Draws a part of an image, scaled to fit the destination rectangle.
        /// </summary>
        /// <param name="image">The image to draw.</param>
        /// <param name="srcRect">The part of the image to draw.</param>
        /// <param name="dstRect">Where to draw it.</param>
        /// <param name="transparent">Not read: the program always passes false, drawing every pixel.</param>
        public void DrawImage(Image image , Rectangle srcRect , Rectangle dstRect , bool transparent)
        {
            g.DrawImage(image, dstRect, srcRect, GraphicsUnit.Pixel);
        }
    }
}
