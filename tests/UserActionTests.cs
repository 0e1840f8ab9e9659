/*
 * Drives the Windows Forms weather program through the App helper the way a user would, with a
 * Site object serving the pages it downloads over HTTP. Every test opens its own App inside a
 * using block, and the constructor calls App.Clean before each one. Icons and CacheMap write files
 * before an App starts, so the program picks them up when it loads. Cached and Near read the drawn
 * maps back and compare pixel colours loosely. Several checks run only after the App is disposed,
 * reading the files it left in the cache.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// What a user does, done as a user does it: menus, buttons and the proxy panel, with downloads
/// through the program's HTTP library to the site's stand-in.
/// </summary>
public class UserActionTests
{
    /// <summary>
    /// Invariant culture keeps day and month names and date separators the same on any machine, so
    /// the expected strings match what the program shows.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    /// <summary>
    /// Worked out once when the class loads, in the form the update labels are expected to contain.
    /// </summary>
    static readonly string Today = DateTime.Now.ToString("MM/dd/yyyy", Inv);

    public UserActionTests()
    {
        // xUnit builds a new instance for each test, so this call runs once before every test.
        App.Clean();
    }

    /// <summary>
    /// Gives each weather icon a colour of its own (the shipped ones are blank).
    /// </summary>
    internal static void Icons()
    {
        // Names and colours are paired by index, so both arrays must keep the same length and
        // order. The tests later look for these exact colours at an area's position.
        string[] names = { "wth_fd", "wth_pc", "wth_s", "wth_st", "wth_c", "wth_r" };
        Color[] colors = { Color.Yellow, Color.Orange, Color.Magenta, Color.Cyan, Color.Black, Color.Lime };
        for (int i = 0; i < names.Length; i++)
            Site.Picture(40, 40, colors[i], null).Save(Path.Combine(App.Dir, "images", names[i] + ".png"), ImageFormat.Png);
    }

    /// <summary>
    /// Puts a plain sea map in the cache, as an earlier download left it.
    /// </summary>
    internal static void CacheMap(string name)
    {
        // CreateDirectory does nothing if the folder already exists, so this also works when the
        // cache is already there.
        Directory.CreateDirectory(App.Cache);
        // 450x418 is the map size the map pages are fitted from, and the Site.Sea fill is what
        // pixels away from any icon are checked against.
        Site.Picture(450, 418, Site.Sea, null).Save(Path.Combine(App.Cache, name), ImageFormat.Jpeg);
    }

    internal static Bitmap Cached(string name)
    {
        // Image.FromFile keeps the file locked for as long as the image lives. Copying into a new
        // Bitmap and disposing the original frees the file, so the program can overwrite it later.
        using (Image image = Image.FromFile(Path.Combine(App.Cache, name))) return new Bitmap(image);
    }

    internal static void Near(Color expected, Color actual)
    {
        // Each channel may differ by less than 40, because JPEG compression and scaling shift
        // colours. For example, yellow (255,255,0) read back as (250,240,20) still passes.
        Assert.True(Math.Abs(expected.R - actual.R) < 40 && Math.Abs(expected.G - actual.G) < 40 && Math.Abs(expected.B - actual.B) < 40, expected + " expected, " + actual + " found");
    }

    /// <summary>
    /// Opens a map page and presses Update; gives once the page shows the new time.
    /// </summary>
    internal static void Update(App app, string page)
    {
        app.Menu(page);
        app.Click("ibuttonupdate");
        // label2 only picks up today's date once the download has finished, so waiting on it
        // separates the finished update from the old text.
        app.WaitFor(() => app.Get<Control>("label2").Text.Contains(Today), page + " to update");
    }

    /// <summary>
    /// The width the map page shows an image at: zoomed to fit the panel's height.
    /// </summary>
    static int Fitted(App app, int width, int height)
    {
        // The zoom is rounded to a whole percent before it is applied, and the multiplication is
        // done before the division so integer maths keeps the precision. For example, a panel 300
        // high with a 418-high image gives 71.77, rounded to 72, and 450*72/100 = 324.
        return width * (int)Math.Round(app.Get<Control>("panelbg").Height * 100.0 / height) / 100;
    }

    [Fact]
    public void StartShowsTodayTheTickingClockAndTheVgaLayout()
    {
        using (App app = new App())
        {
            DateTime now = DateTime.Now;
            Assert.Equal(now.ToString("ddd", Inv) + ", " + now.Day + "/" + now.ToString("MMM", Inv), app.Text("labelday"));
            // 200 is where the VGA layout places the day label.
            Assert.Equal(200, app.Ui(() => app.Get<Control>("labelday").Left));
            Assert.Equal(new[] { "Forecast", "Menu" }, app.Ui(() => new[] { app.Main.Menu.MenuItems[0].Text, app.Main.Menu.MenuItems[1].Text }));
            // Clearing the clock label means only the program's own timer can fill it again, which
            // shows the clock is running.
            app.Type("labeltime", "");
            app.WaitFor(() => app.Get<Control>("labeltime").Text != "", "the clock to tick");
        }
    }

    [Fact]
    public void UpdateTodayFillsTheMainScreen()
    {
        using (Site site = new Site())
        {
            using (App app = new App())
            {
                app.Menu("mnuupdate");
                app.WaitFor(() => app.Get<Control>("labellastupdated").Text.Contains(Today), "the main screen to update");
                Assert.Equal("Hi: 32°C", app.Text("labelhi"));
                Assert.Equal("Lo: 24°C", app.Text("labello"));
                Assert.Equal("Forecast: Thundery showers over Sg & north", app.Text("labelfc"));
                Assert.Equal("Relative Humidity: 60 - 95%", app.Text("labelrh"));
                Assert.Equal("High Tide: 3.1m at 10:15 AM", app.Text("labelht"));
                Assert.Equal("PSI: 112", app.Text("labelpsi"));
                // Colours are compared through ToArgb because Color equality also looks at whether
                // a colour is named, so Color.Red would not equal the same red built from its
                // values.
                Assert.Equal(Color.Red.ToArgb(), app.Ui(() => app.Get<Control>("labelpsi").ForeColor.ToArgb()));
                Assert.Equal(new[] { "Tue 25 - 33°C", "Wed 24 - 31°C", "Thu 23 - 30°C" }, new[] { app.Text("labelday1"), app.Text("labelday2"), app.Text("labelday3") });
                Assert.True(app.Ui(() => app.Get<PictureBox>("imageday1").Image != null));
            }
            // The day's icon is the app icon that mapping.txt gives for the site's.
            Assert.Contains("<image>wth_fd.png</image>", File.ReadAllText(Path.Combine(App.Cache, "cache.xml")));
        }
    }

    [Fact]
    public void ThreeHoursDrawsAnIconPerArea()
    {
        // The icons are written before the App starts so that the program loads the coloured ones.
        Icons();
        using (Site site = new Site())
        {
            using (App app = new App())
            {
                Update(app, "mnu3hrs");
                Assert.Equal("2.00 PM TO 5.00 PM", app.Text("label1"));
                Assert.Equal(Fitted(app, 450, 418), app.Ui(() => app.Get<PictureBox>("image1").Image.Width));
                Bitmap map = Cached("3hrs.jpg");
                // Yellow is wth_fd and Magenta is wth_s in the Icons table.
                Near(Color.Yellow, map.GetPixel(265, 140));
                Near(Color.Magenta, map.GetPixel(355, 210));
                Near(Site.Sea, map.GetPixel(10, 400));
                Near(Site.Sea, map.GetPixel(20, 20));
                // The next period has one area fewer: Bedok's icon is not drawn again.
                site.Page(Site.Nowcast3, "<STRONG>FROM 5.00 PM TO 8.00 PM</STRONG></FONT><br><font color=#ff0000>ANG MO KIO</font> <strong>Fair(Day)</strong>");
                app.Click("ibuttonupdate");
                app.WaitFor(() => app.Get<Control>("label1").Text == "5.00 PM TO 8.00 PM", "the second update");
            }
            Bitmap next = Cached("3hrs.jpg");
            Near(Color.Yellow, next.GetPixel(265, 140));
            // The second period leaves this spot as sea, so each update draws on a fresh base map
            // and not on the previous result.
            Near(Site.Sea, next.GetPixel(355, 210));
        }
    }

    [Fact]
    public void TwelveHoursDrawsTheForecastIcons()
    {
        Icons();
        using (Site site = new Site())
        {
            using (App app = new App())
            {
                Update(app, "mnu12hrs");
                Assert.Equal("6 PM TODAY TO 6 AM TOMORROW", app.Text("label1"));
            }
            // Read after the App is closed, from the file the 12-hour update left in the cache.
            Bitmap map = Cached("12hrs.jpg");
            // Orange, Cyan and Lime are wth_pc, wth_st and wth_r in the Icons table.
            Near(Color.Orange, map.GetPixel(220, 80));
            Near(Color.Cyan, map.GetPixel(370, 180));
            Near(Color.Lime, map.GetPixel(220, 180));
        }
    }

    [Theory]
    [InlineData("mnuradar", "weather_radar.gif", 480)]
    [InlineData("mnurain", "rain_area.gif", 500)]
    public void RadarAndRainShowTheirImages(string page, string file, int size)
    {
        using (Site site = new Site())
        {
            using (App app = new App())
            {
                Update(app, page);
                Assert.True(File.Exists(Path.Combine(App.Cache, file)));
                // Both images are square, so size serves as both width and height when fitting.
                Assert.Equal(Fitted(app, size, size), app.Ui(() => app.Get<PictureBox>("image1").Image.Width));
            }
        }
    }

    [Fact]
    public void WindBlendsTheNewestWindMapOntoTheBaseMap()
    {
        using (Site site = new Site())
        {
            // The base map comes from an earlier 12-hour update.
            CacheMap("map_singapore2.jpg");
            using (App app = new App())
            {
                Update(app, "mnuwind");
                Assert.Equal("Wind Profile", app.Text("labeltitle"));
            }
            Bitmap merged = Cached("wind_map_merged.png");
            // The arrow, cropped by 3, 48 and scaled from 453x466 to 450x418, lies over the sea;
            // the wind map's black is left out.
            Near(Site.Arrow, merged.GetPixel(146, 56));
            // The same column further down keeps the base map's sea.
            Near(Site.Sea, merged.GetPixel(146, 200));
        }
    }

    [Fact]
    public void MapPagesGoNextPrevZoomAndBack()
    {
        // No Site is running here, so the page can only show this cached map.
        CacheMap("3hrs.jpg");
        using (App app = new App())
        {
            app.Menu("mnu3hrs");
            Assert.True(app.Ui(() => app.Get<Form>("form1").Visible));
            int fitted = app.Ui(() => app.Get<PictureBox>("image1").Image.Width);
            app.Context("Zoom In (+)");
            // Zoom In scales by 125%, with 3 pixels allowed either way for rounding. For example,
            // a fitted width of 324 gives 405, so anything from 402 to 408 passes.
            Assert.InRange(app.Ui(() => app.Get<PictureBox>("image1").Image.Width), fitted * 125 / 100 - 3, fitted * 125 / 100 + 3);
            app.Click("ibuttonnext");
            Assert.Equal("12 Hours Forecast", app.Text("labeltitle"));
            app.Click("ibuttonprev");
            Assert.Equal("3 Hours Forecast", app.Text("labeltitle"));
            // Going to another page and coming back resets the zoom to the fitted width.
            Assert.Equal(fitted, app.Ui(() => app.Get<PictureBox>("image1").Image.Width));
            app.Click("ibuttonback");
            Assert.False(app.Ui(() => app.Get<Form>("form1").Visible));
        }
    }

    [Fact]
    public void ProxySetupRemembersThePasswordAcrossStarts()
    {
        using (Site site = new Site("alice", "s3cret"))
        {
            using (App app = new App())
            {
                // The stand-in asks for credentials: the 407 opens the proxy panel.
                app.Menu("mnuupdate");
                app.WaitFor(() => app.Get<Control>("panelproxy").Visible, "the proxy panel");
                app.Type("tbusername", "alice");
                app.Type("tbpass", "s3cret");
                // The checkbox is set inside Ui so that the control is changed on its own thread.
                app.Ui(() => app.Get<CheckBox>("cbsave").Checked = true);
                app.Click("bok");
                Assert.False(app.Ui(() => app.Get<Control>("panelproxy").Visible));
                app.Menu("mnuupdate");
                app.WaitFor(() => app.Get<Control>("labelhi").Text == "Hi: 32°C", "the authenticated update");
            }
            // The fifth line, after the user name, is empty, so the password is not written here.
            // The seventh line holds the WVGA choice, as the WVGA test shows.
            Assert.Equal(new[] { "1", "127.0.0.1", site.Port.ToString(), "alice", "", "1", "N" }, File.ReadAllLines(Path.Combine(App.Dir, "config.txt")));
            // The password must not appear as plain text in proxy.txt either.
            Assert.DoesNotContain("s3cret", File.ReadAllText(Path.Combine(App.Dir, "proxy.txt")));
            // Removing the cached values means the next start can only show the high after a
            // fresh, authenticated download.
            File.Delete(Path.Combine(App.Cache, "cache.xml"));
            using (App app = new App())
            {
                app.Menu("mnuupdate");
                app.WaitFor(() => app.Get<Control>("labelhi").Text == "Hi: 32°C", "the update with the remembered password");
            }
        }
    }

    [Fact]
    public void WvgaScreenLaysOutTheDaysAndIsSaved()
    {
        using (App app = new App())
        {
            app.Menu("mnuwvgascr");
            Assert.True(app.Ui(() => app.Get<MenuItem>("mnuwvgascr").Checked && app.Get<Control>("labelday1desc").Visible));
            // Index 6 is config.txt's seventh line, which changes from N to Y.
            Assert.Equal("Y", File.ReadAllLines(Path.Combine(App.Dir, "config.txt"))[6]);
        }
    }

    [Fact]
    public void AboutShowsTheAboutScreen()
    {
        using (App app = new App())
        {
            app.Menu("mnuabout");
            Assert.True(app.Ui(() => app.Get<Form>("frmabt").Visible));
            Assert.StartsWith("Quick browser service", app.Text("textbox1"));
        }
    }

    [Fact]
    public void ExitSavesTheCacheThatTheNextStartShows()
    {
        using (Site site = new Site())
        {
            using (App app = new App())
            {
                app.Menu("mnuupdate");
                app.WaitFor(() => app.Get<Control>("labelhi").Text == "Hi: 32°C", "the main screen to update");
                // Exit is clicked from inside Close, which waits for the program to shut down, and
                // Exit is what writes the cache.
                app.Close(() => app.Get<MenuItem>("mnuexit").PerformClick());
            }
        }
        // The Site has already been disposed, so these values can only come from the cache saved
        // on exit.
        using (App app = new App())
        {
            Assert.Equal("Hi: 32°C", app.Text("labelhi"));
            Assert.Equal("PSI: 112", app.Text("labelpsi"));
            Assert.Equal("Wed 24 - 31°C", app.Text("labelday2"));
        }
    }

    [Fact]
    public void AMissingPageIsReported()
    {
        using (Site site = new Site())
        {
            // With the radar page gone, the server answers 404.
            site.Remove(Site.Radar);
            using (App app = new App())
            {
                app.Menu("mnuradar");
                app.Click("ibuttonupdate");
                // The text of the message shown after the failed update, answered with its OK
                // button.
                string message = app.Message("OK");
                Assert.StartsWith("Error getting response: ", message);
                Assert.EndsWith("Response code: 404", message);
            }
        }
    }
}
