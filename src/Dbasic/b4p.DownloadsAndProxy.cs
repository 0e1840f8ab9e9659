/*
 * Runs a chain of asynchronous downloads and settings dialogs for a screen that shows maps, images
 * and parsed text feeds. __main_downloadfileasync builds a new request/response pair, applies any
 * proxy settings and starts the request. When it completes, __main_request_response checks the
 * status code and, for 200, either saves the body to a cache file or reads it as a string, based
 * on var__main_downloadtype. __main_response_stream then parses or displays the result by that
 * same type, and several branches re-enable timer1. A 407 reply opens the proxy panel, whose OK
 * handler stores the settings and can encrypt the password and rewrite the config files. All
 * shared state is held in string fields; numbers are parsed with culture cul, with "" read as 0.
 */
using System;
using Dbasic.EnhancedControls;
using Registry;
using HTTP;
using CryptoEx;
using BinaryFile;
using ImageLibEx;

using Microsoft.WindowsCE.Forms;
using System.IO;
using System.Windows.Forms;
using System.Data;

namespace Dbasic
{
public partial class b4p
{
    /// <summary>
    /// Handles a finished download. var__main_downloadtype must still hold the value it had when
    /// the download started, because each branch decides what AsyncString or the cached file means
    /// from it. Every path returns "", and exceptions go to ShowError and are not rethrown.
    /// </summary>
    string __main_response_stream () {
        string result;
        try {
            string header;
            // The response is closed first, and the branches below still read AsyncString from it
            // afterwards.
            __main_response.Close();
            // Types 1 and 3 are map images already written to the cache. Each one moves the
            // sequence on by one type, so "1" becomes "2" and "3" becomes "4", adds one to the
            // counter var__main_i, and turns timer1 back on.
            if (LCompareEqual(var__main_downloadtype, "1") || LCompareEqual(var__main_downloadtype, "3")) {
                // An empty var__main_i counts as 0, so "" becomes "1" and "4" becomes "5". The
                // result is stored back as a culture-formatted string.
                var__main_i = ((var__main_i == "" ? 0d : double.Parse(var__main_i, cul)) + 1d).ToString(cul);
                var__main_downloadtype = ((var__main_downloadtype == "" ? 0d : double.Parse(var__main_downloadtype, cul)) + 1d).ToString(cul);
                __main_timer1.Enabled = bool.Parse("true".ToLower(cul));
            }
            else if (LCompareEqual(var__main_downloadtype, "2")) {
                // Type 2 is the text feed for the 3-hour data. If __main_getheader finds no
                // header, nothing is updated, and this branch does not re-enable timer1.
                header = __main_getheader(__main_response.AsyncString);
                if (!LCompareEqual(header, "")) {
                    // The update time is kept as DateTime.Now.Ticks in a string. The label below
                    // parses it as a double and casts it to long to rebuild the DateTime. A tick
                    // count is too large for a double to hold exactly, so the last few ticks can
                    // be lost, which is far below the date and time formats shown.
                    var__main_glastupd3hrs = System.DateTime.Now.Ticks.ToString(cul);
                    var__main_gfromdt3hrs = header;
                    __main_label1.Text = var__main_gfromdt3hrs;
                    __main_label2.Text = "Last Update: " + new System.DateTime((long)(var__main_glastupd3hrs == "" ? 0d : double.Parse(var__main_glastupd3hrs, cul))).ToString(dateFormat, cul) + " " + new System.DateTime((long)(var__main_glastupd3hrs == "" ? 0d : double.Parse(var__main_glastupd3hrs, cul))).ToString(timeFormat, cul);
                    // The location data is parsed from the same string, then merged onto the map
                    // under the tag "3".
                    __main_get3hrslocarr(__main_response.AsyncString);
                    __main_merge_data_to_map("3");
                }
            }
            else if (LCompareEqual(var__main_downloadtype, "4")) {
                // Type 4 is the 12-hour version of type 2: same header check, its own timestamp
                // fields, and a merge under the tag "12".
                header = __main_getheader(__main_response.AsyncString);
                if (!LCompareEqual(header, "")) {
                    var__main_glastupd12hrs = System.DateTime.Now.Ticks.ToString(cul);
                    var__main_gfromdt12hrs = header;
                    __main_label1.Text = var__main_gfromdt12hrs;
                    __main_label2.Text = "Last Updated: " + new System.DateTime((long)(var__main_glastupd12hrs == "" ? 0d : double.Parse(var__main_glastupd12hrs, cul))).ToString(dateFormat, cul) + " " + new System.DateTime((long)(var__main_glastupd12hrs == "" ? 0d : double.Parse(var__main_glastupd12hrs, cul))).ToString(timeFormat, cul);
                    __main_get12hrsoutlook(__main_response.AsyncString);
                    __main_merge_data_to_map("12");
                }
            }
            else if (LCompareEqual(var__main_downloadtype, "5")) {
                // Types 5 and 6 were saved straight to cache files in __main_request_response.
                // Here only the update stamp and label change, then the image control is reset,
                // refreshed and resized through __main_set_image_size.
                var__main_glastupdradar = System.DateTime.Now.Ticks.ToString(cul);
                __main_label2.Text = "Last Update: " + new System.DateTime((long)(var__main_glastupdradar == "" ? 0d : double.Parse(var__main_glastupdradar, cul))).ToString(dateFormat, cul) + " " + new System.DateTime((long)(var__main_glastupdradar == "" ? 0d : double.Parse(var__main_glastupdradar, cul))).ToString(timeFormat, cul);
                __main_image1.MyBitmap = Other.GetBitmapFromString("");
                __main_image1.Refresh();
                __main_set_image_size();
            }
            else if (LCompareEqual(var__main_downloadtype, "6")) {
                var__main_glastupdrain = System.DateTime.Now.Ticks.ToString(cul);
                __main_label2.Text = "Last Update: " + new System.DateTime((long)(var__main_glastupdrain == "" ? 0d : double.Parse(var__main_glastupdrain, cul))).ToString(dateFormat, cul) + " " + new System.DateTime((long)(var__main_glastupdrain == "" ? 0d : double.Parse(var__main_glastupdrain, cul))).ToString(timeFormat, cul);
                __main_image1.MyBitmap = Other.GetBitmapFromString("");
                __main_image1.Refresh();
                __main_set_image_size();
            }
            else if (LCompareEqual(var__main_downloadtype, "8")) {
                // Types 8 and 9 parse their text and turn timer1 back on. They do not touch the
                // timestamps or labels.
                __main_get3daysoutlook(__main_response.AsyncString);
                __main_timer1.Enabled = bool.Parse("true".ToLower(cul));
            }
            else if (LCompareEqual(var__main_downloadtype, "9")) {
                __main_getpsi(__main_response.AsyncString);
                __main_timer1.Enabled = bool.Parse("true".ToLower(cul));
            }
            else if (LCompareEqual(var__main_downloadtype, "10")) {
                // Type 10 gives the 3-day and today stamps the same tick value, so both show the
                // same moment. It parses the feed and redraws the main screen without re-enabling
                // timer1.
                var__main_glastupd3days = System.DateTime.Now.Ticks.ToString(cul);
                var__main_glastupdtoday = var__main_glastupd3days;
                __main_get12hrsoutlookrss(__main_response.AsyncString);
                __main_updatemainscreen();
            }
            else if (LCompareEqual(var__main_downloadtype, "15")) {
                // Type 15 parses the page in __main_getwsgdata, which sets var__main_url_wind_map,
                // the image URL that a type 16 download can then fetch.
                __main_getwsgdata(__main_response.AsyncString);
                __main_timer1.Enabled = bool.Parse("true".ToLower(cul));
            }
            else if (LCompareEqual(var__main_downloadtype, "16")) {
                // Type 16 is the wind map PNG that was saved to the cache. After stamping the
                // update time it is handed to __main_merge_wind_png.
                var__main_glastupdwind = System.DateTime.Now.Ticks.ToString(cul);
                __main_label2.Text = "Last Update: " + new System.DateTime((long)(var__main_glastupdwind == "" ? 0d : double.Parse(var__main_glastupdwind, cul))).ToString(dateFormat, cul) + " " + new System.DateTime((long)(var__main_glastupdwind == "" ? 0d : double.Parse(var__main_glastupdwind, cul))).ToString(timeFormat, cul);
                __main_merge_wind_png();
            }
            // The condition is the constant false, so this always sets the default cursor, after
            // any of the types has been handled.
            Cursor.Current = Convert.ToBoolean(("false").ToLower(cul)) ? Cursors.WaitCursor : Cursors.Default;
            result = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_response_stream");
            result = "";
        }
        return result;
    }

    
    /// <summary>
    /// Completion handler for the request started by __main_downloadfileasync. The status code is
    /// compared as a culture-formatted string, so "200" and "407" are matched exactly.
    /// </summary>
    string __main_request_response () {
        string result;
        try {
            if (__main_request.ResponseCode.ToString(cul) == "200") {
                // The async response has to be attached to the response object before
                // GetAsyncStream or GetAsyncString can be asked for.
                __main_response.Value = __main_request.AsyncResponse;
                // Image types are written to fixed file names under var__main_cachepath. Each type
                // overwrites its own file, and later code reads that file again (zoom loads
                // var__main_gimage from the same folder).
                if (LCompareEqual(var__main_downloadtype, "1")) {
                    __main_response.GetAsyncStream(var__main_cachepath + "map_singapore1.jpg");
                }
                else if (LCompareEqual(var__main_downloadtype, "3")) {
                    __main_response.GetAsyncStream(var__main_cachepath + "map_singapore2.jpg");
                }
                else if (LCompareEqual(var__main_downloadtype, "5")) {
                    __main_response.GetAsyncStream(var__main_cachepath + "weather_radar.gif");
                }
                else if (LCompareEqual(var__main_downloadtype, "6")) {
                    __main_response.GetAsyncStream(var__main_cachepath + "rain_area.gif");
                }
                else if (LCompareEqual(var__main_downloadtype, "16")) {
                    __main_response.GetAsyncStream(var__main_cachepath + "wind_map.png");
                }
                else if (LCompareEqual(var__main_downloadtype, "2") || LCompareEqual(var__main_downloadtype, "4") || LCompareEqual(var__main_downloadtype, "8") || LCompareEqual(var__main_downloadtype, "9") || LCompareEqual(var__main_downloadtype, "10") || LCompareEqual(var__main_downloadtype, "15")) {
                    __main_response.GetAsyncString();
                }
                else {
                    // For any other type no stream or string is requested, so
                    // __main_response_stream has nothing to process for this download.
                    MessageBox.Show("Unknown downloadType!", "Weather@SG", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            else if (__main_request.ResponseCode.ToString(cul) == "407") {
                Cursor.Current = Convert.ToBoolean(("false").ToLower(cul)) ? Cursors.WaitCursor : Cursors.Default;
                __main_panelproxy.Visible = bool.Parse("true".ToLower(cul));
            }
            else {
                // Any other status shows the error text and code, then restores the default
                // cursor.
                MessageBox.Show("Error getting response: " + __main_request.ErrorMessage + "\r\nResponse code: " + __main_request.ResponseCode.ToString(cul), "Weather@SG", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                Cursor.Current = Convert.ToBoolean(("false").ToLower(cul)) ? Cursors.WaitCursor : Cursors.Default;
            }
            result = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_request_response");
            result = "";
        }
        return result;
    }

    
    /// <summary>
    /// Takes the text between "new Date(" and ");var" in the page and turns it into a wind map file
    /// name built from year, month, day, hour and minute. The extracted text is read at fixed
    /// offsets 0, 5, 8, 11 and 14, so each field must sit in that position with a one-character
    /// separator.
    /// </summary>
    string __main_getwsgdata (string var__main_input) {
        string result;
        try {
            string extraMinutes;
            string year;
            string month;
            string day;
            string hour;
            string minute;
            string startPos;
            string startMarker;
            string endPos;
            string dateText;
            string endMarker;
            minute = "0";
            startMarker = "new Date(";
            endMarker = ");var";
            // If "new Date(" is missing, IndexOf gives -1 and startPos becomes the marker length
            // minus one (8), so the end marker is searched from there.
            startPos = (var__main_input.IndexOf(startMarker, 0) + startMarker.Length).ToString(cul);
            endPos = (var__main_input.IndexOf(endMarker, (int)(startPos == "" ? 0d : double.Parse(startPos, cul)))).ToString(cul);
            dateText = this.Other.SubString(var__main_input, (int)(startPos == "" ? 0d : double.Parse(startPos, cul)), (int)((endPos == "" ? 0d : double.Parse(endPos, cul)) - (startPos == "" ? 0d : double.Parse(startPos, cul))));
            year = this.Other.SubString(dateText, 0, 4);
            // The month field counts from zero, the JavaScript Date convention, so 1 is added:
            // "00" becomes 1 and "11" becomes 12. A result of 13 is set to 1, and single digits
            // get a leading zero, so 1 becomes "01".
            month = (double.Parse(this.Other.SubString(dateText, 5, 2), cul) + 1d).ToString(cul);
            if (LCompareEqual(month, "13")) {
                month = "1";
            }
            if ((month.Length).ToString(cul) == "1") {
                month = "0" + month;
            }
            
            day = this.Other.SubString(dateText, 8, 2);
            hour = this.Other.SubString(dateText, 11, 2);
            minute = this.Other.SubString(dateText, 14, 2);
            
            // The minute is rounded down to a multiple of 5: "37" gives 37 % 5 = 2, so 35; "03"
            // gives 0, which is padded to "00".
            extraMinutes = ((minute == "" ? 0d : double.Parse(minute, cul)) % 5d).ToString(cul);
            minute = ((minute == "" ? 0d : double.Parse(minute, cul)) - (extraMinutes == "" ? 0d : double.Parse(extraMinutes, cul))).ToString(cul);
            if ((minute.Length).ToString(cul) == "1") {
                minute = "0" + minute;
            }
            
            // Day and hour are used as the two characters taken from the text. For example a month
            // of 12 and a minute of 35 give ...12..35_0.png after var__main_url_wind_path.
            var__main_url_wind_map = var__main_url_wind_path + year + month + day + hour + minute + "_0.png";
            result = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_getwsgdata");
            result = "";
        }
        return result;
    }


    /// <summary>
    /// Starts a download of var__main_url. Any earlier request and response are replaced, so the
    /// result of a download still running is lost. Completion comes back through the Response
    /// event, not through the return value.
    /// </summary>
    string __main_downloadfileasync (string var__main_url) {
        string result;
        try {
            // The old request is taken out of CEnhancedObject.htShemotAzamim before the field is
            // replaced, so the map only lists the objects now in use. The new one is added under
            // the fixed name "__main_request".
            if (htControls["__main_request"] != null) {
                CEnhancedObject.htShemotAzamim.Remove(htControls["__main_request"]);
            }
            __main_request = new WebRequest (var__main_url);
            htControls["__main_request"] = __main_request;
            CEnhancedObject.htShemotAzamim[__main_request] = "__main_request";
            // Both the request's Response event and the response's Stream event go to
            // CEnhancedObject.MetapelEruim, which is why each object is registered under its name
            // first.
            __main_request.Response += new EventHandler(CEnhancedObject.MetapelEruim);
            __main_request.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US; rv:1.9.0.3) Gecko/2008092417 Firefox/3.0.3 GTB6";
            if (htControls["__main_response"] != null) {
                CEnhancedObject.htShemotAzamim.Remove(htControls["__main_response"]);
            }
            __main_response = new WebResponse ();
            htControls["__main_response"] = __main_response;
            CEnhancedObject.htShemotAzamim[__main_response] = "__main_response";
            __main_response.Stream += new EventHandler(CEnhancedObject.MetapelEruim);
            // A proxy is used only when var__main_guseproxy is "1". An empty domain selects
            // SetProxy2; any domain selects SetProxy3, which takes the domain as well. An empty
            // port string becomes port 0.
            if (LCompareEqual(var__main_guseproxy, "1")) {
                if (LCompareEqual(var__main_gdomain, "")) {
                    __main_request.SetProxy2(var__main_gproxyaddr, (int)(var__main_gproxyport == "" ? 0d : double.Parse(var__main_gproxyport, cul)), bool.Parse("true".ToLower(cul)), var__main_gusername, var__main_guserpass);
                }
                else {
                    __main_request.SetProxy3(var__main_gproxyaddr, (int)(var__main_gproxyport == "" ? 0d : double.Parse(var__main_gproxyport, cul)), bool.Parse("true".ToLower(cul)), var__main_gusername, var__main_guserpass, var__main_gdomain);
                }
            }
            
            __main_request.TimeOut = 50000;
            // Returns as soon as the request has started. The result arrives later through the
            // Response event.
            __main_request.GetAsyncResponse();
            result = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_downloadfileasync");
            result = "";
        }
        return result;
    }


    /// <summary>
    /// Flips the screen-mode menu check between "Y" and "N", applies it with __main_wvga, then
    /// rewrites config file 2. The first six lines are kept and the mode becomes the seventh.
    /// </summary>
    string __main_mnuwvgascr_click () {
        string result;
        try {
            string var__main_guseproxy2 = "";
            string var__main_gproxyaddr2 = "";
            string var__main_gproxyport2 = "";
            string var__main_gusername2 = "";
            string var__main_gdomain2 = "";
            string var__main_gsave2 = "";
            if (__main_mnuwvgascr.Checked.ToString(cul).ToLower(cul) == "true") {
                __main_mnuwvgascr.Checked = bool.Parse("false".ToLower(cul));
                var__main_gwvgascreen = "N";
                __main_wvga("Off");
            }
            else {
                __main_mnuwvgascr.Checked = bool.Parse("true".ToLower(cul));
                var__main_gwvgascreen = "Y";
                __main_wvga("On");
            }
            // If the file does not exist, the six saved values stay "" and are written out as
            // empty lines. If the file has fewer than six lines, ReadLine returns null and the
            // text "@eof@" takes that line's place and is written back.
            if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_configfile2)).ToString(cul).ToLower(cul) == "true") {
                htStreams.Add("_main_c1", new CStreamReader(System.IO.Path.Combine(b4pdir, var__main_configfile2),System.Text.Encoding.UTF8));
                var__main_guseproxy2 = ((System.IO.StreamReader) htStreams["_main_c1"]).ReadLine() ?? "@eof@";
                var__main_gproxyaddr2 = ((System.IO.StreamReader) htStreams["_main_c1"]).ReadLine() ?? "@eof@";
                var__main_gproxyport2 = ((System.IO.StreamReader) htStreams["_main_c1"]).ReadLine() ?? "@eof@";
                var__main_gusername2 = ((System.IO.StreamReader) htStreams["_main_c1"]).ReadLine() ?? "@eof@";
                var__main_gdomain2 = ((System.IO.StreamReader) htStreams["_main_c1"]).ReadLine() ?? "@eof@";
                var__main_gsave2 = ((System.IO.StreamReader) htStreams["_main_c1"]).ReadLine() ?? "@eof@";
                // The reader is closed and its key removed before the same key "_main_c1" is used
                // again for the writer below.
                if (htStreams.Contains("_main_c1")) {
                    ((IStream) htStreams["_main_c1"]).Close();
                    htStreams.Remove("_main_c1");
                    System.GC.Collect();
                }
                
            }
            
            // The second argument false means the file is overwritten, not appended to. The line
            // order must match __main_saveconfig2 so both writers produce the same layout.
            htStreams.Add("_main_c1", new CStreamWriter(System.IO.Path.Combine(b4pdir, var__main_configfile2),false,System.Text.Encoding.UTF8));
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_guseproxy2);
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_gproxyaddr2);
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_gproxyport2);
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_gusername2);
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_gdomain2);
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_gsave2);
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_gwvgascreen);
            if (htStreams.Contains("_main_c1")) {
                ((IStream) htStreams["_main_c1"]).Close();
                htStreams.Remove("_main_c1");
                System.GC.Collect();
            }
            
            result = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_mnuwvgascr_click");
            result = "";
        }
        return result;
    }


    /// <summary>
    /// Encrypts the text with a newly generated TripleDES key on each call. It writes to
    /// var__main_configfile, in order: an Int16 key length, the key bytes, an Int16 data length and
    /// the encrypted bytes. The Int16 lengths limit each part to 32767 bytes.
    /// </summary>
    string __main_encrypt (string var__main_input) {
        string result;
        try {
            string keyLength;
            string dataLength;
            __main_tripledes.GenerateKey();
            var__main_key = __main_tripledes.Key;
            keyLength = ((System.Array)var__main_key).GetLength(0).ToString(cul);
            var__main_code = __main_tripledes.EncryptString(var__main_input);
            dataLength = ((System.Array)var__main_code).GetLength(0).ToString(cul);
            // The file is opened with OpenOrCreate and read/write access and written from its
            // start. The stream is closed at the end, and its key removed so "_main_c1" can be
            // used again.
            htStreams.Add("_main_c1", new CStreamRandom(System.IO.Path.Combine(b4pdir, var__main_configfile),System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.ReadWrite));
            if (htControls["__main_bin"] != null) {
                CEnhancedObject.htShemotAzamim.Remove(htControls["__main_bin"]);
            }
            __main_bin = new BinaryFile.BinaryFile ((System.IO.Stream)htStreams["_main_c1"],bool.Parse("true".ToLower(cul)));
            htControls["__main_bin"] = __main_bin;
            CEnhancedObject.htShemotAzamim[__main_bin] = "__main_bin";
            __main_bin.WriteInt16((short)(keyLength == "" ? 0d : double.Parse(keyLength, cul)));
            __main_bin.WriteBytes((byte[])var__main_key);
            __main_bin.WriteInt16((short)(dataLength == "" ? 0d : double.Parse(dataLength, cul)));
            __main_bin.WriteBytes((byte[])var__main_code);
            if (htStreams.Contains("_main_c1")) {
                ((IStream) htStreams["_main_c1"]).Close();
                htStreams.Remove("_main_c1");
                System.GC.Collect();
            }
            
            result = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_encrypt");
            result = "";
        }
        return result;
    }


    /// <summary>
    /// Handles OK on the proxy panel. With the proxy box checked, all proxy fields are copied from
    /// the text boxes. Unchecked, only the flag becomes "0" and the earlier values stay in memory.
    /// </summary>
    string __main_bok_click () {
        string result;
        try {
            if (__main_cbuseproxy.Checked.ToString(cul).ToLower(cul) == "true") {
                var__main_guseproxy = "1";
                var__main_gusername = __main_tbusername.Text;
                var__main_guserpass = __main_tbpass.Text;
                var__main_gdomain = __main_tbdomain.Text;
                var__main_gproxyaddr = __main_tbproxyaddr.Text;
                var__main_gproxyport = __main_tbproxyport.Text;
            }
            
            else {
                var__main_guseproxy = "0";
            }
            
            // With "save" checked, the password goes only into the encrypted file through
            // __main_encrypt. __main_saveconfig2 writes the other settings as plain lines. With it
            // unchecked, var__main_gsave keeps its previous value and no file is written.
            if (__main_cbsave.Checked.ToString(cul).ToLower(cul) == "true") {
                var__main_gsave = "1";
                __main_encrypt(var__main_guserpass);
                __main_saveconfig2();
            }
            
            // Hiding the panel does not restart the download that got the 407; another request has
            // to be started.
            __main_panelproxy.Visible = bool.Parse("false".ToLower(cul));
            result = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_bok_click");
            result = "";
        }
        return result;
    }


    /// <summary>
    /// Removes leading and then trailing characters by chaining __main_ltrim and __main_rtrim.
    /// </summary>
    string __main_trim (string var__main_strg) {
        string result;
        try {
            result = __main_rtrim(__main_ltrim(var__main_strg));
        }
        catch (Exception e) {
            ShowError(e, "__main_trim");
            result = "";
        }
        return result;
    }
    
    /// <summary>
    /// Closes the main form if there is one; otherwise CloseProgram is called directly.
    /// </summary>
    string __main_mnuexit_click () {
        string result;
        try {
            if (mainForm != null) {
                mainForm.Close();
            }
            else {
                CloseProgram();
            }
            
            result = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_mnuexit_click");
            result = "";
        }
        return result;
    }


    /// <summary>
    /// "I" zooms in; any other value zooms out. The bitmap is reloaded from the cached file on
    /// every call, so each zoom is measured against the original image, not the previous zoom.
    /// </summary>
    string __main_zoom (string var__main_io) {
        string result;
        try {
            __main_bitmapex1.Create1(var__main_cachepath + var__main_gimage);
            // The base target height is the background panel's height in unscaled units (Height /
            // fixY). Levels 1 to 3 add 25, 50 and 75 percent to it.
            var__main_zoomtmp = (__main_panelbg.Height / fixY).ToString(cul);
            if (LCompareEqual(var__main_io, "I")) {
                var__main_gzoomlevel = ((var__main_gzoomlevel == "" ? 0d : double.Parse(var__main_gzoomlevel, cul)) + 1d).ToString(cul);
            }
            else {
                var__main_gzoomlevel = ((var__main_gzoomlevel == "" ? 0d : double.Parse(var__main_gzoomlevel, cul)) - 1d).ToString(cul);
            }
            // The level is clamped to 0 through 3. When it goes past an end, a message is shown
            // and the method returns before the image is redrawn, so the picture on screen stays
            // the same.
            if ((var__main_gzoomlevel == "" ? 0d : double.Parse(var__main_gzoomlevel, cul)) > 3) {
                var__main_gzoomlevel = "3";
                MessageBox.Show("Already at maximum zoom!", "Weather@SG", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return "";
            }
            else if ((var__main_gzoomlevel == "" ? 0d : double.Parse(var__main_gzoomlevel, cul)) < 0) {
                var__main_gzoomlevel = "0";
                MessageBox.Show("Already at minimum zoom!", "Weather@SG", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return "";
            }
            
            if (LCompareEqual(var__main_gzoomlevel, "0")) {
                var__main_zoomtmp = (__main_panelbg.Height / fixY).ToString(cul);
            }
            else if (LCompareEqual(var__main_gzoomlevel, "1")) {
                // For example, a base of 240 at level 2 gives 240 + 240 / 100 * 50 = 360.
                var__main_zoomtmp = ((var__main_zoomtmp == "" ? 0d : double.Parse(var__main_zoomtmp, cul)) + (double.Parse(var__main_zoomtmp, cul) / 100d * 25d)).ToString(cul);
            }
            else if (LCompareEqual(var__main_gzoomlevel, "2")) {
                var__main_zoomtmp = ((var__main_zoomtmp == "" ? 0d : double.Parse(var__main_zoomtmp, cul)) + (double.Parse(var__main_zoomtmp, cul) / 100d * 50d)).ToString(cul);
            }
            else if (LCompareEqual(var__main_gzoomlevel, "3")) {
                var__main_zoomtmp = ((var__main_zoomtmp == "" ? 0d : double.Parse(var__main_zoomtmp, cul)) + (double.Parse(var__main_zoomtmp, cul) / 100d * 75d)).ToString(cul);
            }
            
            // The zoom percent is the target height over the original bitmap height: 360 / 300 *
            // 100 = 120. Math.Round uses banker's rounding here, so 112.5 becomes 112.
            var__main_zoomp = (Math.Round((double.Parse(var__main_zoomtmp, cul)) / __main_bitmapex1.Height * 100d, 0)).ToString(cul);
            __main_bitmapex1.Zoom((int)(var__main_zoomp == "" ? 0d : double.Parse(var__main_zoomp, cul)));
            // The image control is sized from the zoomed bitmap, scaled by fixX and fixY to screen
            // pixels.
            __main_image1.Width = (int)(__main_bitmapex1.Width * fixX);
            
            __main_image1.Height = (int)(__main_bitmapex1.Height * fixY);
            
            __main_image1.MyBitmap = Other.GetBitmapFromString(__main_bitmapex1.Value);
            __main_image1.Refresh();
            result = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_zoom");
            result = "";
        }
        return result;
    }


    /// <summary>
    /// The tick only sets var__main_rst to "true"; other code reads it.
    /// </summary>
    string __main_timerscroll_tick () {
        string result;
        try {
            var__main_rst = "true";
            result = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_timerscroll_tick");
            result = "";
        }
        return result;
    }
    
    /// <summary>
    /// Centres the proxy panel. Dividing and then multiplying by fixX cancels out, so Left =
    /// (screen width − panel width) / 2: for example (480 − 400) / 2 = 40. The vertical centre
    /// leaves out 52 × scaleY pixels from the screen height.
    /// </summary>
    string __main_mnuproxy_click () {
        string result;
        try {
            __main_panelproxy.Left = (int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / fixX / 2d - (__main_panelproxy.Width / fixX / 2d)) * fixX);
            
            __main_panelproxy.Top = (int)(((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52d * scaleY) / fixY / 2d - (__main_panelproxy.Height / fixY / 2d)) * fixY);
            
            __main_panelproxy.Visible = bool.Parse("true".ToLower(cul));
            result = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_mnuproxy_click");
            result = "";
        }
        return result;
    }


    /// <summary>
    /// Overwrites config file 2 with seven lines in a fixed order: use-proxy flag, address, port,
    /// user name, domain, save flag and screen mode. __main_mnuwvgascr_click reads the first six
    /// back by that order. The password is not among them.
    /// </summary>
    string __main_saveconfig2 () {
        string result;
        try {
            htStreams.Add("_main_c1", new CStreamWriter(System.IO.Path.Combine(b4pdir, var__main_configfile2),false,System.Text.Encoding.UTF8));
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_guseproxy);
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_gproxyaddr);
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_gproxyport);
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_gusername);
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_gdomain);
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_gsave);
            ((System.IO.StreamWriter) htStreams["_main_c1"]).WriteLine(var__main_gwvgascreen);
            if (htStreams.Contains("_main_c1")) {
                ((IStream) htStreams["_main_c1"]).Close();
                htStreams.Remove("_main_c1");
                System.GC.Collect();
            }
            
            result = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_saveconfig2");
            result = "";
        }
        return result;
    }
    
    /// <summary>
    /// Returns the "Wifi" value under System\State\Hardware as a string, or "0" if the name is not
    /// found or cPPC is not "true". If an error occurs it returns "" instead.
    /// </summary>
    string __main_getwlanstate () {
        string result;
        try {
            string var__main_state;
            string var__main_Name;
            double lastIndex;
            double index;
            var__main_state = "0";
            if (cPPC.ToLower(cul) == "true") {
                var__main_regnames = __main_reg.GetValueNames("System\\State\\Hardware\\");
                // The loop counter is the shared field var__main_i, the same one
                // __main_response_stream increments for types 1 and 3. A call resets it and leaves
                // it equal to the number of value names.
                var__main_i = "0";
                lastIndex = ((System.Array)var__main_regnames).GetLength(0) - 1d;
                index = double.Parse(var__main_i, cul);
                while (index <= lastIndex) {
                    // A null name is treated as "", so it never matches "Wifi". If more than one
                    // name matches, the last one read wins.
                    var__main_Name = ((string[])var__main_regnames)[(int)(var__main_i == "" ? 0d : double.Parse(var__main_i, cul))] ?? "";
                    if (LCompareEqual(var__main_Name, "Wifi")) {
                        var__main_state = this.Other.GetStringFromObject(__main_reg.GetValue("System\\State\\Hardware\\", "Wifi"));
                    }
                    
                    index = double.Parse(var__main_i, cul) + 1d;
                    var__main_i = index.ToString(cul);
                }
            }
            
            result = var__main_state;
        }
        catch (Exception e) {
            ShowError(e, "__main_getwlanstate");
            result = "";
        }
        return result;
    }
}
}
