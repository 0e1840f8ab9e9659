/*
 * Starts the main weather screens of b4p, moves between their pages and writes their cache file.
 * __main_app_start lays out the main form for the screen height and loads cache.xml and the second
 * config file when they exist. It then builds the FormLib, Door, context-menu, TripleDES and
 * BitmapEx helpers and fills two image-name lookup arrays from mapping.txt, which
 * __main_getmappedimg later searches. The radar, rain and wind handlers set var__main_gpage and
 * var__main_downloadtype, and __main_set_image_size then places __main_image1 from that type; the
 * previous and next buttons pick a page from var__main_gpage. Each method catches any exception,
 * reports it through ShowError and returns an empty string.
 */
namespace Dbasic
{
		
	public partial class b4p {

		/// <summary>
		/// Runs the startup sequence in a fixed order: layout first, then cached data and config,
		/// then the helper objects, the mapping file and the password decrypt. Any exception stops
		/// the rest of the sequence and goes to ShowError, so a later step can be skipped when an
		/// earlier one throws.
		/// </summary>
		private string __main_app_start()
{
			string var__main_filepath = "";
			string var__main_month = "";
			string var__main_sLine = "";
			string var__main_sInput = "";
			string var__main_cTemp = "";
			// Holds the mapping-file row counter as text; it is parsed to a number at each use and
			// written back as text after each row.
			string var__main_lineindex = "";
			string var__main_gnow = "";

			
			try
			{
				// Usable height is the screen height minus 52 scaled units, divided by fixY. For
				// example, a height of 800 with scaleY and fixY both 1 gives 748, which is over
				// 400, so the VGA layout is used and panel4.Top becomes (748 - 10) * 1 = 738.
				if (((((((System.Windows.Forms.Screen.PrimaryScreen).Bounds.Height) - (52 * scaleY)) / fixY) > 400)))
				{					__main_changetovga();					(__main_panel4).Top = ((int)((((((System.Windows.Forms.Screen.PrimaryScreen).Bounds.Height) - (52 * scaleY)) / fixY) - 10) * fixY));					(__main_panelbg).Height = ((int)(((((__main_panel4).Top / fixY) - ((__main_panelbg).Top / fixY))) * fixY));
				}
				// The bool result is turned into text and lower-cased, so the test compares it
				// against "false" or "true" rather than testing the bool directly; the same
				// pattern is used for every file check below.
				if ((System.IO.Directory.Exists(System.IO.Path.Combine(b4pdir, var__main_cachepath)).ToString(cul)).ToLower(cul) == "false")
				{					System.IO.Directory.CreateDirectory(System.IO.Path.Combine(b4pdir, var__main_cachepath));
				}
				else
				{					
					// The cache is loaded only when the cache directory already existed; a
					// directory created just now cannot hold cache.xml yet.
					var__main_filepath = var__main_cachepath + "cache.xml";					
					// The main screen is refreshed only after the cache has loaded, so it shows
					// the cached values.
					if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_filepath)).ToString(cul)).ToLower(cul) == "true")
					{						__main_loadcache(var__main_filepath);						__main_updatemainscreen();
					}
				}				
				// The second config file is optional and is read only when present.
				if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_configfile2)).ToString(cul)).ToLower(cul) == "true")
				{					__main_loadconfig2();
				}
				// Each helper is registered the same way: any old instance is dropped from
				// htShemotAzamim, the new one is stored in htControls under its name, and
				// htShemotAzamim maps the object back to that name. Removing the old instance
				// first keeps a stale entry from lingering if startup runs again.
				if (htControls["__main_flb2"] != null)
				{ CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flb2"]); }
				// Wraps FrmMain so that its labels and password box can be styled below.
				__main_flb2 = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main", "FrmMain"), this);
				htControls["__main_flb2"] = __main_flb2;
				CEnhancedObject.htShemotAzamim[__main_flb2] = "__main_flb2";
				// When var__main_gwvgascreen is "Y", __main_wvga handles the layout and the three
				// day labels are not centred here.
				if (LCompareEqual(var__main_gwvgascreen, "Y"))
				{					__main_wvga("On");
				}
				else
				{					
					__main_flb2.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main", "LabelDay1"), __main_flb2.alCenter);
					__main_flb2.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main", "LabelDay2"), __main_flb2.alCenter);
					__main_flb2.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main", "LabelDay3"), __main_flb2.alCenter);
				}				
				__main_flb2.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main", "LabelLastUpdated"), __main_flb2.alCenter);				
				// Turns tbPass into a password box through FormLib.
				__main_flb2.SetPasswordTextBox((System.Windows.Forms.TextBox)CEnhancedObject.GetControlStringOrRef("main", "tbPass"));				
				(__main_labellastupdated).Top = ((int)((((((System.Windows.Forms.Screen.PrimaryScreen).Bounds.Height) - (52 * scaleY)) / fixY) - 30) * fixY));
				// Both panel images are loaded from files under b4pdir\images. The statement after
				// this block stretches image2 down to 4 logical units above the usable screen
				// bottom, measured from the bottom edge of image3.
				__main_image3.MyBitmap = Other.GetBitmapFromString((b4pdir + "\\images\\panel_top.png"));
				__main_image2.MyBitmap = Other.GetBitmapFromString((b4pdir + "\\images\\panel_bottom.png"));
				(__main_image2).Height = ((int)((((((System.Windows.Forms.Screen.PrimaryScreen).Bounds.Height) - (52 * scaleY)) / fixY) - (((__main_image3).Top / fixY)) - (((__main_image3).Height / fixY)) - 4) * fixY));
				// The current time is stored as a ticks string and parsed back through double.
				// Rounding can shift it by a few hundred ticks, which does not change the day or
				// month names taken from it.
				var__main_gnow = ((System.DateTime.Now).Ticks).ToString(cul);
				// Lower-casing and mapping "m" to "M" turns "ddd" into the .NET abbreviated
				// weekday pattern; "mmm" becomes "MMM", the abbreviated month name.
				dateFormat = (("ddd").ToLower(cul)).Replace("m", "M");
				var__main_cTemp = new System.DateTime((long)(var__main_gnow == "" ? 0 : double.Parse(var__main_gnow,cul))).ToString(dateFormat,cul);
				dateFormat = (("mmm").ToLower(cul)).Replace("m", "M");
				var__main_month = new System.DateTime((long)(var__main_gnow == "" ? 0 : double.Parse(var__main_gnow,cul))).ToString(dateFormat,cul);
				// Builds a label such as "Mon, 5/Jan" from the weekday, the day of the month and
				// the month name.
				__main_labelday.Text = (var__main_cTemp + ", " + ((System.DateTime.Now).Day).ToString(cul) + "/" + var__main_month);
				// dateFormat and timeFormat are class-level and are left as "MM/dd/yyyy" and
				// "hh:mm tt" for the Last Update labels of the page handlers below.
				dateFormat = (("mm/dd/yyyy").ToLower(cul)).Replace("m", "M");
				timeFormat = (("hh:mm tt".Replace("M", "m")).Replace("S", "s")).Replace("T","t");
				__main_labeltime.Text = ((new System.DateTime((long)(((double)((System.DateTime.Now).Ticks))))).ToString(timeFormat,cul));
				// Starts timer2 once the date and time labels have their first values.
				__main_timer2.Enabled = ((bool.Parse(("true".ToLower(cul)))));
				// FrmMain is shown before Form1 and the remaining helpers are set up, so later
				// failures happen with the main screen already visible.
				__main_frmmain.show();				

				if (htControls["__main_flb"] != null)
				{ CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flb"]); }
				__main_flb = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main", "Form1"), this);
				htControls["__main_flb"] = __main_flb;
				CEnhancedObject.htShemotAzamim[__main_flb] = "__main_flb";
				// Form1 is switched to full screen, and its title and two labels are centred.
				__main_flb.FullScreen(((bool.Parse(("true".ToLower(cul))))));
				__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main", "LabelTitle"), __main_flb.alCenter);
				__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main", "Label1"), __main_flb.alCenter);
				__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main", "Label2"), __main_flb.alCenter);				

				if (htControls["__main_obj"] != null)
				{ CEnhancedObject.htShemotAzamim.Remove(htControls["__main_obj"]); }
				// Wraps image1 in a Door object; the MouseDown, MouseMove and MouseUp events below
				// are attached to its Value.
				__main_obj = new Door.Object(((bool.Parse(("false".ToLower(cul))))));
				htControls["__main_obj"] = __main_obj;
				CEnhancedObject.htShemotAzamim[__main_obj] = "__main_obj";
				__main_obj.FromControl((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main", "image1"));
				
				// Mouse-drag events are wired only when cPPC is the text "true". All three events
				// go to CEnhancedObject.MetapelEruim.
				if ((cPPC) == ("true"))
				
				{
					
					if (htControls["__main_mousedownevent"] != null)
					{ CEnhancedObject.htShemotAzamim.Remove(htControls["__main_mousedownevent"]); }
					__main_mousedownevent = new Door.Event(__main_obj.Value, "MouseDown");
					htControls["__main_mousedownevent"] = __main_mousedownevent;
					CEnhancedObject.htShemotAzamim[__main_mousedownevent] = "__main_mousedownevent";
					__main_mousedownevent.NewEvent += new System.EventHandler(CEnhancedObject.MetapelEruim);

					if (htControls["__main_mousemoveevent"] != null)
					{ CEnhancedObject.htShemotAzamim.Remove(htControls["__main_mousemoveevent"]); }
					__main_mousemoveevent = new Door.Event(__main_obj.Value, "MouseMove");
					htControls["__main_mousemoveevent"] = __main_mousemoveevent;
					CEnhancedObject.htShemotAzamim[__main_mousemoveevent] = "__main_mousemoveevent";
					__main_mousemoveevent.NewEvent += new System.EventHandler(CEnhancedObject.MetapelEruim);

					if (htControls["__main_mouseupevent"] != null)
					{ CEnhancedObject.htShemotAzamim.Remove(htControls["__main_mouseupevent"]); }
					__main_mouseupevent = new Door.Event(__main_obj.Value, "MouseUp");
					htControls["__main_mouseupevent"] = __main_mouseupevent;
					CEnhancedObject.htShemotAzamim[__main_mouseupevent] = "__main_mouseupevent";
					__main_mouseupevent.NewEvent += new System.EventHandler(CEnhancedObject.MetapelEruim);
				}

				if (htControls["__main_context1"] != null)
				{ CEnhancedObject.htShemotAzamim.Remove(htControls["__main_context1"]); }
				// This context menu on Image1 offers Zoom In and Zoom Out; its Click is routed to
				// CEnhancedObject.MetapelEruim.
				__main_context1 = new FormLib.ContextMenu();
				htControls["__main_context1"] = __main_context1;
				CEnhancedObject.htShemotAzamim[__main_context1] = "__main_context1";
				__main_context1.Click += new System.EventHandler(CEnhancedObject.MetapelEruim);
				__main_context1.AddItem("Zoom In (+)");
				__main_context1.AddItem("Zoom Out (-)");
				__main_flb.AddContextMenu((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main", "Image1"), __main_context1.Value);
				// mapping.txt is optional. Each line is split on '|', and its third and fourth
				// fields go into the two lookup arrays at the same row index. A line with fewer
				// than four fields, or more lines than the arrays hold, throws and ends startup in
				// the catch.
				if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir, (b4pdir + "\\mapping.txt")))).ToString(cul).ToLower(cul) == "true")
				{					var__main_lineindex = "0";					
					
					// Hashtable.Add requires that "_main_c1" is not already registered in
					// htStreams.
					htStreams.Add("_main_c1", new CStreamReader(System.IO.Path.Combine(b4pdir, (b4pdir + "\\mapping.txt")), System.Text.Encoding.ASCII));
					// "@eof@" marks the end of input. An empty file therefore skips the loop, and
					// a line that matches "@eof@" also ends it.
					var__main_sLine = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine(); var__main_sInput = var__main_sLine == null ? "@eof@": var__main_sLine;
					while (!LCompareEqual(var__main_sInput, "@eof@")){
						
						// For example, "x|y|sun.gif|icon1.png" puts "sun.gif" at the row index in
						// var__main_weatherdetailimages and "icon1.png" in
						// var__main_weatherdetailimages2, each passed through __main_rtrim.
						var__main_arrimages = var__main_sInput.Split(("|").ToCharArray());
						((string[])var__main_weatherdetailimages)[(int)(var__main_lineindex == "" ? 0 : double.Parse(var__main_lineindex,cul))] = __main_rtrim(((string[])var__main_arrimages)[2] == null ? "" : ((string[])var__main_arrimages)[2]);
						((string[])var__main_weatherdetailimages2)[(int)(var__main_lineindex == "" ? 0 : double.Parse(var__main_lineindex,cul))] = __main_rtrim(((string[])var__main_arrimages)[3] == null ? "" : ((string[])var__main_arrimages)[3]);
						// Row index goes 0, 1, 2, … one step per line read.
						var__main_lineindex = (((var__main_lineindex == "" ? 0 : double.Parse(var__main_lineindex,cul)) + 1)).ToString(cul);
						
						// var__main_cTemp is reused here as the read buffer; its weekday text was
						// already copied into __main_labelday.
						if ((var__main_cTemp = ((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine()) != null)
						{var__main_sInput = var__main_cTemp;
						}else{
						var__main_sInput = "@eof@";
						}
					}
					// Closes the reader and removes its key so that "_main_c1" can be added again
					// later.
					if(htStreams.Contains("_main_c1")){((IStream)htStreams["_main_c1"]).Close();htStreams.Remove("_main_c1");System.GC.Collect();}
					
				}
				
				if (htControls["__main_tripledes"] != null)
				{ CEnhancedObject.htShemotAzamim.Remove(htControls["__main_tripledes"]); }
				// The TripleDES object is built and its Mode is set before __main_decrypt is
				// called. The legal key size is read into var__main_sizes and is then overwritten
				// by the legal block size.
				__main_tripledes = new CryptoEx.TripleDES();
				htControls["__main_tripledes"] = __main_tripledes;
				CEnhancedObject.htShemotAzamim[__main_tripledes] = "__main_tripledes";
				var__main_sizes = __main_tripledes.LegalKeySizes;
				var__main_sizes = __main_tripledes.LegalBlockSizes;
				__main_tripledes.Mode = 2;
				// The stored user/password value is decrypted only when the config file exists;
				// otherwise var__main_guserpass keeps its previous value.
				if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_configfile))).ToString(cul).ToLower(cul) == "true")
				{					
					var__main_guserpass = __main_decrypt();
				}				
				if (htControls["__main_bitmapex1"] != null)
				{ CEnhancedObject.htShemotAzamim.Remove(htControls["__main_bitmapex1"]); }
				// Three 1x1 BitmapEx objects are created and registered in the same way as the
				// other helpers.
				__main_bitmapex1 = new ImageLibEx.BitmapEx(1, 1);
				htControls["__main_bitmapex1"] = __main_bitmapex1;
				CEnhancedObject.htShemotAzamim[__main_bitmapex1] = "__main_bitmapex1";
				if (htControls["__main_bitmapex2"] != null)
				{ CEnhancedObject.htShemotAzamim.Remove(htControls["__main_bitmapex2"]); }
				__main_bitmapex2 = new ImageLibEx.BitmapEx(1, 1);
				htControls["__main_bitmapex2"] = __main_bitmapex2;
				CEnhancedObject.htShemotAzamim[__main_bitmapex2] = "__main_bitmapex2";
				if (htControls["__main_bitmapex3"] != null)
				{ CEnhancedObject.htShemotAzamim.Remove(htControls["__main_bitmapex3"]); }
				__main_bitmapex3 = new ImageLibEx.BitmapEx(1, 1);
				htControls["__main_bitmapex3"] = __main_bitmapex3;
				CEnhancedObject.htShemotAzamim[__main_bitmapex3] = "__main_bitmapex3";
				// Input panel is disabled as the last startup step.
				inputPanel.Enabled = ((bool.Parse(("false".ToLower(cul)))));
				
				return "";
			}
			catch (System.Exception ex)
			{				
				ShowError(ex, "__main_app_start");
				return "";
			}

		}





		/// <summary>
		/// Resets the zoom level to "0" and places __main_image1 by var__main_downloadtype, then
		/// calls __main_setoptimizezoom. Types 2 and 4 give Left -2 and Width 500. Type 5 gives
		/// Left -50 and Width 800 and selects the radar GIF, and type 6 gives Left -9 and Width 568
		/// and selects the rain GIF. Type 16 only resets Left to 0. Any other type, such as 15 for
		/// wind, keeps the current geometry and var__main_gimage.
		/// </summary>
		private string __main_set_image_size()
{
			
			try
			{
				var__main_gzoomlevel = "0";				
				(__main_image1).Top = 0;
				if (LCompareEqual(var__main_downloadtype, "2") || LCompareEqual(var__main_downloadtype, "4"))
				{					(__main_image1).Left = -2;
					(__main_image1).Width = 500;
				}
				else if (LCompareEqual(var__main_downloadtype, "5"))
				{					(__main_image1).Left = -50;
					(__main_image1).Width = 800;
					// Image name keeps its leading backslash, unlike the wind name set in
					// __main_mnuwind_click.
					var__main_gimage = "\\weather_radar.gif";
				}
				else if (LCompareEqual(var__main_downloadtype, "6"))
				{					(__main_image1).Left = -9;
					(__main_image1).Width = 568;
					var__main_gimage = "\\rain_area.gif";
				}
				else if (LCompareEqual(var__main_downloadtype, "16"))
				{					
					(__main_image1).Left = 0;
				}
				__main_setoptimizezoom();

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_set_image_size");
				return "";
			}
		}




		/// <summary>
		/// Shows the About form.
		/// </summary>
		private string __main_mnuabout_click()
{
			
			try
			{
				__main_frmabt.show();

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_mnuabout_click");
				return "";
			}
		}





		/// <summary>
		/// Switches to the radar page, which is page "3" with download type "5". If the cached
		/// radar GIF exists, the image is placed through __main_set_image_size; otherwise it is
		/// blanked. The Last Update label is then filled and Form1 is shown, with a wait cursor
		/// shown for the duration.
		/// </summary>
		private string __main_mnuradar_click()
{
			
			try
			{
				var__main_gpage = "3";
				// bool.Parse("true") always selects WaitCursor here, and bool.Parse("false") later
				// selects Default.
				System.Windows.Forms.Cursor.Current = ((bool.Parse(("true".ToLower(cul))) ? (System.Windows.Forms.Cursors.WaitCursor):(System.Windows.Forms.Cursors.Default)));
				__main_labeltitle.Text = ("Weather Radar");
				var__main_downloadtype = "5";
				
				if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir, (var__main_cachepath + "weather_radar.gif")))).ToString(cul).ToLower(cul) == "true")
				{					__main_set_image_size();
				}
				else
				{					
					// Shows an empty bitmap so that no previous page's image stays on screen.
					__main_image1.MyBitmap = Other.GetBitmapFromString("");
					__main_image1.Refresh();
				}
				__main_label1.Text = ("");
				// var__main_glastupdradar holds ticks as text; "" becomes 0 ticks, so the label
				// shows "01/01/0001 12:00 AM".
				__main_label2.Text = ("Last Update: " + (new System.DateTime((long)(var__main_glastupdradar == "" ? 0 : double.Parse(var__main_glastupdradar,cul)))).ToString(dateFormat,cul) + " " + ((new System.DateTime((long)(var__main_glastupdradar == "" ? 0 : double.Parse(var__main_glastupdradar,cul)))).ToString(timeFormat,cul)));
				
				System.Windows.Forms.Cursor.Current = ((bool.Parse(("false".ToLower(cul))) ? (System.Windows.Forms.Cursors.WaitCursor):(System.Windows.Forms.Cursors.Default)));
				__main_form1.show();

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_mnuradar_click");
				return "";
			}
		}





		/// <summary>
		/// Moves one page back by reading var__main_gpage: 2 goes to the 3-hour page, radar (3) to
		/// the 12-hour page, rain (4) to radar, wind (5) to rain, and 1 wraps to wind. Any other
		/// value does nothing.
		/// </summary>
		private string __main_ibuttonprev_click()
{
			
			try
			{
				if (LCompareEqual(var__main_gpage, "2"))
				{					__main_mnu3hrs_click();
				}
				else if (LCompareEqual(var__main_gpage, "3"))
				{					__main_mnu12hrs_click();
				}
				else if (LCompareEqual(var__main_gpage, "4"))
				{					__main_mnuradar_click();
				}
				else if (LCompareEqual(var__main_gpage, "5"))
				{					__main_mnurain_click();
				}
				else if (LCompareEqual(var__main_gpage, "1"))
				{					__main_mnuwind_click();
				}

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_ibuttonprev_click");
				return "";
			}
		}





		/// <summary>
		/// Switches to the wind page, which is page "5" with download type "15". It checks the
		/// cache for "wind_map_merged.png", and __main_set_image_size does not change the geometry
		/// for type 15.
		/// </summary>
		private string __main_mnuwind_click()
{
			
			try
			{
				var__main_gpage = "5";
				System.Windows.Forms.Cursor.Current = ((bool.Parse(("true".ToLower(cul))) ? (System.Windows.Forms.Cursors.WaitCursor):(System.Windows.Forms.Cursors.Default)));
				__main_labeltitle.Text = ("Wind Profile");
				var__main_downloadtype = "15";
				// var__main_gimage is set before the cache check here because the check builds its
				// path from it.
				var__main_gimage = "wind_map_merged.png";
				
				if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir, (var__main_cachepath + var__main_gimage)))).ToString(cul).ToLower(cul) == "true")
				{					__main_set_image_size();
				}
				else
				{					
					__main_image1.MyBitmap = Other.GetBitmapFromString("");
					__main_image1.Refresh();
				}
				__main_label1.Text = ("");
				__main_label2.Text = ("Last Update: " + (new System.DateTime((long)(var__main_glastupdwind == "" ? 0 : double.Parse(var__main_glastupdwind,cul)))).ToString(dateFormat,cul) + " " + ((new System.DateTime((long)(var__main_glastupdwind == "" ? 0 : double.Parse(var__main_glastupdwind,cul)))).ToString(timeFormat,cul)));
				
				System.Windows.Forms.Cursor.Current = ((bool.Parse(("false".ToLower(cul))) ? (System.Windows.Forms.Cursors.WaitCursor):(System.Windows.Forms.Cursors.Default)));
				__main_form1.show();

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_mnuwind_click");
				return "";
			}
		}





		/// <summary>
		/// Switches to the rain page, which is page "4" with download type "6". Its image name and
		/// size are set in __main_set_image_size when the cached GIF exists.
		/// </summary>
		private string __main_mnurain_click()
{
			
			try
			{
				var__main_gpage = "4";
				System.Windows.Forms.Cursor.Current = ((bool.Parse(("true".ToLower(cul))) ? (System.Windows.Forms.Cursors.WaitCursor):(System.Windows.Forms.Cursors.Default)));
				__main_labeltitle.Text = ("Rain Areas");
				var__main_downloadtype = "6";
				
				if ((System.IO.File.Exists(System.IO.Path.Combine(b4pdir, (var__main_cachepath + "rain_area.gif")))).ToString(cul).ToLower(cul) == "true")
				{					__main_set_image_size();
				}
				else
				{					
					__main_image1.MyBitmap = Other.GetBitmapFromString("");
					__main_image1.Refresh();
				}
				__main_label1.Text = ("");
				// An empty var__main_glastupdrain string shows 0 ticks, as on the other pages.
				__main_label2.Text = ("Last Update: " + (new System.DateTime((long)(var__main_glastupdrain == "" ? 0 : double.Parse(var__main_glastupdrain,cul)))).ToString(dateFormat,cul) + " " + ((new System.DateTime((long)(var__main_glastupdrain == "" ? 0 : double.Parse(var__main_glastupdrain,cul)))).ToString(timeFormat,cul)));
				
				System.Windows.Forms.Cursor.Current = ((bool.Parse(("false".ToLower(cul))) ? (System.Windows.Forms.Cursors.WaitCursor):(System.Windows.Forms.Cursors.Default)));
				__main_form1.show();

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_mnurain_click");
				return "";
			}
		}





		/// <summary>
		/// Starts a drag on image1. It loads the event data into the Door object, reads its X and
		/// Y, enables the scroll timer, and stores the start point as text in var__main_dragx and
		/// var__main_dragy.
		/// </summary>
		private string __main_mousedownevent_newevent()
{
			string var__main_py2 = "";
			string var__main_px2 = "";
			
			try
			{
				// __main_obj must point at this event's data before X and Y are read, or the
				// properties come from the previous value.
				__main_obj.Value = __main_mousedownevent.Data;
				var__main_px2 = Other.GetStringFromObject(__main_obj.GetProperty("X"));
				var__main_py2 = Other.GetStringFromObject(__main_obj.GetProperty("Y"));				
				__main_timerscroll.Enabled = ((bool.Parse(("true".ToLower(cul)))));
				var__main_dragx = var__main_px2;
				var__main_dragy = var__main_py2;

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_mousedownevent_newevent");
				return "";
			}
		}





		/// <summary>
		/// Searches var__main_weatherdetailimages in order and returns the entry at the same index
		/// in var__main_weatherdetailimages2. The first match wins, and a null array entry is
		/// compared as "". If nothing matches, or the mapped entry is null, it returns "".
		/// </summary>
		private string __main_getmappedimg(string var__main_input)
{
			string var__main_i = "";
			string var__main_res = "";
			string var__main_arrSize1 = "";
			double size, index;
			
			try
			{                

				// Bounds come from the first array only, so both arrays are expected to be at
				// least this long.
				var__main_arrSize1 = ((System.Array)var__main_weatherdetailimages).GetLength(0).ToString(cul);
				var__main_i = "0";
				size = double.Parse(var__main_arrSize1,cul);index = double.Parse(var__main_i,cul);
				while ((index < size)){
					if (CompareEqual(var__main_input, ((string[])var__main_weatherdetailimages)[(int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul))] == null ? "" : ((string[])var__main_weatherdetailimages)[(int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul))]))
					{						
						var__main_res = ((string[])var__main_weatherdetailimages2)[(int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul))];
						return (var__main_res == null ? "" : var__main_res);
					}
					// index is the loop counter, and var__main_i is its text copy used for the
					// array lookups.
					var__main_i = (index = index + 1).ToString(cul);
				}
				var__main_res = "";
				return (var__main_res);

			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_getmappedimg");
				return "";
			}
		}




		/// <summary>
		/// Writes the cached weather state as XML to the given path, under a root element NAEW with
		/// children today, hrs3, day3, hrs12, radar, rain and wind. Each child holds an lupd
		/// last-update value, and any reader of the file must expect this exact nesting and order.
		/// </summary>
		private string __main_savecache(string var__main_filepath)
{
			string var__main_i = "";
			double lastDay, day, lastColumn, column;
			
			try
			{
				if (htControls["__main_wtr"] != null)
				{ CEnhancedObject.htShemotAzamim.Remove(htControls["__main_wtr"]); }
				__main_wtr = new XML.XmlWriter();
				htControls["__main_wtr"] = __main_wtr;
				CEnhancedObject.htShemotAzamim[__main_wtr] = "__main_wtr";
				__main_wtr.Open(var__main_filepath);
				__main_wtr.WriteStartElement("NAEW");
				// today holds only its last-update value.
				__main_wtr.WriteStartElement("today");
				__main_wtr.WriteStartElement("lupd");
				__main_wtr.WriteString(var__main_glastupdtoday);
				__main_wtr.WriteEndElement();
				__main_wtr.WriteEndElement();
				// hrs3 holds its last-update value and the From value var__main_gfromdt3hrs.
				__main_wtr.WriteStartElement("hrs3");
				__main_wtr.WriteStartElement("lupd");
				__main_wtr.WriteString(var__main_glastupd3hrs);
				__main_wtr.WriteEndElement();
				__main_wtr.WriteStartElement("From");
				__main_wtr.WriteString(var__main_gfromdt3hrs);
				__main_wtr.WriteEndElement();
				__main_wtr.WriteEndElement();
				__main_wtr.WriteStartElement("day3");
				__main_wtr.WriteStartElement("lupd");
				__main_wtr.WriteString(var__main_glastupd3days);
				__main_wtr.WriteEndElement();
				// Data holds three groups of rows 0 to 2 of var__main_arr3days. Each group writes
				// Day, image, desc and temperature from columns 0 to 3, and a null cell is written
				// as "".
				__main_wtr.WriteStartElement("Data");
				var__main_i = "0";
				lastDay = 2;day = double.Parse(var__main_i,cul);
				while ((day <= lastDay)){
					__main_wtr.WriteStartElement("Day");
					__main_wtr.WriteString(((string[,])var__main_arr3days)[(int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul)), 0] == null ? "" : ((string[,])var__main_arr3days)[(int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul)), 0]);
					__main_wtr.WriteEndElement();
					__main_wtr.WriteStartElement("image");
					__main_wtr.WriteString(((string[,])var__main_arr3days)[(int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul)), 1] == null ? "" : ((string[,])var__main_arr3days)[(int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul)), 1]);
					__main_wtr.WriteEndElement();
					__main_wtr.WriteStartElement("desc");
					__main_wtr.WriteString(((string[,])var__main_arr3days)[(int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul)), 2] == null ? "" : ((string[,])var__main_arr3days)[(int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul)), 2]);
					__main_wtr.WriteEndElement();
					__main_wtr.WriteStartElement("temperature");
					__main_wtr.WriteString(((string[,])var__main_arr3days)[(int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul)), 3] == null ? "" : ((string[,])var__main_arr3days)[(int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul)), 3]);
					__main_wtr.WriteEndElement();
					var__main_i = (day = day + 1).ToString(cul);
				}
				// This closes Data only; PSI and PSIDate are still written inside day3, and day3
				// is closed after them.
				__main_wtr.WriteEndElement();
				__main_wtr.WriteStartElement("PSI");
				__main_wtr.WriteString(var__main_gpsi);
				__main_wtr.WriteEndElement();
				__main_wtr.WriteStartElement("PSIDate");
				__main_wtr.WriteString(var__main_gpsidate);
				__main_wtr.WriteEndElement();
				__main_wtr.WriteEndElement();
				// hrs12 holds last-update, From and Updated values, then a Data element.
				__main_wtr.WriteStartElement("hrs12");
				__main_wtr.WriteStartElement("lupd");
				__main_wtr.WriteString(var__main_glastupd12hrs);
				__main_wtr.WriteEndElement();
				__main_wtr.WriteStartElement("From");
				__main_wtr.WriteString(var__main_gfromdt12hrs);
				__main_wtr.WriteEndElement();
				__main_wtr.WriteStartElement("Updated");
				__main_wtr.WriteString(var__main_glastupdate12hrs);
				__main_wtr.WriteEndElement();
				// Data holds four Loc and Desc pairs, taken from columns 0 to 3 of rows 0 and 1 of
				// var__main_arr12hforecast.
				__main_wtr.WriteStartElement("Data");
				var__main_i = "0";
				lastColumn = 3;column = double.Parse(var__main_i,cul);
				while ((column <= lastColumn)){
					__main_wtr.WriteStartElement("Loc");
					__main_wtr.WriteString(((string[,])var__main_arr12hforecast)[0, (int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul))] == null ? "" : ((string[,])var__main_arr12hforecast)[0, (int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul))]);
					__main_wtr.WriteEndElement();
					__main_wtr.WriteStartElement("Desc");
					__main_wtr.WriteString(((string[,])var__main_arr12hforecast)[1, (int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul))] == null ? "" : ((string[,])var__main_arr12hforecast)[1, (int)(var__main_i == "" ? 0 : double.Parse(var__main_i,cul))]);
					__main_wtr.WriteEndElement();
					var__main_i = (column = column + 1).ToString(cul);
				}
				__main_wtr.WriteEndElement();
				// These two calls close Data and then hrs12.
				__main_wtr.WriteEndElement();
				__main_wtr.WriteStartElement("radar");
				__main_wtr.WriteStartElement("lupd");
				__main_wtr.WriteString(var__main_glastupdradar);
				__main_wtr.WriteEndElement();
				__main_wtr.WriteEndElement();
				__main_wtr.WriteStartElement("rain");
				__main_wtr.WriteStartElement("lupd");
				__main_wtr.WriteString(var__main_glastupdrain);
				__main_wtr.WriteEndElement();
				__main_wtr.WriteEndElement();
				__main_wtr.WriteStartElement("wind");
				__main_wtr.WriteStartElement("lupd");
				__main_wtr.WriteString(var__main_glastupdwind);
				__main_wtr.WriteEndElement();
				__main_wtr.WriteEndElement();
				// Closes the NAEW root before the writer is closed.
				__main_wtr.WriteEndElement();
				__main_wtr.Close();

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_savecache");
				return "";
			}
		}




		/// <summary>
		/// Moves one page forward by reading var__main_gpage: wind (5) wraps to the 3-hour page, 1
		/// goes to the 12-hour page, 2 to radar, radar (3) to rain, and rain (4) to wind. Any other
		/// value does nothing.
		/// </summary>
		private string __main_ibuttonnext_click()
{
			
			try
			{
				if (LCompareEqual(var__main_gpage, "5"))
				{					__main_mnu3hrs_click();
				}
				else if (LCompareEqual(var__main_gpage, "1"))
				{					__main_mnu12hrs_click();
				}
				else if (LCompareEqual(var__main_gpage, "2"))
				{					__main_mnuradar_click();
				}
				else if (LCompareEqual(var__main_gpage, "3"))
				{					__main_mnurain_click();
				}
				else if (LCompareEqual(var__main_gpage, "4"))
				{					__main_mnuwind_click();
				}

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_ibuttonnext_click");
				return "";
			}
		}


	}
}
