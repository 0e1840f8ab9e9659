/*
 * Drives the program's own private subs and controls to check its parsing, page cycling, zoom,
 * cache and proxy panel. Most tests start an App, then either call a __main_ sub or read a
 * var__main_ field by reflection on the UI thread, or act through menus and clicks. They assert on
 * labels, fields or the text of a message box. Saved state is cleared before each test, so no run
 * sees the cache or config of another, and tests that need pages set up a Site.
 */
using System;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Dbasic;
using Xunit;

/// <summary>
/// The subs behind the user's actions: the page parsers, the Basic comparisons, the page cycle, zoom,
/// the cache, the proxy panel and the error paths.
/// </summary>
public class SubTests
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    public SubTests()
    {
        // xUnit builds a new instance for every test, so this clears the cache, config.txt and
        // proxy.txt before each one.
        App.Clean();
    }

    static object Field(App app, string name)
    {
        // Program fields carry the var__main_ prefix, and the read runs on the UI thread through
        // app.Ui.
        return app.Ui(() => typeof(b4p).GetField("var__main_" + name, Private).GetValue(app.Program));
    }

    static string Parse(App app, string parser, string page)
    {
        // Each parser takes the page text as its only argument and returns a string; callers run
        // this on the UI thread, through Ui or Act.
        return (string)typeof(b4p).GetMethod("__main_" + parser, Private).Invoke(app.Program, new object[] { page });
    }

    /// <summary>
    /// Runs a parser that reports an error, answers Continue? with Yes and gives the message.
    /// </summary>
    static string Fails(App app, string parser, string page)
    {
        // Act is used rather than Ui because the parser stops in a message box: Act returns once
        // the box is open, and Message then presses Yes.
        app.Act(() => Parse(app, parser, page));
        return app.Message("Yes");
    }

    [Fact]
    public void CompareEqualTakesEmptyForZero()
    {
        // No constructor runs, so no window opens; the comparisons below need none of the
        // program's state.
        b4p program = (b4p)FormatterServices.GetUninitializedObject(typeof(b4p));
        // Empty and "0" compare equal both ways, but empty does not equal "00". LCompareEqual
        // takes empty for zero only on its left side, and RCompareEqual only on its right.
        Assert.True(program.CompareEqual("", "0") && program.CompareEqual("0", "") && program.CompareEqual("a", "a"));
        Assert.False(program.CompareEqual("", "00") || program.CompareEqual("0", "1"));
        Assert.True(program.LCompareEqual("", "0") && program.LCompareEqual("0", "0"));
        Assert.False(program.LCompareEqual("0", ""));
        Assert.True(program.RCompareEqual("0", ""));
        Assert.False(program.RCompareEqual("", "0"));
    }

    [Fact]
    public void ParsersReadTheirOtherMarkersAndLayouts()
    {
        using (App app = new App())
        {
            // The header's third end marker.
            Assert.Equal("6 PM TO 6 AM", app.Ui(() => Parse(app, "getheader", "<b>FROM 6 PM TO 6 AM      &nbsp;</b>")));
            // Single-digit month and minutes are padded; minutes go down to a multiple of 5.
            app.Ui(() => Parse(app, "getwsgdata", "x = new Date(2026,08,05,09,04);var y"));
            // The page's month 08 comes out as 09 in the file name, and minute 04 becomes 00, the
            // multiple of five below it.
            Assert.Equal("http://weather.nea.gov.sg/data/320_306/StationWindMaps/202609050900_0.png", Field(app, "url_wind_map"));
            // A fourth label-and-value pair of today's forecast runs past the array.
            string page = "</font> </h2>" + new string(' ', 17) + "Fair</h2>" + "<strong>a</strong><strong>1</strong><strong>b</strong><strong>2</strong><strong>c</strong><strong>3</strong><strong>d</strong><strong>4</strong>";
            // The page has four label-and-value pairs after the description. The fourth raises an
            // error that names the sub, yet row 1 still holds Fair and the first three values.
            Assert.Contains("__main_get12hrsoutlookrss", Fails(app, "get12hrsoutlookrss", page));
            Assert.Equal(new[] { "Fair", "1", "2", "3" }, Row((string[,])Field(app, "arr12hforecast"), 1));
        }
    }

    static string[] Row(string[,] table, int row)
    {
        // GetLength(1) is the column count, so this copies one whole row.
        string[] values = new string[table.GetLength(1)];
        for (int i = 0; i < values.Length; i++) values[i] = table[row, i];
        return values;
    }

    [Fact]
    public void PagesWithoutMarkersLeaveTheirDataOrReportTheSub()
    {
        const string page = "<html><body>Nothing here</body></html>";
        using (App app = new App())
        {
            // The 3-hour parser leaves the last index, -1 when it found nothing.
            foreach (string[] parser in new[] { new[] { "get3hrslocarr", "-1" }, new[] { "get12hrsoutlook", "0" } })
            {
                // i is set to 7 first, so the assert shows that the parser really wrote it: on a
                // page with none of its markers, the 3-hour parser leaves -1 and the 12-hour one
                // 0.
                app.Ui(() => typeof(b4p).GetField("var__main_i", Private).SetValue(app.Program, "7"));
                app.Ui(() => Parse(app, parser[0], page));
                Assert.Equal(parser[1], Field(app, "i"));
            }
            // With no update line found, the 12-hour last-update field stays empty.
            Assert.Equal("", Field(app, "glastupdate12hrs"));
            app.Ui(() => Parse(app, "get12hrsoutlookrss", page));
            // Without its marker, the RSS parser writes nothing into row 1 of the forecast table.
            Assert.Null(((string[,])Field(app, "arr12hforecast"))[1, 0]);
            // These four parsers report an error instead, and each message names its own sub.
            Assert.Contains("sub __main_getheader.", Fails(app, "getheader", page));
            Assert.Contains("sub __main_get3daysoutlook.", Fails(app, "get3daysoutlook", page));
            Assert.Contains("sub __main_getpsi.", Fails(app, "getpsi", page));
            Assert.Contains("sub __main_getwsgdata.", Fails(app, "getwsgdata", page));
        }
    }

    [Fact]
    public void NextAndPrevCycleThroughTheFivePages()
    {
        string[] titles = { "3 Hours Forecast", "12 Hours Forecast", "Weather Radar", "Rain Areas", "Wind Profile" };
        using (App app = new App())
        {
            // The cycle starts on the 3-hour page, index 0 of titles.
            app.Menu("mnu3hrs");
            for (int i = 1; i <= 5; i++)
            {
                app.Click("ibuttonnext");
                // Five clicks go round once: i % 5 turns the fifth click's index 5 back into 0.
                Assert.Equal(titles[i % 5], app.Text("labeltitle"));
            }
            for (int i = 4; i >= 0; i--)
            {
                // Prev from the first page wraps to the last one, index 4, then counts down to 0.
                app.Click("ibuttonprev");
                Assert.Equal(titles[i], app.Text("labeltitle"));
            }
        }
    }

    [Fact]
    public void ZoomStopsAtItsLimitsWithAMessage()
    {
        UserActionTests.CacheMap("3hrs.jpg");
        using (App app = new App())
        {
            app.Menu("mnu3hrs");
            // This is the width at the starting zoom, which is already the minimum.
            int width = app.Ui(() => app.Get<PictureBox>("image1").Image.Width);
            app.Context("Zoom Out (-)");
            Assert.Equal("Already at minimum zoom!", app.Message("OK"));
            for (int level = 1; level <= 3; level++)
            {
                app.Context("Zoom In (+)");
                int zoomed = app.Ui(() => app.Get<PictureBox>("image1").Image.Width);
                // Each of the three zoom-ins must give a wider picture than the one before.
                Assert.True(zoomed > width, "zoom level " + level + " is no larger");
                width = zoomed;
            }
            app.Context("Zoom In (+)");
            Assert.Equal("Already at maximum zoom!", app.Message("OK"));
            // The refused fourth zoom-in leaves the picture at the third level's width.
            Assert.Equal(width, app.Ui(() => app.Get<PictureBox>("image1").Image.Width));
        }
    }

    [Fact]
    public void TheCacheIsReadBackAndWrittenAgainUnchanged()
    {
        // then is stored as the last update of most sections, while today and the outlook get now;
        // the labels later show then formatted from its ticks.
        DateTime then = new DateTime(2026, 3, 4, 5, 6, 0);
        string ticks = then.Ticks.ToString(CultureInfo.InvariantCulture);
        string now = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture);
        string cache = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<NAEW>\n"
            + "<today><lupd>" + now + "</lupd></today>\n"
            + "<hrs3><lupd>" + ticks + "</lupd><From>2.00 PM TO 5.00 PM</From></hrs3>\n"
            + "<day3><lupd>" + now + "</lupd><Data>"
            + "<Day>Tue</Day><image>wth_fd.png</image><desc>Fair</desc><temperature>25 - 33°C</temperature>"
            + "<Day>Wed</Day><image>wth_s.png</image><desc>Showers</desc><temperature>24 - 31°C</temperature>"
            + "<Day>Thu</Day><image>wth_st.png</image><desc>Storms</desc><temperature>23 - 30°C</temperature>"
            + "</Data><PSI>45</PSI><PSIDate>Mon</PSIDate></day3>\n"
            + "<hrs12><lupd>" + ticks + "</lupd><From>6 PM TO 6 AM</From><Updated>Updated at 5 PM</Updated><Data>"
            + "<Loc></Loc><Desc>Fair</Desc><Loc>Temperature</Loc><Desc>24 - 32°C</Desc><Loc>Humidity</Loc><Desc>60 - 95%</Desc><Loc>High Tide</Loc><Desc>3.1m</Desc>"
            + "</Data></hrs12>\n"
            + "<radar><lupd>" + ticks + "</lupd></radar><rain><lupd>" + ticks + "</lupd></rain><wind><lupd>" + ticks + "</lupd></wind>\n</NAEW>";
        Directory.CreateDirectory(App.Cache);
        string file = Path.Combine(App.Cache, "cache.xml");
        File.WriteAllText(file, cache);
        using (App app = new App())
        {
            // These values come straight from the cache, with no site running: Hi takes the upper
            // bound of the 24 - 32°C row, and PSI and the first outlook day are shown as stored.
            Assert.Equal("Hi: 32°C", app.Text("labelhi"));
            Assert.Equal("PSI: 45", app.Text("labelpsi"));
            Assert.Equal("Tue 25 - 33°C", app.Text("labelday1"));
            app.Menu("mnu12hrs");
            Assert.Equal("6 PM TO 6 AM", app.Text("label1"));
            Assert.Equal("Last Update: 03/04/2026 05:06 AM", app.Text("label2"));
            app.Menu("mnuwind");
            Assert.Equal("Last Update: 03/04/2026 05:06 AM", app.Text("label2"));
        }
        string saved = File.ReadAllText(file);
        // Both files are parsed and printed again, so only elements and text are compared, not
        // layout or whitespace.
        Assert.Equal(System.Xml.Linq.XElement.Parse(cache).ToString(), System.Xml.Linq.XElement.Parse(saved).ToString());
        // A day later, the outlook moves on by a day.
        File.WriteAllText(file, cache.Replace("<day3><lupd>" + now, "<day3><lupd>" + DateTime.Now.AddHours(-30).Ticks.ToString(CultureInfo.InvariantCulture)));
        using (App app = new App())
        {
            // With the outlook's update 30 hours back, the first label shows the second stored day
            // and the second label the third.
            Assert.Equal("Wed 24 - 31°C", app.Text("labelday1"));
            Assert.Equal("Thu 23 - 30°C", app.Text("labelday2"));
        }
    }

    [Fact]
    public void AShortPasswordFileIsReportedAndThenWrittenAnew()
    {
        Func<App, string> decrypt = app => (string)typeof(b4p).GetMethod("__main_decrypt", Private).Invoke(app.Program, null);
        using (App app = new App())
        {
            // A one-character proxy.txt is too short for decrypt, which reports an error that
            // names the sub.
            File.WriteAllText(Path.Combine(App.Dir, "proxy.txt"), "x");
            app.Act(() => decrypt(app));
            Assert.Contains("sub __main_decrypt.", app.Message("Yes"));
            app.Menu("mnuproxy");
            app.Type("tbpass", "s3cret");
            // Both boxes are ticked so that bok saves the password, which decrypt then reads back
            // from the new file.
            app.Ui(() => app.Get<CheckBox>("cbuseproxy").Checked = app.Get<CheckBox>("cbsave").Checked = true);
            app.Click("bok");
            Assert.False(app.Ui(() => app.Get<Control>("panelproxy").Visible), "the password was not saved");
            Assert.Equal("s3cret", app.Ui(() => decrypt(app)));
        }
    }

    [Fact]
    public void CancelAndTheCloseButtonCloseTheProxyPanel()
    {
        using (App app = new App())
        {
            // Each button is tried on a freshly opened panel.
            foreach (string button in new[] { "bcancel", "ibuttonclose" })
            {
                app.Menu("mnuproxy");
                Assert.True(app.Ui(() => app.Get<Control>("panelproxy").Visible));
                app.Click(button);
                Assert.False(app.Ui(() => app.Get<Control>("panelproxy").Visible), button + " left the panel open");
            }
        }
    }

    [Fact]
    public void ADownloadThatNobodyAnswersIsReported()
    {
        // The stand-in is gone before the download starts.
        new Site().Dispose();
        // config.txt still points at the stopped proxy's port, so the update gets no response at
        // all, which the message reports as response code 0.
        using (App app = new App())
        {
            app.Menu("mnuupdate");
            string message = app.Message("OK");
            Assert.StartsWith("Error getting response: ", message);
            Assert.EndsWith("Response code: 0", message);
        }
    }

    [Fact]
    public void AnErrorAsksToContinueAndNoEndsTheProgram()
    {
        using (Site site = new Site())
        {
            // An empty outlook makes get3daysoutlook fail during the update.
            site.Page(Site.Outlook, "<rss></rss>");
            using (App app = new App())
            {
                app.Menu("mnuupdate");
                // Answering No ends the program, and WaitForExit waits for that.
                string message = app.Message("No");
                Assert.StartsWith("An error occurred on sub __main_get3daysoutlook.", message);
                Assert.EndsWith("Continue?", message);
                app.WaitForExit();
            }
            // The cache file is still written when the program ends this way.
            Assert.True(File.Exists(Path.Combine(App.Cache, "cache.xml")));
        }
    }
}
