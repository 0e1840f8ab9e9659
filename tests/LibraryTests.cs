/*
 * Checks the image and XML library classes on their own, without starting the program: each test
 * builds its input in memory or in a temp file, calls the library, and asserts on single pixels or
 * on values read back. The pictures come from Site.Picture, so a plain colour, a frame or a split
 * fill is all the input any test needs.
 */
using System.Drawing;
using System.IO;
using ImageLibEx;
using Xunit;

/// <summary>
/// The first commit's library code: ImageLibEx's FloodFill, SlideShow and Alpha, and XML's reader
/// and writer.
/// </summary>
public class LibraryTests
{
    /// <summary>
    /// A white 20x20 picture with a black frame round 5..14 and a blue dot at 9, 9.
    /// </summary>
    static Bitmap Framed()
    {
        Bitmap picture = Site.Picture(20, 20, Color.White, null);
        using (Graphics g = Graphics.FromImage(picture)) g.DrawRectangle(Pens.Black, 5, 5, 10, 10);
        picture.SetPixel(9, 9, Color.Blue);
        return picture;
    }

    [Fact]
    public void FillReplacesOneColourAndFloodStopsOnlyAtTheStopColour()
    {
        // Fill starts at 7, 7 inside the frame and turns white to red, reaching 13, 13. It stops
        // at the black frame, so 2, 2 outside stays white, and it passes over the blue dot, which
        // is not white.
        Bitmap filled = new FloodFill().Fill(Framed(), 7, 7, Color.Red.ToArgb(), Color.White.ToArgb());
        Assert.Equal(Color.Red.ToArgb(), filled.GetPixel(13, 13).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), filled.GetPixel(9, 9).ToArgb());
        Assert.Equal(Color.White.ToArgb(), filled.GetPixel(2, 2).ToArgb());
        Assert.Equal(Color.Black.ToArgb(), filled.GetPixel(5, 10).ToArgb());
        // Filling a colour with itself leaves the picture as it was.
        Assert.Equal(Color.White.ToArgb(), new FloodFill().Fill(Framed(), 7, 7, Color.White.ToArgb(), Color.White.ToArgb()).GetPixel(7, 7).ToArgb());
        // With black as the stop colour, Flood paints every pixel it reaches inside the frame, the
        // blue dot included, while 17, 17 outside the frame stays white.
        Bitmap flooded = new FloodFill().Flood(Framed(), 7, 7, Color.Red.ToArgb(), Color.Black.ToArgb());
        Assert.Equal(Color.Red.ToArgb(), flooded.GetPixel(9, 9).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), flooded.GetPixel(6, 14).ToArgb());
        Assert.Equal(Color.White.ToArgb(), flooded.GetPixel(17, 17).ToArgb());
    }

    [Fact]
    public void SlideShowFadesPushesAndSlides()
    {
        SlideShow show = new SlideShow();
        // A 100x10 start frame, red on its left half and green on its right, and a blue end frame.
        Bitmap start = Site.Picture(100, 10, Color.Red, null);
        using (Graphics g = Graphics.FromImage(start)) g.FillRectangle(Brushes.Lime, 50, 0, 50, 10);
        show.NewTransition(start, Site.Picture(100, 10, Color.Blue, null), Color.Black.ToArgb(), false);
        // The expected colour is the start's red weighted 0.7 and the end's blue weighted 0.3: 255
        // × 0.7 = 178.5 and 255 × 0.3 = 76.5, which come out as 178 and 76.
        Assert.Equal(Color.FromArgb(178, 0, 76).ToArgb(), show.Fade(30).GetPixel(10, 5).ToArgb());
        // At 25 the start frame has moved 25 pixels left, so its red ends at 24 and its green
        // starts at 25, and the end frame's blue fills from 75 on.
        Bitmap pushed = show.PushLeft(25);
        Assert.Equal(Color.Red.ToArgb(), pushed.GetPixel(24, 5).ToArgb());
        Assert.Equal(Color.Lime.ToArgb(), pushed.GetPixel(25, 5).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), pushed.GetPixel(75, 5).ToArgb());
        // Sliding right by 25 covers 0..24 with the end frame while the start frame stays in
        // place, so 25 still shows its red.
        Bitmap slid = show.SlideRight(25);
        Assert.Equal(Color.Blue.ToArgb(), slid.GetPixel(24, 5).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), slid.GetPixel(25, 5).ToArgb());
        show.EndTransition();
    }

    [Fact]
    public void AlphaKeepsOneByteAPixelInAThirdOfTheWidth()
    {
        Alpha alpha = new Alpha(100, 4);
        Assert.Equal(34, alpha.Width);
        Assert.True(alpha.LockBits());
        // Setting 98 after 99 must leave 99's value alone, and 97, never set, reads 0. The 50
        // comes back as 49.8 at one decimal, so values are not returned exactly.
        alpha.SetLockedPixel(99, 3, 50);
        alpha.SetLockedPixel(98, 3, 100);
        Assert.Equal(49.8, alpha.GetLockedPixel(99, 3), 1);
        Assert.Equal(100, alpha.GetLockedPixel(98, 3), 0);
        Assert.Equal(0, alpha.GetLockedPixel(97, 3), 1);
        Assert.True(alpha.UnlockBits());
        Assert.False(alpha.Locked);
    }

    [Fact]
    public void XmlWriterOutputReadsBack()
    {
        string file = Path.Combine(Path.GetTempPath(), "b4p-xml-test.xml");
        XML.XmlWriter writer = new XML.XmlWriter();
        writer.Open(file);
        writer.WriteStartElement("root");
        writer.WriteStartElement("item");
        writer.WriteAttributeString("id", "7");
        writer.WriteString("a < b");
        writer.WriteEndElement();
        writer.WriteElementString("note", "x");
        writer.WriteEndElement();
        writer.Close();
        XML.XmlReader reader = new XML.XmlReader();
        reader.Open(file);
        Assert.True(reader.ReadToFollowing("item"));
        Assert.Equal("Element", reader.NodeType);
        Assert.Equal("7", reader.Item("id"));
        // An attribute that is absent reads as an empty string, not null.
        Assert.Equal("", reader.Item("missing"));
        Assert.Equal("a < b", reader.ReadString());
        Assert.True(reader.ReadToFollowing("note"));
        Assert.Equal(1, reader.Depth);
        Assert.Equal("x", reader.ReadString());
        reader.Close();
        File.Delete(file);
    }
}
