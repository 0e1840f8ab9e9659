/*
 * Serves canned copies of the weather pages and pictures through a local Python proxy process, and
 * writes config.txt so the program connects to that proxy. The constructor writes every page and
 * image under a fresh temp folder laid out by host and path, then starts the proxy on that folder
 * and reads back the port it chose. Tests can replace or delete single files afterwards with Page,
 * Image and Remove. Dispose kills the proxy and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

/// <summary>
/// The weather site's stand-in (stubs/site/proxy.py) serving pages that the test writes, and the
/// program's config.txt pointing at it.
/// </summary>
sealed class Site : IDisposable
{
    public const string Rss = "http://www.weather.gov.sg/wip/pp/rndops/web/rss/";
    public const string Nowcast3 = Rss + "rssNcast.xml";
    public const string Forecast = Rss + "rssForecast.xml";
    public const string Outlook = Rss + "rssOutlook.xml";
    public const string Psi = "http://app2.nea.gov.sg/data/rss/nea_psi.xml";
    public const string Nowcast12 = "http://app2.nea.gov.sg/12hnowcast.aspx";
    public const string Map1 = "http://app2.nea.gov.sg/images/map_singapore1.jpg";
    public const string Map2 = "http://app2.nea.gov.sg/images/map_singapore2.jpg";
    public const string Radar = "http://www.weather.gov.sg/wip/pp/gif/rad70.gif";
    public const string Rain = "http://www.nea.gov.sg/cms/mss/rainareas/rainareas0.gif";
    public const string WindPage = "http://weather.nea.gov.sg/MapControl.aspx";
    public const string WindMap = "http://weather.nea.gov.sg/data/320_306/StationWindMaps/202612141620_0.png";

    public static readonly Color Sea = Color.FromArgb(0, 0, 255);
    public static readonly Color Arrow = Color.FromArgb(255, 0, 0);

    /// <summary>
    /// Each instance gets a new folder, so the sites of different tests never share files.
    /// </summary>
    public readonly string Root = Path.Combine(Path.GetTempPath(), "b4p-site-" + Guid.NewGuid().ToString("N"));
    public readonly int Port;
    readonly Process server;

    /// <summary>
    /// Starts the stand-in with every page in place, and points config.txt at it; with a user,
    /// it asks for the credentials.
    /// </summary>
    public Site(string user = "", string password = "")
    {
        Page(Nowcast3, "<html><body>\n<FONT color=#000080><STRONG>3 HOUR NOWCAST FROM 2.00 PM TO 5.00 PM</STRONG></FONT><br>\n"
            + "<font color=#ff0000>ANG MO KIO</font> <strong>Fair(Day)</strong>\n"
            + "<font color=#ff0000>BEDOK</font> <strong>Showers  </strong>\n</body></html>");
        // The 12-hour page holds a header, one North row and five icon spots at absolute
        // positions.
        Page(Nowcast12, "<html><body>\n<FONT><STRONG>12 HOUR FORECAST FROM 6 PM TODAY TO 6 AM TOMORROW</FONT></STRONG><BR>\n"
            + "<TABLE><TR><TD bgColor=#e2e2e2 width=\"26%\"><STRONG>Updated at 5.00 PM</STRONG></TD></TR>\n"
            + "<TR><TD bgColor=#e2e2e2 width=\"26%\"><STRONG>North</STRONG></TD><TD bgColor=#cae3f0 width=\"74%\">Partly cloudy</TD></TR></TABLE>\n"
            + Spot("top:60px;left:215px;", "wth_pc.png") + Spot("top:210px;left:210px;", "wth_s.png") + Spot("top:170px;left:350px;", "wth_st.png")
            + Spot("top:160px;left:95px;", "wth_c.png") + Spot("top:160px;left:210px;", "wth_r.png") + "</body></html>");
        Page(Forecast, "<rss><description>\n<h2><font>Forecast</font> </h2>\n<h2>            Thundery showers over Singapore and the north</h2>\n"
            + "<strong>Temperature</strong> <strong>24 - 32 degrees Celsius</strong>\n"
            + "<strong>Humidity</strong> <strong>60 - 95 percent</strong>\n"
            + "<strong>High Tide</strong> <strong>3.1m at 10:15 AM</strong>\n</description></rss>");
        Page(Outlook, "<rss><description>\n" + Day("Tue", "fd", "Fair and warm", "25 - 33") + Day("Wed", "sh", "Afternoon showers", "24 - 31")
            + Day("Thu", "ts", "Thundery showers", "23 - 30") + "</description></rss>");
        Page(Psi, "<rss><item><title>PSI</title><description>The 24-hr PSI is 112</description><pubDate>Mon, 14 Dec 2026 16:00:00</pubDate></item></rss>");
        // The wind page carries only the script whose Date the program turns into the wind map's
        // file name, and WindMap is served under that name.
        Page(WindPage, "<script>var t = new Date(2026,11,14,16,23);var z = 1;</script>");
        Image(Map1, Picture(450, 418, Sea, null), ImageFormat.Jpeg);
        Image(Map2, Picture(450, 418, Sea, null), ImageFormat.Jpeg);
        Image(Radar, Picture(480, 480, Color.Green, null), ImageFormat.Gif);
        Image(Rain, Picture(500, 500, Color.Gray, null), ImageFormat.Gif);
        Image(WindMap, Picture(453, 466, Color.Black, Arrow), ImageFormat.Png);
        string script = Path.Combine(App.Dir, "proxy.py");
        // Credentials go on the proxy's command line only when a user is given; with an empty user
        // the proxy asks for none.
        string credentials = user == "" ? "" : " --user " + user + " --password " + password;
        // Port 0 lets the proxy pick a free port. Its first line of output is read and split at
        // the colon, so the constructor blocks until the proxy prints that line, and the number
        // after the colon must parse as an int.
        server = Process.Start(new ProcessStartInfo("python3", script + " --port 0 --root " + Root + credentials) { UseShellExecute = false, RedirectStandardOutput = true });
        Port = int.Parse(server.StandardOutput.ReadLine().Split(':')[1]);
        // Points the program at the local machine on the proxy's port; the other lines are written
        // in the layout the program reads.
        System.IO.File.WriteAllText(Path.Combine(App.Dir, "config.txt"), "1\n127.0.0.1\n" + Port + "\n\n\n0\nN\n");
    }

    static string Spot(string position, string icon)
    {
        // Each spot is an absolutely placed div that holds one icon from images/.
        return "<div style='position:absolute;" + position + "'><img src='images/" + icon + "' border='0'></div>\n";
    }

    /// <summary>
    /// A day of the outlook: the icon's code stands 76 characters after "&lt;img".
    /// </summary>
    static string Day(string name, string code, string description, string temperature)
    {
        return "<h2> " + name + "</h2><img src=\"http://www.weather.gov.sg/wip/pp/rndops/web/rss/images/forecast/small/" + code
            + ".gif\"><strong> " + description + " </strong><strong>Temperature: " + temperature + "&#176;C</font></strong>\n";
    }

    /// <summary>
    /// A picture of one colour with, when mark is given, a 100x20 block of it at 100, 100.
    /// </summary>
    public static Bitmap Picture(int width, int height, Color color, Color? mark)
    {
        Bitmap picture = new Bitmap(width, height);
        using (Graphics g = Graphics.FromImage(picture))
        {
            g.Clear(color);
            // The mark is drawn over the fill, so a picture with a mark has exactly two colours.
            if (mark.HasValue) g.FillRectangle(new SolidBrush(mark.Value), 100, 100, 100, 20);
        }
        return picture;
    }

    string File(string url)
    {
        Uri uri = new Uri(url);
        // The proxy is started on Root, so a URL's file sits at Root/host/path: host h and path
        // /a/b.xml give Root/h/a/b.xml.
        string path = Path.Combine(Root, uri.Host + uri.AbsolutePath.Replace('/', Path.DirectorySeparatorChar));
        // The folders are created first, so Page and Image can write to a path that did not exist
        // yet.
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        return path;
    }

    public void Page(string url, string text)
    {
        System.IO.File.WriteAllText(File(url), text);
    }

    public void Image(string url, Image picture, ImageFormat format)
    {
        picture.Save(File(url), format);
    }

    public void Remove(string url)
    {
        System.IO.File.Delete(File(url));
    }

    public void Dispose()
    {
        // The proxy is killed and waited for before its folder is deleted, so it has stopped by
        // the time the files go.
        server.Kill();
        server.WaitForExit();
        Directory.Delete(Root, true);
    }
}
