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
    string __main_response_stream () {
        string __ref0;
        try {
            string _res;
            __main_response.Close();
            if (LCompareEqual(var__main_downloadtype, "1") || LCompareEqual(var__main_downloadtype, "3")) {
                var__main_i = ((var__main_i == "" ? 0d : double.Parse(var__main_i, cul)) + 1d).ToString(cul);
                var__main_downloadtype = ((var__main_downloadtype == "" ? 0d : double.Parse(var__main_downloadtype, cul)) + 1d).ToString(cul);
                __main_timer1.Enabled = bool.Parse("true".ToLower(cul));
            }
            else if (LCompareEqual(var__main_downloadtype, "2")) {
                _res = __main_getheader(__main_response.AsyncString);
                if (!LCompareEqual(_res, "")) {
                    var__main_glastupd3hrs = System.DateTime.Now.Ticks.ToString(cul);
                    var__main_gfromdt3hrs = _res;
                    __main_label1.Text = var__main_gfromdt3hrs;
                    __main_label2.Text = "Last Update: " + new System.DateTime((long)(var__main_glastupd3hrs == "" ? 0d : double.Parse(var__main_glastupd3hrs, cul))).ToString(dateFormat, cul) + " " + new System.DateTime((long)(var__main_glastupd3hrs == "" ? 0d : double.Parse(var__main_glastupd3hrs, cul))).ToString(timeFormat, cul);
                    __main_get3hrslocarr(__main_response.AsyncString);
                    __main_merge_data_to_map("3");
                }
            }
            else if (LCompareEqual(var__main_downloadtype, "4")) {
                _res = __main_getheader(__main_response.AsyncString);
                if (!LCompareEqual(_res, "")) {
                    var__main_glastupd12hrs = System.DateTime.Now.Ticks.ToString(cul);
                    var__main_gfromdt12hrs = _res;
                    __main_label1.Text = var__main_gfromdt12hrs;
                    __main_label2.Text = "Last Updated: " + new System.DateTime((long)(var__main_glastupd12hrs == "" ? 0d : double.Parse(var__main_glastupd12hrs, cul))).ToString(dateFormat, cul) + " " + new System.DateTime((long)(var__main_glastupd12hrs == "" ? 0d : double.Parse(var__main_glastupd12hrs, cul))).ToString(timeFormat, cul);
                    __main_get12hrsoutlook(__main_response.AsyncString);
                    __main_merge_data_to_map("12");
                }
            }
            else if (LCompareEqual(var__main_downloadtype, "5")) {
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
                __main_get3daysoutlook(__main_response.AsyncString);
                __main_timer1.Enabled = bool.Parse("true".ToLower(cul));
            }
            else if (LCompareEqual(var__main_downloadtype, "9")) {
                __main_getpsi(__main_response.AsyncString);
                __main_timer1.Enabled = bool.Parse("true".ToLower(cul));
            }
            else if (LCompareEqual(var__main_downloadtype, "10")) {
                var__main_glastupd3days = System.DateTime.Now.Ticks.ToString(cul);
                var__main_glastupdtoday = var__main_glastupd3days;
                __main_get12hrsoutlookrss(__main_response.AsyncString);
                __main_updatemainscreen();
            }
            else if (LCompareEqual(var__main_downloadtype, "15")) {
                __main_getwsgdata(__main_response.AsyncString);
                __main_timer1.Enabled = bool.Parse("true".ToLower(cul));
            }
            else if (LCompareEqual(var__main_downloadtype, "16")) {
                var__main_glastupdwind = System.DateTime.Now.Ticks.ToString(cul);
                __main_label2.Text = "Last Update: " + new System.DateTime((long)(var__main_glastupdwind == "" ? 0d : double.Parse(var__main_glastupdwind, cul))).ToString(dateFormat, cul) + " " + new System.DateTime((long)(var__main_glastupdwind == "" ? 0d : double.Parse(var__main_glastupdwind, cul))).ToString(timeFormat, cul);
                __main_merge_wind_png();
            }
            Cursor.Current = Convert.ToBoolean(("false").ToLower(cul)) ? Cursors.WaitCursor : Cursors.Default;
            __ref0 = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_response_stream");
            __ref0 = "";
        }
        return (string) __ref0;
    }

    
    string __main_request_response () {
        string __ref1;
        try {
            if (__main_request.ResponseCode.ToString(cul) == "200") {
                __main_response.Value = __main_request.AsyncResponse;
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
                    MessageBox.Show("Unknown downloadType!", "Weather@SG", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1).ToString(cul);
                }
            }
            else if (__main_request.ResponseCode.ToString(cul) == "407") {
                Cursor.Current = Convert.ToBoolean(("false").ToLower(cul)) ? Cursors.WaitCursor : Cursors.Default;
                __main_panelproxy.Visible = bool.Parse("true".ToLower(cul));
            }
            else {
                MessageBox.Show("Error getting response: " + __main_request.ErrorMessage + "\r\nResponse code: " + __main_request.ResponseCode.ToString(cul), "Weather@SG", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1).ToString(cul);
                Cursor.Current = Convert.ToBoolean(("false").ToLower(cul)) ? Cursors.WaitCursor : Cursors.Default;
            }
            __ref1 = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_request_response");
            __ref1 = "";
        }
        return (string) __ref1;
    }

    
    string __main_getwsgdata (string var__main_input) {
        string __ref2;
        try {
            string var__main_glastupd;
            string _yr;
            string _mth;
            string _day;
            string _hr;
            string _min;
            string var__main_s;
            string _s1;
            string var__main_e;
            string var__main_stmp;
            string _s2;
            _min = "0";
            _s1 = "new Date(";
            _s2 = ");var";
            var__main_s = ((double)(var__main_input.IndexOf(_s1, 0)) + (double)(_s1.Length)).ToString(cul);
            var__main_e = (var__main_input.IndexOf(_s2, (int)(var__main_s == "" ? 0d : double.Parse(var__main_s, cul)))).ToString(cul);
            var__main_stmp = this.Other.SubString(var__main_input, (int)(var__main_s == "" ? 0d : double.Parse(var__main_s, cul)), (int)((var__main_e == "" ? 0d : double.Parse(var__main_e, cul)) - (var__main_s == "" ? 0d : double.Parse(var__main_s, cul))));
            _yr = this.Other.SubString(var__main_stmp, 0, 4);
            if (true) {
                _mth = (double.Parse(this.Other.SubString(var__main_stmp, (int)(5d), (int)(2d)), cul) + 1d).ToString(cul);
            }
            if (LCompareEqual(_mth, "13")) {
                _mth = "1";
            }
            if ((_mth.Length).ToString(cul) == "1") {
                _mth = "0" + _mth;
            }
            
            if (true) {
                _day = this.Other.SubString(var__main_stmp, (int)(8d), (int)(2d));
            }
            if (true) {
                _hr = this.Other.SubString(var__main_stmp, (int)(11d), (int)(2d));
            }
            if (true) {
                _min = this.Other.SubString(var__main_stmp, (int)(14d), (int)(2d));
            }
            
            if (true) {
                var__main_glastupd = ((_min == "" ? 0d : double.Parse(_min, cul)) % 5d).ToString(cul);
            }
            if (true) {
                _min = ((_min == "" ? 0d : double.Parse(_min, cul)) - (var__main_glastupd == "" ? 0d : double.Parse(var__main_glastupd, cul))).ToString(cul);
            }
            if ((_min.Length).ToString(cul) == "1") {
                _min = "0" + _min;
            }
            
            var__main_url_wind_map = var__main_url_wind_path + _yr + _mth + _day + _hr + _min + "_0.png";
            __ref2 = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_getwsgdata");
            __ref2 = "";
        }
        return (string) __ref2;
    }


    string __main_downloadfileasync (string var__main_url) {
        string __ref3;
        try {
            if (htControls["__main_request"] != null) {
                CEnhancedObject.htShemotAzamim.Remove(htControls["__main_request"]);
            }
            __main_request = new WebRequest (var__main_url);
            htControls["__main_request"] = __main_request;
            CEnhancedObject.htShemotAzamim[__main_request] = "__main_request";
            __main_request.Response += new EventHandler(CEnhancedObject.MetapelEruim);
            __main_request.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US; rv:1.9.0.3) Gecko/2008092417 Firefox/3.0.3 GTB6";
            if (htControls["__main_response"] != null) {
                CEnhancedObject.htShemotAzamim.Remove(htControls["__main_response"]);
            }
            __main_response = new WebResponse ();
            htControls["__main_response"] = __main_response;
            CEnhancedObject.htShemotAzamim[__main_response] = "__main_response";
            __main_response.Stream += new EventHandler(CEnhancedObject.MetapelEruim);
            if (LCompareEqual(var__main_guseproxy, "1")) {
                if (LCompareEqual(var__main_gdomain, "")) {
                    __main_request.SetProxy2(var__main_gproxyaddr, (int)(var__main_gproxyport == "" ? 0d : double.Parse(var__main_gproxyport, cul)), bool.Parse("true".ToLower(cul)), var__main_gusername, var__main_guserpass);
                }
                else {
                    __main_request.SetProxy3(var__main_gproxyaddr, (int)(var__main_gproxyport == "" ? 0d : double.Parse(var__main_gproxyport, cul)), bool.Parse("true".ToLower(cul)), var__main_gusername, var__main_guserpass, var__main_gdomain);
                }
            }
            
            __main_request.TimeOut = 50000;
            __main_request.GetAsyncResponse();
            __ref3 = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_downloadfileasync");
            __ref3 = "";
        }
        return (string) __ref3;
    }


    string __main_mnuwvgascr_click () {
        string __ref4;
        try {
            string var__main_guseproxy = "";
            string var__main_guseproxy2 = "";
            string var__main_gproxyaddr = "";
            string var__main_gproxyaddr2 = "";
            string var__main_gproxyport = "";
            string var__main_gproxyport2 = "";
            string var__main_gusername = "";
            string var__main_gusername2 = "";
            string var__main_gdomain = "";
            string var__main_gdomain2 = "";
            string var__main_gsave = "";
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
            if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_configfile2)).ToString(cul).ToLower(cul) == "true") {
                htStreams.Add("_main_c1", (object) new CStreamReader(System.IO.Path.Combine(b4pdir, var__main_configfile2),System.Text.Encoding.UTF8));
                string _ref5;
                if (true) {
                    _ref5 = (((System.IO.StreamReader) htStreams["_main_c1"])).ReadLine();
                    var__main_guseproxy = _ref5;
                    var__main_guseproxy2 = _ref5 == null ? "@eof@" : var__main_guseproxy;
                    
                }
                string _ref6;
                if (true) {
                    _ref6 = (((System.IO.StreamReader) htStreams["_main_c1"])).ReadLine();
                    var__main_gproxyaddr = _ref6;
                    var__main_gproxyaddr2 = _ref6 == null ? "@eof@" : var__main_gproxyaddr;
                    
                }
                string _ref7;
                if (true) {
                    _ref7 = (((System.IO.StreamReader) htStreams["_main_c1"])).ReadLine();
                    var__main_gproxyport = _ref7;
                    var__main_gproxyport2 = _ref7 == null ? "@eof@" : var__main_gproxyport;
                    
                }
                string _ref8;
                if (true) {
                    _ref8 = (((System.IO.StreamReader) htStreams["_main_c1"])).ReadLine();
                    var__main_gusername = _ref8;
                    var__main_gusername2 = _ref8 == null ? "@eof@" : var__main_gusername;
                    
                }
                string _ref9;
                if (true) {
                    _ref9 = (((System.IO.StreamReader) htStreams["_main_c1"])).ReadLine();
                    var__main_gdomain = _ref9;
                    var__main_gdomain2 = _ref9 == null ? "@eof@" : var__main_gdomain;
                    
                }
                string _ref10;
                if (true) {
                    _ref10 = (((System.IO.StreamReader) htStreams["_main_c1"])).ReadLine();
                    var__main_gsave = _ref10;
                    var__main_gsave2 = _ref10 == null ? "@eof@" : var__main_gsave;
                    
                }
                if (htStreams.Contains("_main_c1")) {
                    ((IStream) htStreams["_main_c1"]).Close();
                    htStreams.Remove("_main_c1");
                    System.GC.Collect();
                }
                
            }
            
            htStreams.Add("_main_c1", (object) new CStreamWriter(System.IO.Path.Combine(b4pdir, var__main_configfile2),false,System.Text.Encoding.UTF8));
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_guseproxy2);
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_gproxyaddr2);
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_gproxyport2);
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_gusername2);
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_gdomain2);
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_gsave2);
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_gwvgascreen);
            if (htStreams.Contains("_main_c1")) {
                ((IStream) htStreams["_main_c1"]).Close();
                htStreams.Remove("_main_c1");
                System.GC.Collect();
            }
            
            __ref4 = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_mnuwvgascr_click");
            __ref4 = "";
        }
        return (string) __ref4;
    }


    string __main_encrypt (string var__main_input) {
        string __ref12;
        try {
            string var__main_klen;
            string _len;
            __main_tripledes.GenerateKey();
            var__main_key = __main_tripledes.Key;
            var__main_klen = ((System.Array)var__main_key).GetLength(0).ToString(cul);
            var__main_code = __main_tripledes.EncryptString(var__main_input);
            _len = ((System.Array)var__main_code).GetLength(0).ToString(cul);
            htStreams.Add("_main_c1", (object) new CStreamRandom(System.IO.Path.Combine(b4pdir, var__main_configfile),System.IO.FileMode.OpenOrCreate,System.IO.FileAccess.ReadWrite));
            if (htControls["__main_bin"] != null) {
                CEnhancedObject.htShemotAzamim.Remove(htControls["__main_bin"]);
            }
            __main_bin = new BinaryFile.BinaryFile ((System.IO.Stream)htStreams["_main_c1"],bool.Parse("true".ToLower(cul)));
            htControls["__main_bin"] = __main_bin;
            CEnhancedObject.htShemotAzamim[__main_bin] = "__main_bin";
            __main_bin.WriteInt16((short)(var__main_klen == "" ? 0d : double.Parse(var__main_klen, cul)));
            __main_bin.WriteBytes((byte[])var__main_key);
            __main_bin.WriteInt16((short)(_len == "" ? 0d : double.Parse(_len, cul)));
            __main_bin.WriteBytes((byte[])var__main_code);
            if (htStreams.Contains("_main_c1")) {
                ((IStream) htStreams["_main_c1"]).Close();
                htStreams.Remove("_main_c1");
                System.GC.Collect();
            }
            
            __ref12 = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_encrypt");
            __ref12 = "";
        }
        return (string) __ref12;
    }


    string __main_bok_click () {
        string __ref13;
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
            
            if (__main_cbsave.Checked.ToString(cul).ToLower(cul) == "true") {
                var__main_gsave = "1";
                __main_encrypt(var__main_guserpass);
                __main_saveconfig2();
            }
            
            __main_panelproxy.Visible = bool.Parse("false".ToLower(cul));
            __ref13 = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_bok_click");
            __ref13 = "";
        }
        return (string) __ref13;
    }


    string __main_trim (string var__main_strg) {
        string __ref14;
        try {
            __ref14 = __main_rtrim(__main_ltrim(var__main_strg));
        }
        catch (Exception e) {
            ShowError(e, "__main_trim");
            __ref14 = "";
        }
        return (string) __ref14;
    }
    
    string __main_mnuexit_click () {
        string __ref15;
        try {
            if (mainForm != null) {
                mainForm.Close();
            }
            else {
                CloseProgram();
            }
            
            __ref15 = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_mnuexit_click");
            __ref15 = "";
        }
        return (string) __ref15;
    }


    string __main_zoom (string var__main_io) {
        string __ref16;
        try {
            __main_bitmapex1.Create1(var__main_cachepath + var__main_gimage);
            var__main_zoomtmp = (__main_panelbg.Height / 1).ToString(cul);
            if (LCompareEqual(var__main_io, "I")) {
                var__main_gzoomlevel = ((var__main_gzoomlevel == "" ? 0d : double.Parse(var__main_gzoomlevel, cul)) + 1d).ToString(cul);
            }
            else {
                var__main_gzoomlevel = ((var__main_gzoomlevel == "" ? 0d : double.Parse(var__main_gzoomlevel, cul)) - 1d).ToString(cul);
            }
            if ((var__main_gzoomlevel == "" ? 0d : double.Parse(var__main_gzoomlevel, cul)) > 3) {
                var__main_gzoomlevel = "3";
                MessageBox.Show("Already at maximum zoom!", "Weather@SG", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1).ToString(cul);
                return "";
            }
            else if ((var__main_gzoomlevel == "" ? 0d : double.Parse(var__main_gzoomlevel, cul)) < 0) {
                var__main_gzoomlevel = "0";
                MessageBox.Show("Already at minimum zoom!", "Weather@SG", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1).ToString(cul);
                return "";
            }
            
            if (LCompareEqual(var__main_gzoomlevel, "0")) {
                var__main_zoomtmp = (__main_panelbg.Height / 1).ToString(cul);
            }
            else if (LCompareEqual(var__main_gzoomlevel, "1")) {
                var__main_zoomtmp = ((var__main_zoomtmp == "" ? 0d : double.Parse(var__main_zoomtmp, cul)) + (double.Parse(var__main_zoomtmp, cul) / 100d * 25d)).ToString(cul);
            }
            else if (LCompareEqual(var__main_gzoomlevel, "2")) {
                var__main_zoomtmp = ((var__main_zoomtmp == "" ? 0d : double.Parse(var__main_zoomtmp, cul)) + (double.Parse(var__main_zoomtmp, cul) / 100d * 50d)).ToString(cul);
            }
            else if (LCompareEqual(var__main_gzoomlevel, "3")) {
                var__main_zoomtmp = ((var__main_zoomtmp == "" ? 0d : double.Parse(var__main_zoomtmp, cul)) + (double.Parse(var__main_zoomtmp, cul) / 100d * 75d)).ToString(cul);
            }
            
            var__main_zoomp = (Math.Round((double.Parse(var__main_zoomtmp, cul)) / __main_bitmapex1.Height * 100d, 0)).ToString(cul);
            __main_bitmapex1.Zoom((int)(var__main_zoomp == "" ? 0d : double.Parse(var__main_zoomp, cul)));
            if (true) {
                __main_image1.Width = (int)(__main_bitmapex1.Width * 1d);
            }
            
            if (true) {
                __main_image1.Height = (int)(__main_bitmapex1.Height * 1d);
            }
            
            __main_image1.MyBitmap = Other.GetBitmapFromString(__main_bitmapex1.Value);
            __main_image1.Refresh();
            __ref16 = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_zoom");
            __ref16 = "";
        }
        return (string) __ref16;
    }


    string __main_timerscroll_tick () {
        string __ref17;
        try {
            var__main_rst = "true";
            __ref17 = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_timerscroll_tick");
            __ref17 = "";
        }
        return (string) __ref17;
    }
    
    string __main_mnuproxy_click () {
        string __ref18;
        try {
            if (true) {
                __main_panelproxy.Left = (int)(((double)(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 1d) / 2d - (__main_panelproxy.Width / 1 / 2d)) * 1d);
            }
            
            if (true) {
                __main_panelproxy.Top = (int)(((double)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 52d * scaleY) / 1d) / 2d - (__main_panelproxy.Height / 1 / 2d)) * 1d);
            }
            
            __main_panelproxy.Visible = bool.Parse("true".ToLower(cul));
            __ref18 = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_mnuproxy_click");
            __ref18 = "";
        }
        return (string) __ref18;
    }


    string __main_saveconfig2 () {
        string __ref19;
        try {
            htStreams.Add("_main_c1", (object) new CStreamWriter(System.IO.Path.Combine(b4pdir, var__main_configfile2),false,System.Text.Encoding.UTF8));
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_guseproxy);
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_gproxyaddr);
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_gproxyport);
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_gusername);
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_gdomain);
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_gsave);
            (((System.IO.StreamWriter) htStreams["_main_c1"])).WriteLine(var__main_gwvgascreen);
            if (htStreams.Contains("_main_c1")) {
                ((IStream) htStreams["_main_c1"]).Close();
                htStreams.Remove("_main_c1");
                System.GC.Collect();
            }
            
            __ref19 = "";
        }
        catch (Exception e) {
            ShowError(e, "__main_saveconfig2");
            __ref19 = "";
        }
        return (string) __ref19;
    }
    
    string __main_getwlanstate () {
        string __ref20;
        try {
            string var__main_state;
            string var__main_Name;
            double __limit1;
            double __index1;
            var__main_state = "0";
            if (cPPC.ToLower(cul) == "true") {
                var__main_regnames = __main_reg.GetValueNames("System\\State\\Hardware\\");
                var__main_i = "0";
                __limit1 = ((System.Array)var__main_regnames).GetLength(0) - 1d;
                __index1 = double.Parse(var__main_i, cul);
                while (__index1 <= __limit1) {
                    string _ref21;
                    if (true) {
                        _ref21 = ((string[])var__main_regnames)[(int)(var__main_i == "" ? 0d : double.Parse(var__main_i, cul))];
                        var__main_Name = _ref21;
                        var__main_Name = _ref21 == null ? "" : var__main_Name;
                        
                    }
                    if (LCompareEqual(var__main_Name, "Wifi")) {
                        var__main_state = this.Other.GetStringFromObject(__main_reg.GetValue("System\\State\\Hardware\\", "Wifi"));
                    }
                    
                    __index1 = double.Parse(var__main_i, cul) + 1d;
                    var__main_i = __index1.ToString(cul);
                }
            }
            
            __ref20 = var__main_state;
        }
        catch (Exception e) {
            ShowError(e, "__main_getwlanstate");
            __ref20 = "";
        }
        return (string) __ref20;
    }
}
}
