using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageLibEx
{
    /// <summary>
    /// Floods a region of the specified color.
    /// </summary>
    public class FloodFill
    {
        /// <summary>
        /// Holds a scan-line fill over 24-bit pixels, with pending seed points kept on the x and y
        /// arrays as an explicit stack.
        /// </summary>
        private Bitmap bmp;
        private BitmapData bmpdata;
        /// <summary>
        /// Only valid between LockBits and UnlockBits inside Fill or Flood.
        /// </summary>
        private unsafe byte* bptr;
        private unsafe byte* pixel;
        private int stride;
        /// <summary>
        /// Sized to width*height for each fill and released afterwards, so a 240x320 image needs
        /// 76,800 shorts in each array.
        /// </summary>
        private short[] x;
        private short[] y;

        /// <summary>
        /// Creates a new FloodFill class.
        /// </summary>
        public FloodFill()
        {
        }

        /// <summary>
        /// Sets a pixel to the specified color.
        /// </summary>
        /// <param name="x">The x-coordinate of the pixel.</param>
        /// <param name="y">The y-coordinate of the pixel.</param>
        /// <param name="col">The color of the pixel.</param>
        private unsafe void setcol(int x , int y , int col)
        {
            // Three bytes per pixel stored blue, green, red, so the low byte of col is written
            // first as blue.
            pixel = bptr + y * stride + x * 3;
            *pixel++ = (byte)col;
            *pixel++ = (byte)(col >> 8);
            *pixel = (byte)(col >> 16);
        }

        /// <summary>
        /// Gets the pixel at the specified coordinate.
        /// </summary>
        /// <param name="x">The x-coordinate of the pixel.</param>
        /// <param name="y">The y-coordinate of the pixel.</param>
        /// <returns>The color of the pixel.</returns>
        private unsafe int getcol(int x , int y)
        {
            // Starts at the red byte (offset 2) and walks back so red ends up in bits 16-23 and
            // blue in bits 0-7.
            pixel = bptr + y * stride + x * 3 + 2;
            // The leading 255 becomes the top byte, so the result matches Color.ToArgb() of an
            // opaque color; pixelcol and stopcol must carry alpha 255 or they never match.
            int col = 255;
            col = (col << 8) + *pixel--;
            col = (col << 8) + *pixel--;
            col = (col << 8) + *pixel;
            return col;
        }

        /// <summary>
        /// Floods (fills) the image with the specified color, starting from the specified location.
        /// </summary>
        /// <param name="bm">The image to flood.</param>
        /// <param name="xi">The starting x-coordinate.</param>
        /// <param name="yi">The starting y-coordinate.</param>
        /// <param name="fillcol">The color to fill.</param>
        /// <param name="pixelcol">The pixel color to fill.</param>
        /// <returns>The modified flooded image.</returns>
        public unsafe Bitmap Fill(Bitmap bm , short xi , short yi , int fillcol , int pixelcol)
        {
            // Filling a colour with itself changes nothing, and would seed the same pixels forever.
            if (fillcol == pixelcol) return bm;
            // Coordinates are kept as short, so this assumes both dimensions fit in 16 bits.
            short width = (short)bm.Width;
            short height = (short)bm.Height;
            x = new short[width * height];
            y = new short[width * height];

            bmp = bm;
            // The lock is held in 24-bit RGB form so the three-byte layout used by getcol and
            // setcol holds whatever the source format is.
            bmpdata = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            bptr = (byte*)bmpdata.Scan0;
            stride = bmpdata.Stride;

            short col, row, wrk;
            short wid = (short)(width - 1);
            short hei = (short)(height - 1);
            // The start point is pushed as the first stack entry; nothing checks that it lies
            // inside the image.
            x[0] = xi;
            y[0] = yi;
            // Index of the topmost pending seed; the loop ends when the stack is empty at -1.
            int top = 0;
            while (top >= 0)
            {
                col = x[top];
                row = y[top];
                // Popped before the row is scanned, so the seeds pushed during the scan go on top
                // of it.
                --top;
                // Scans right from the seed, stopping at the first pixel that is not the target
                // color or at the right edge.
                for (wrk = col; wrk <= wid; ++wrk)
                {
                    // Only pixels equal to pixelcol are replaced.
                    if (getcol(wrk, row) != pixelcol) break;
                    setcol(wrk, row, fillcol);
                    // Seeds each neighbour above and below that still has the target color;
                    // duplicates are harmless because a seed popped after its pixel was filled
                    // stops at once.
                    if (row < hei && getcol(wrk, row + 1) == pixelcol) { ++top; x[top] = wrk; y[top] = (short)(row + 1); }
                    if (row > 0 && getcol(wrk, row - 1) == pixelcol) { ++top; x[top] = wrk; y[top] = (short)(row - 1); }
                }
                // A seed that is not the target color ends the right scan at once, and its row is
                // left alone.
                if (wrk == col) continue;
                // Scans left starting one pixel left of the seed so the seed pixel itself is not
                // handled twice.
                for (wrk = (short)(col - 1); wrk >= 0; --wrk)
                {
                    if (getcol(wrk, row) != pixelcol) break;
                    setcol(wrk, row, fillcol);
                    if (row < hei && getcol(wrk, row + 1) == pixelcol) { ++top; x[top] = wrk; y[top] = (short)(row + 1); }
                    if (row > 0 && getcol(wrk, row - 1) == pixelcol) { ++top; x[top] = wrk; y[top] = (short)(row - 1); }
                }
            }
            // Must run before the bitmap is drawn or saved; an exception inside the loop would
            // leave it locked.
            bmp.UnlockBits(bmpdata);
            // Dropping the arrays frees the two width*height buffers between fills.
            x = y = null;
            return bmp;
        }

        /// <summary>
        /// Floods (fills) the image with the specified color, starting from the specified location.
        /// </summary>
        /// <param name="bm">The image to flood.</param>
        /// <param name="xi">The starting x-coordinate.</param>
        /// <param name="yi">The starting y-coordinate.</param>
        /// <param name="fillcol">The color to fill.</param>
        /// <param name="stopcol">The color to stop filling at.</param>
        /// <returns>The modified flooded image.</returns>
        public unsafe Bitmap Flood(Bitmap bm , short xi , short yi , int fillcol , int stopcol)
        {
            // Same scan-line fill as Fill, but it fills every pixel until it hits stopcol instead
            // of replacing one color.
            short width = (short)bm.Width;
            short height = (short)bm.Height;
            x = new short[width * height];
            y = new short[width * height];

            bmp = bm;
            bmpdata = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            bptr = (byte*)bmpdata.Scan0;
            stride = bmpdata.Stride;

            short col, row, wrk;
            short wid = (short)(width - 1);
            short hei = (short)(height - 1);
            x[0] = xi;
            y[0] = yi;
            int top = 0;
            while (top >= 0)
            {
                col = x[top];
                row = y[top];
                --top;
                int pixel;
                for (wrk = col; wrk <= wid; ++wrk)
                {
                    // Filling stops only at stopcol, so pixels of any other color, including
                    // fillcol, are painted over.
                    if (getcol(wrk, row) == stopcol) break;
                    setcol(wrk, row, fillcol);
                    if (row < hei)
                    {
                        pixel = getcol(wrk, row + 1);
                        // Neighbours already painted fillcol are not pushed; without this check
                        // the fill would keep re-seeding its own pixels and never finish.
                        if (pixel != fillcol && pixel != stopcol) { ++top; x[top] = wrk; y[top] = (short)(row + 1); }
                    }
                    if (row > 0)
                    {
                        pixel = getcol(wrk, row - 1);
                        if (pixel != fillcol && pixel != stopcol) { ++top; x[top] = wrk; y[top] = (short)(row - 1); }
                    }
                }
                // A seed on stopcol ends the right scan at once, and its row is left alone.
                if (wrk == col) continue;
                for (wrk = (short)(col - 1); wrk >= 0; --wrk)
                {
                    if (getcol(wrk, row) == stopcol) break;
                    setcol(wrk, row, fillcol);
                    if (row < hei)
                    {
                        pixel = getcol(wrk, row + 1);
                        if (pixel != fillcol && pixel != stopcol) { ++top; x[top] = wrk; y[top] = (short)(row + 1); }
                    }
                    if (row > 0)
                    {
                        pixel = getcol(wrk, row - 1);
                        if (pixel != fillcol && pixel != stopcol) { ++top; x[top] = wrk; y[top] = (short)(row - 1); }
                    }
                }
            }
            bmp.UnlockBits(bmpdata);
            x = y = null;
            return bmp;
        }
    }

    /// <summary>
    /// Creates a slideshow effect.
    /// </summary>
    public class SlideShow : IDisposable
    {
        private Graphics g = null;

        private Bitmap bmp1 = null;
        private Bitmap bmp2 = null;
        private Bitmap bmp3 = null;
        
        private BitmapData bmpdata1 = null;
        private BitmapData bmpdata2 = null;
        private BitmapData bmpdata3 = null;

        // Constructor.

        /// <summary>
        /// Creates a new SlideShow effect.
        /// </summary>
        public SlideShow()
        {
        }

        // Public functions.

        /// <summary>
        /// Creates a new transition.
        /// </summary>
        /// <param name="bmpstart">The starting image.</param>
        /// <param name="bmpend">The ending image.</param>
        /// <param name="col">The background colour.</param>
        /// <param name="centred">If true, displays the images in the centre of the screen.</param>
        public void NewTransition(Bitmap bmpstart , Bitmap bmpend , int col , bool centred)
        {
            // All three frames share the larger width and the larger height of the two images, so
            // a 100x200 and a 200x100 image give 200x200 frames.
            bmp1 = new Bitmap(Math.Max(bmpstart.Width, bmpend.Width), Math.Max(bmpstart.Height, bmpend.Height));
            bmp2 = new Bitmap(Math.Max(bmpstart.Width, bmpend.Width), Math.Max(bmpstart.Height, bmpend.Height));
            bmp3 = new Bitmap(Math.Max(bmpstart.Width, bmpend.Width), Math.Max(bmpstart.Height, bmpend.Height));

            // The background fill covers the area a smaller image does not reach.
            g = Graphics.FromImage(bmp1);
            g.Clear(Color.FromArgb(col));

            Rectangle rdest;
            Rectangle rsrc = new Rectangle(0, 0, bmpstart.Width, bmpstart.Height);
            if (centred)
            {
                // Integer halves of the spare space; an odd difference leaves the extra pixel on
                // the right or bottom.
                rdest = new Rectangle((bmp1.Width - bmpstart.Width) / 2, (bmp1.Height - bmpstart.Height) / 2, bmpstart.Width, bmpstart.Height);
            }
            else
            {
                rdest = new Rectangle(0, 0, bmpstart.Width, bmpstart.Height);
            }
            g.DrawImage(bmpstart, rdest, rsrc, GraphicsUnit.Pixel);

            g.Dispose();
            g = Graphics.FromImage(bmp2);
            g.Clear(Color.FromArgb(col));

            rsrc = new Rectangle(0, 0, bmpend.Width, bmpend.Height);
            if (centred)
            {
                rdest = new Rectangle((bmp2.Width - bmpend.Width) / 2, (bmp2.Height - bmpend.Height) / 2, bmpend.Width, bmpend.Height);
            }
            else
            {
                rdest = new Rectangle(0, 0, bmpend.Width, bmpend.Height);
            }
            g.DrawImage(bmpend, rdest, rsrc, GraphicsUnit.Pixel);

            // Both frames stay locked for Fade; the push and slide methods unlock them before
            // drawing with them.
            bmpdata1 = bmp1.LockBits(new Rectangle(0, 0, bmp1.Width, bmp1.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            bmpdata2 = bmp2.LockBits(new Rectangle(0, 0, bmp2.Width, bmp2.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            g.Dispose();
            // This Graphics stays open for the push and slide methods, which draw into bmp3
            // through it.
            g = Graphics.FromImage(bmp3);
        }

        /// <summary>
        /// Releases the resources used by the transition.
        /// </summary>
        public void EndTransition()
        {
            if (bmp1 != null)
            {
                if (bmpdata1 != null) bmp1.UnlockBits(bmpdata1);
                bmp1.Dispose();
                bmp1 = null;
            }
            if (bmp2 != null)
            {
                if (bmpdata2 != null) bmp2.UnlockBits(bmpdata2);
                bmp2.Dispose();
                bmp2 = null;
            }
            // bmp3 is not disposed here, since the caller may still hold the frame returned last.
            if (g != null) g.Dispose();
            bmp3 = null;
        }

        /// <summary>
        /// Applies the fade effect.
        /// </summary>
        /// <param name="percent">The amount of the fade (0-100) effect.</param>
        /// <returns>The slideshow image with the fade effect applied.</returns>
        public unsafe Bitmap Fade(int percent)
        {
            // Limit percentage value.
            percent = Math.Max(0, Math.Min(100, percent));

            // Fade reads the locked pixels of bmp1 and bmp2, so it must run before any push or
            // slide call, which unlocks them and sets bmpdata1 and bmpdata2 to null.
            bmpdata3 = bmp3.LockBits(new Rectangle(0, 0, bmp3.Width, bmp3.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            byte* source1 = (byte*)bmpdata1.Scan0;
            int stride1 = bmpdata1.Stride;
            byte* source2 = (byte*)bmpdata2.Scan0;
            // Both frames have the same size and format, so bmpdata1's stride equals bmpdata2's.
            int stride2 = bmpdata1.Stride;
            byte* dest = (byte*)bmpdata3.Scan0;
            int stridedest = bmpdata3.Stride;
            // Weight of the start image; at percent 30 each byte becomes (start*70 + end*30)/100.
            int compperc = 100 - percent;
            byte* tsrc1, tsrc2, tdest;
            int i, j, mult;
            int width = bmp1.Width;
            int height = bmp1.Height;

            for (i = 0; i < height;i++)
            {
                tsrc1 = source1 + i * stride1;
                tsrc2 = source2 + i * stride2;
                tdest = dest + i * stridedest;
                for (j = 0; j < width; j++)
                {
                    // Each pixel is three bytes and every channel is blended the same way, so
                    // channel order does not matter here.
                    mult = *tsrc1++ * compperc;
                    *tdest++ = (byte)((mult + *tsrc2++ * percent) / 100);
                    mult = *tsrc1++ * compperc;
                    *tdest++ = (byte)((mult + *tsrc2++ * percent) / 100);
                    mult = *tsrc1++ * compperc;
                    *tdest++ = (byte)((mult + *tsrc2++ * percent) / 100);
                }
            }

            bmp3.UnlockBits(bmpdata3);
            return bmp3;
        }

        /// <summary>
        /// Applies the push left effect.
        /// </summary>
        /// <param name="percent">The amount of the push left (0-100) effect.</param>
        /// <returns>The slideshow image with the push left effect applied.</returns>
        public Bitmap PushLeft(int percent)
        {
            // DrawImage cannot read a bitmap that is locked, so the frames are unlocked first;
            // Fade cannot be used afterwards.
            if (bmpdata1 != null)
            {
                bmp1.UnlockBits(bmpdata1);
                bmpdata1 = null;
            }
            if (bmpdata2 != null)
            {
                bmp2.UnlockBits(bmpdata2);
                bmpdata2 = null;
            }
            // Limit percentage value.
            percent = Math.Max(0, Math.Min(100, percent));

            // Pixel offset of the boundary; at 25 percent of a 240-pixel width it is 60.
            int i = bmp3.Width * percent / 100;
            int j = bmp3.Height;
            int k = bmp3.Width;
            // The start frame moves left by i pixels, losing its left i columns.
            Rectangle rsrc = new Rectangle(i, 0, k - i, j);
            Rectangle rdest = new Rectangle(0, 0, k - i, j);
            g.DrawImage(bmp1, rdest, rsrc, GraphicsUnit.Pixel);
            // The end frame's left i columns enter from the right edge, so both images move
            // together.
            rsrc = new Rectangle(0, 0, i, j);
            rdest = new Rectangle(k - i, 0, i, j);
            g.DrawImage(bmp2, rdest, rsrc, GraphicsUnit.Pixel);
            return bmp3;
        }

        /// <summary>
        /// Applies the push right effect.
        /// </summary>
        /// <param name="percent">The amount of the push right (0-100) effect.</param>
        /// <returns>The slideshow image with the push right effect applied.</returns>
        public Bitmap PushRight(int percent)
        {
            if (bmpdata1 != null)
            {
                bmp1.UnlockBits(bmpdata1);
                bmpdata1 = null;
            }
            if (bmpdata2 != null)
            {
                bmp2.UnlockBits(bmpdata2);
                bmpdata2 = null;
            }
            // Limit percentage value.
            percent = Math.Max(0, Math.Min(100, percent));

            int i = bmp3.Width * percent / 100;
            int j = bmp3.Height;
            int k = bmp3.Width;
            // Mirror of PushLeft: the start frame shifts right by i and the end frame's right i
            // columns fill the left side.
            Rectangle rsrc = new Rectangle(0, 0, k - i, j);
            Rectangle rdest = new Rectangle(i, 0, k - i, j);
            g.DrawImage(bmp1, rdest, rsrc, GraphicsUnit.Pixel);
            rsrc = new Rectangle(k - i, 0, i, j);
            rdest = new Rectangle(0, 0, i, j);
            g.DrawImage(bmp2, rdest, rsrc, GraphicsUnit.Pixel);
            return bmp3;
        }

        /// <summary>
        /// Applies the slide left effect.
        /// </summary>
        /// <param name="percent">The amount of the slide left (0-100) effect.</param>
        /// <returns>The slideshow image with the slide left effect applied.</returns>
        public Bitmap SlideLeft(int percent)
        {
            if (bmpdata1 != null)
            {
                bmp1.UnlockBits(bmpdata1);
                bmpdata1 = null;
            }
            if (bmpdata2 != null)
            {
                bmp2.UnlockBits(bmpdata2);
                bmpdata2 = null;
            }
            // Limit percentage value.
            percent = Math.Max(0, Math.Min(100, percent));

            int i = bmp3.Width * percent / 100;
            int j = bmp3.Height;
            int k = bmp3.Width;
            // Unlike a push, the start frame stays in place and only its right i columns are
            // covered.
            Rectangle rsrc = new Rectangle(0, 0, k - i, j);
            Rectangle rdest = new Rectangle(0, 0, k - i, j);
            g.DrawImage(bmp1, rdest, rsrc, GraphicsUnit.Pixel);
            // The end frame's left part slides in over the right edge, the same as in PushLeft.
            rsrc = new Rectangle(0, 0, i, j);
            rdest = new Rectangle(k - i, 0, i, j);
            g.DrawImage(bmp2, rdest, rsrc, GraphicsUnit.Pixel);
            return bmp3;
        }

        /// <summary>
        /// Applies the slide right effect.
        /// </summary>
        /// <param name="percent">The amount of the slide right (0-100) effect.</param>
        /// <returns>The slideshow image with the slide right effect applied.</returns>
        public Bitmap SlideRight(int percent)
        {
            if (bmpdata1 != null)
            {
                bmp1.UnlockBits(bmpdata1);
                bmpdata1 = null;
            }
            if (bmpdata2 != null)
            {
                bmp2.UnlockBits(bmpdata2);
                bmpdata2 = null;
            }
            // Limit percentage value.
            percent = Math.Max(0, Math.Min(100, percent));

            int i = bmp3.Width * percent / 100;
            int j = bmp3.Height;
            int k = bmp3.Width;
            // The start frame stays in place and only its left i columns are covered.
            Rectangle rsrc = new Rectangle(i, 0, k - i, j);
            Rectangle rdest = new Rectangle(i, 0, k - i, j);
            g.DrawImage(bmp1, rdest, rsrc, GraphicsUnit.Pixel);
            // The end frame's right part covers the left side, the same as in PushRight.
            rsrc = new Rectangle(k - i, 0, i, j);
            rdest = new Rectangle(0, 0, i, j);
            g.DrawImage(bmp2, rdest, rsrc, GraphicsUnit.Pixel);
            return bmp3;
        }

        /// <summary>
        /// Disposes of the resources (other than memory) used by the SlideShow.
        /// </summary>
        public void Dispose()
        {
            // Only the Graphics is released; the frames stay until EndTransition.
            if (g != null) g.Dispose();
        }
    }

    /// <summary>
    /// Creates an icon.
    /// </summary>
    public class Icon : IDisposable
    {
        private System.Drawing.Icon icon = null;

        // Imports.
        [DllImport("coredll.dll", CharSet=CharSet.Auto)]
        internal static extern IntPtr ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);

        /// <summary>
        /// Creates a new icon and creates its from a file.
        /// </summary>
        /// <param name="FileName">The filename of the icon to open.</param>
        public Icon(string FileName)
        {
            Create(FileName);
        }

        /// <summary>
        /// This constructor is an alias for 'Create' but without a filename.
        /// </summary>
        public Icon()
        {
        }

        /// <summary>
        /// Returns a clone of the icon.
        /// </summary>
        /// <returns>A copy of the icon.</returns>
        public System.Drawing.Icon Clone()
        {
            return (System.Drawing.Icon)icon.Clone();
        }

        /// <summary>
        /// Creates a new icon and creates its from a file.
        /// </summary>
        /// <param name="FileName">The filename of the icon to open.</param>
        public void Create(string FileName)
        {
            // Replacing an icon disposes the previous one first so its handle is not leaked.
            if (icon != null) icon.Dispose();
            using (System.IO.FileStream fs = new System.IO.FileStream(FileName, System.IO.FileMode.Open))
            {
                icon = new System.Drawing.Icon(fs);
            }
        }

        /// <summary>
        /// Gets an icon from a specified exe, dll, ico or bitmap.
        /// </summary>
        /// <param name="exeordll">The .exe, .dll, .ico or .bitmap to get the icon from.</param>
        /// <param name="large">If true, gets the large version of the icon.</param>
        public System.Drawing.Icon GetIcon0(string exeordll, bool large)
        {
            IntPtr iconHandle;

            // One-element arrays ask for a single icon at index 0 in the chosen size.
            IntPtr[] largeIcon = new IntPtr[1] {IntPtr.Zero};
            IntPtr[] smallIcon = new IntPtr[1] {IntPtr.Zero};
            if (large)
            {
                // The handle in the returned value is the one used, not the array content.
                iconHandle = ExtractIconEx(exeordll, 0, largeIcon, null, 1);
            }
            else
            {
                iconHandle = ExtractIconEx(exeordll, 0, null, smallIcon, 1);
            }

            // A zero result means no icon could be extracted, so null is returned instead of an
            // Icon built on a zero handle.
            if (iconHandle == IntPtr.Zero) return null;
            
            // The result is not kept in the icon field; the caller owns it.
            return System.Drawing.Icon.FromHandle(iconHandle);
        }

        /// <summary>
        /// Destroys and frees the resources used by the icon.
        /// </summary>
        public void Release()
        {
            if (icon != null) icon.Dispose();
            icon = null;
        }

        /// <summary>
        /// Converts the icon to a bitmap.
        /// </summary>
        /// <returns>An image created from the icon.</returns>
        public Bitmap ToBitmap()
        {
            Bitmap ib = new Bitmap(icon.Width, icon.Height);
            Graphics g = Graphics.FromImage(ib);
            // Drawn at the icon's own size, so transparent areas show the new bitmap's initial
            // pixels.
            g.DrawIcon(icon, 0, 0);
            g.Dispose();
            return ib;
        }

        /// <summary>
        /// Returns a handle to the icon.
        /// </summary>
        public IntPtr Handle
        {
            get { return icon.Handle; }
        }

        /// <summary>
        /// Returns the height of the icon in pixels.
        /// </summary>
        public int Height
        {
            get { return icon.Height; }
        }

        /// <summary>
        /// Returns a null icon.
        /// </summary>
        public object Null
        {
            get { return null; }
        }

        /// <summary>
        /// Gets or sets the icon.
        /// </summary>
        public System.Drawing.Icon Value
        {
            get { return this.icon; }
            // The assigned icon is not disposed when replaced, so the caller decides who owns it.
            set { this.icon = (System.Drawing.Icon)value; }
        }

        /// <summary>
        /// Returns true if the icon is null, else returns false.
        /// </summary>
        public bool ValueIsNull
        {
            get { return icon == null; }
        }

        /// <summary>
        /// Returns the width of the icon in pixels.
        /// </summary>
        public int Width
        {
            get { return icon.Width; }
        }

        /// <summary>
        /// Releases the resources used by the icon.
        /// </summary>
        public void Dispose()
        {
            if (icon != null) icon.Dispose();
        }
    }

    /// <summary>
    /// Creates an alpha mask.
    /// </summary>
    public class Alpha : IDisposable
    {
        /// <summary>
        /// Creates a new Alpha mask.
        /// </summary>
        /// <param name="alphafilename">The filename of the alpha image to load.</param>
        public Alpha(string alphafilename)
        {
            this.alpha = new Bitmap(alphafilename);
        }

        /// <summary>
        /// Creates a new Alpha mask.
        /// </summary>
        /// <param name="imagewidth">The width of the image to apply the alpha mask to.</param>
        /// <param name="imageheight">The height of the image to apply the alpha mask to.</param>
        public Alpha(int imagewidth , int imageheight)
        {
            // Three bytes per mask pixel; width/3+1 rounds up, so a 100-pixel image gives 34 mask
            // pixels, room for 102 bytes.
            this.alpha = new Bitmap(imagewidth / 3 + 1, imageheight);
        }

        /// <summary>
        /// Creates a new Alpha mask.
        /// </summary>
        /// <param name="alphaimage">The alpha mask.</param>
        public Alpha(Image alphaimage)
        {
            this.alpha = new Bitmap(alphaimage);
        }

        /// <summary>
        /// This constructor is an alias for 'Create' but without arguments.
        /// </summary>
        public Alpha()
        {
            // alpha is always null when this constructor runs, so this check never disposes
            // anything.
            if (alpha != null) alpha.Dispose();
        }

        private Bitmap alpha = null;
        private BitmapData adata = null;
        private unsafe byte* aptr;
        private int stride;

        /// <summary>
        /// Returns a copy of the Alpha mask.
        /// </summary>
        /// <returns>The cloned image.</returns>
        public Image Clone()
        {
            return (Image)alpha.Clone();
        }

        /// <summary>
        /// Creates a new Alpha mask.
        /// </summary>
        /// <param name="alphafilename">The filename of the alpha image to load.</param>
        public void Create1(string alphafilename)
        {
            if (alpha != null) alpha.Dispose();
            this.alpha = new Bitmap(alphafilename);
        }

        /// <summary>
        /// Creates a new Alpha mask.
        /// </summary>
        /// <param name="imagewidth">The width of the image to apply the alpha mask to.</param>
        /// <param name="imageheight">The height of the image to apply the alpha mask to.</param>
        public void Create2(int imagewidth , int imageheight)
        {
            if (alpha != null) alpha.Dispose();
            this.alpha = new Bitmap(imagewidth / 3 + 1, imageheight);
        }

        /// <summary>
        /// Creates a new Alpha mask.
        /// </summary>
        /// <param name="alphaimage">The alpha mask.</param>
        public void Create3(Image alphaimage)
        {
            // new Bitmap copies the image, so the caller keeps ownership of alphaimage.
            if (alpha != null) alpha.Dispose();
            this.alpha = new Bitmap(alphaimage);
        }

        /// <summary>
        /// Destroys and frees the resources used by the alpha mask.
        /// </summary>
        public void Release()
        {
            if (alpha != null) alpha.Dispose();
            alpha = null;
        }

        /// <summary>
        /// Saves an alpha mask to a file;
        /// </summary>
        /// <param name="alphafilename">The filename of the alpha mask to save. It will be saved as a png image.</param>
        public void SaveAlpha(string alphafilename)
        {
            alpha.Save(alphafilename, ImageFormat.Png);
        }

        /// <summary>
        /// Saves the alpha mask as a png to a stream.
        /// </summary>
        /// <param name="stream">The stream to place the mask to.</param>
        public void SaveAlphaToStream(System.IO.Stream stream)
        {
            alpha.Save(stream, ImageFormat.Png);
        }

        /// <summary>
        /// Gets the height of the alpha mask.
        /// </summary>
        public int Height
        {
            get { return alpha.Height; }
        }

        /// <summary>
        /// Gets the width of the alpha mask.
        /// </summary>
        public int Width
        {
            get { return alpha.Width; }
        }

        /// <summary>
        /// Sets or gets the alpha mask.
        /// </summary>
        public Bitmap Value
        {
            get { return this.alpha; }
            set { this.alpha = value; }
        }

        /// <summary>
        /// Returns the alpha value of the specified pixel in an alpha image.
        /// </summary>
        /// <param name="imagex">The x value of the image to retrieve the alpha value of.</param>
        /// <param name="imagey">The y value of the image to retrieve the alpha value of.</param>
        public unsafe double GetLockedPixel(int imagex , int imagey)
        {
            // imagex is a byte offset, so it indexes image pixels directly; valid only while
            // locked.
            byte* source = aptr + imagey * stride + imagex;
            // Bytes 0-255 map to 0-100 percent; 255/2.55 gives 100.
            return *source / 2.55;
        }

        /// <summary>
        /// Locks the alpha mask. If the mask is already locked this will do nothing.
        /// </summary>
        /// <returns>True if the operation succeeded, otherwise false.</returns>
        public unsafe bool LockBits()
        {
            if (adata == null)
            {
                // Locked as 24-bit so the three-bytes-per-mask-pixel layout set by the size
                // constructors holds.
                adata = alpha.LockBits(new Rectangle(0, 0, alpha.Width, alpha.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                aptr = (byte*)adata.Scan0;
                stride = adata.Stride;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the alpha value of the specified pixel in an alpha image.
        /// </summary>
        /// <param name="imagex">The x value of the image to set the alpha value to.</param>
        /// <param name="imagey">The y value of the image to set the alpha value to.</param>
        /// <param name="percent">The percentage of the alpha value. valid inputs are from 0-100.</param>
        public unsafe void SetLockedPixel(int imagex , int imagey , double percent)
        {
            // Only valid between LockBits and UnlockBits; no bounds are checked.
            byte* source = aptr + imagey * stride + imagex;
            *source = (byte)(percent * 2.55);
        }

        /// <summary>
        /// Unlocks the alpha mask. If the mask is already unlocked this will do nothing.
        /// </summary>
        /// <returns>True if the operation succeeded, otherwise false.</returns>
        public bool UnlockBits()
        {
            if (adata != null)
            {
                alpha.UnlockBits(adata);
                adata = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets whether the alpha mask is locked or not.
        /// </summary>
        public bool Locked
        {
            get { return (adata == null ? false : true); }
        }

        /// <summary>
        /// Disposes of the resources (other than memory) used by the Alpha mask.
        /// </summary>
        public void Dispose()
        {
            // The mask must be unlocked before disposal.
            UnlockBits();
            if (alpha != null) alpha.Dispose();
        }
    }

    /// <summary>
    /// This class fills rectangles with a gradient.
    /// </summary>
    class _GradientFill
    {
        /// <summary>
        /// Fills rc with a horizontal or vertical gradient through the native GradientFill call;
        /// fillDir is GRADIENT_FILL_RECT_H or GRADIENT_FILL_RECT_V.
        /// </summary>
        public static bool Fill(
        Graphics gr,
        Rectangle rc,
        Color startColor,
        Color endColor,
        int fillDir)
        {
            Win32Helper._TRIVERTEX[] vert = new Win32Helper._TRIVERTEX[2];
            vert[0] = new Win32Helper._TRIVERTEX(rc.X, rc.Y, startColor);
            // Right and Bottom give the outer corner, so the fill covers rc's full width and
            // height.
            vert[1] = new Win32Helper._TRIVERTEX(rc.Right, rc.Bottom, endColor);

            // Indices 0 and 1 point into vert as the upper-left and lower-right corners.
            Win32Helper._GRADIENT_RECT[] gRect = new Win32Helper._GRADIENT_RECT[1] { new Win32Helper._GRADIENT_RECT(0, 1) };

            // The device context must be released after use, which is why the native result is
            // saved first.
            IntPtr hdc = gr.GetHdc();
            bool result = Win32Helper.GradientFill(hdc, vert, (uint)vert.Length, gRect, (uint)gRect.Length, (uint)fillDir);
            gr.ReleaseHdc(hdc);

            return result;
        }
    }
    /// <summary>
    /// Win32 definitions required to use the GradientFill Win32 function and to create the structs that it needs.
    /// </summary>
    class Win32Helper
    {
        public const int GRADIENT_FILL_RECT_H = 0x00000000;
        public const int GRADIENT_FILL_RECT_V = 0x00000001;

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool GradientFill(IntPtr hdc, _TRIVERTEX[] pVertex, uint dwNumVertex,
        _GRADIENT_RECT[] pMesh, uint dwNumMesh, uint dwMode);


        public struct _TRIVERTEX
        {
            public int x, y;
            public ushort Red, Green, Blue, Alpha;

            public _TRIVERTEX(int ulx, int uly, Color color) : this(ulx, uly, color.R, color.G, color.B, color.A)
            {
            }

            public _TRIVERTEX(int ulx, int uly, ushort red, ushort green, ushort blue, ushort alpha)
            {
                x = ulx;
                y = uly;
                // Native color channels are 16-bit, so each 8-bit value goes into the high byte;
                // 255 becomes 0xFF00.
                Red = (ushort)(red << 8);
                Green = (ushort)(green << 8);
                Blue = (ushort)(blue << 8);
                Alpha = (ushort)(alpha << 8);
            }
        }

        public struct _GRADIENT_RECT
        {
            public uint UpperLeft;
            public uint LowerRight;

            public _GRADIENT_RECT(uint ul, uint lr)
            {
                UpperLeft = ul;
                LowerRight = lr;
            }
        }
    }
}
