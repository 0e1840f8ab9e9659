/*
 * Parses forecast HTML pages with plain substring searches, fills shared arrays from them, draws
 * matching weather icons onto map bitmaps, and also loads proxy settings, checks the connection
 * before an update, shows the clock and saves the cache on close. Either __main_get3hrslocarr or
 * __main_get12hrsoutlook must run before __main_merge_data_to_map, because each one sets the field
 * var__main_i to the last entry index that the merge loop then reads. Text positions are kept as
 * culture-formatted strings and turned back into doubles on each use, with an empty string
 * counting as 0. Each method catches its exceptions, reports them through ShowError with its own
 * name, and returns "".
 */
using System;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Dbasic.EnhancedControls;

namespace Dbasic {
public partial class b4p {
	/// <summary>
	/// Draws one weather icon per forecast entry onto a base map and saves the result to the cache
	/// folder. It reads the shared fields var__main_i (last entry index), var__main_arr3hlocdesc
	/// and var__main_arr12hlocfilename, so the matching parser must run first. maptype "3" uses the
	/// 3-hour data and "12" uses the 12-hour data. For any other value no base map is loaded and
	/// the completed-map name stays empty.
	/// </summary>
	private string __main_merge_data_to_map(string var__main_maptype) {try {string var__main_locx = "";
	// These locals are declared outside the loop, so they keep their values between entries. An
	// entry whose area or description is not listed is drawn with the previous entry's position or
	// icon, and the first such entry gets position 0,0 because "" converts to 0.
	string var__main_locy = "";
	string var__main_dataspecific = "";
	string var__main_weatherpic = "";
	string var__main_completemap = "";
	string var__main_j = "";
	string description = "";
	string area = "";
	// The base map is loaded into __main_bitmapex1 once, and every icon in the loop is blended
	// onto that same bitmap before it is saved.
	if (LCompareEqual(var__main_maptype, "3")) {
		__main_bitmapex1.Create1(var__main_cachepath+"map_singapore1.jpg");
		var__main_completemap = "3hrs.jpg";
	}else if (LCompareEqual(var__main_maptype, "12")) {
		__main_bitmapex1.Create1(var__main_cachepath+"map_singapore2.jpg");
		var__main_completemap = "12hrs.jpg";
	}
	var__main_j = "0";
	double lastIndex, index;
	// For example, var__main_i "2" draws entries 0, 1 and 2. "-1", which is what
	// __main_get3hrslocarr leaves when it finds no names, skips the loop, so the plain base map is
	// saved.
	lastIndex = LNum(var__main_i == "" ? 0 : System.Convert.ToDouble(var__main_i,cul));
	index = LNum(var__main_j);
	while (index <= lastIndex)
	{
		bool matched = false;
		// Row 1 of the 3-hour array is read for both map types. For maptype "12", the icon chosen
		// here is replaced at the file-name lookup below. An index past the array's bounds throws,
		// which jumps to the catch, so the map is not saved.
		var__main_dataspecific = ((string[,])var__main_arr3hlocdesc)[1,(int)((var__main_j == "" ? 0 : System.Convert.ToDouble(var__main_j,cul)))];
		// The description is trimmed on the right, so trailing spaces or tabs do not stop the
		// exact Equals matches below.
		description = __main_rtrim(var__main_dataspecific == null ? "" : var__main_dataspecific);
		// The loop works as a string switch: a match sets the icon and exits at the matched check.
		// Matching is exact and case-sensitive, so "fair" selects nothing.
		while (true) {
			if (description.Equals("Fair")) {
				var__main_weatherpic = "wth_fd.png";
				matched = true;
			}
			else if (description.Equals("Fair(Day)")) {
				var__main_weatherpic = "wth_fd.png";
				matched = true;
			}
			else if (description.Equals("Fair(Night)")) {
				var__main_weatherpic = "wth_fn.png";
				matched = true;
			}
			else if (description.Equals("Partly cloudy")) {
				var__main_weatherpic = "wth_pc.png";
				matched = true;
			}
			else if (description.Equals("Cloudy")) {
				var__main_weatherpic = "wth_c.png";
				matched = true;
			}
			else if (description.Equals("Hazy")) {
				var__main_weatherpic = "wth_h.png";
				matched = true;
			}
			else if (description.Equals("Windy")) {
				var__main_weatherpic = "wth_w.png";
				matched = true;
			}
			else if (description.Equals("Rain")) {
				var__main_weatherpic = "wth_r.png";
				matched = true;
			}
			else if (description.Equals("Light rain")) {
				var__main_weatherpic = "wth_r.png";
				matched = true;
			}
			else if (description.Equals("Passing showers")) {
				var__main_weatherpic = "wth_s.png";
				matched = true;
			}
			else if (description.Equals("Showers")) {
				var__main_weatherpic = "wth_s.png";
				matched = true;
			}
			else if (description.Equals("Heavy showers with thunder")) {
				var__main_weatherpic = "wth_st.png";
				matched = true;
			}
			else if (description.Equals("Showers with thunder")) {
				var__main_weatherpic = "wth_st.png";
				matched = true;
			}
			if (matched) break;
			// A non-empty description that matches nothing exits here without changing
			// var__main_weatherpic.
			if (!description.Equals("")) {
				break;
			}
			// An empty description becomes "0" and goes through the list again. "0" matches
			// nothing and is not empty, so the second pass always exits at the check above.
			description = "0";
		}
		// Row 0 of the 3-hour array holds the upper-case area name. Its x,y pixel offset on the
		// base map is where the icon's top-left corner is drawn.
		if (LCompareEqual(var__main_maptype, "3")) {
			area = Convert.ToString((object)(((string[,])var__main_arr3hlocdesc)[0,(int)((var__main_j == "" ? 0 : System.Convert.ToDouble(var__main_j,cul)))]));
			while (true) {
				if (area.Equals("ANG MO KIO")) {
					var__main_locx = "245";
					var__main_locy = "120";
					break;
				}
				else if (area.Equals("BEDOK")) {
					var__main_locx = "335";
					var__main_locy = "190";
					break;
				}
				else if (area.Equals("BISHAN")) {
					var__main_locx = "250";
					var__main_locy = "155";
					break;
				}
				else if (area.Equals("BUKIT BATOK")) {
					var__main_locx = "140";
					var__main_locy = "163";
					break;
				}
				else if (area.Equals("BUKIT PANJANG")) {
					var__main_locx = "155";
					var__main_locy = "120";
					break;
				}
				else if (area.Equals("BUKIT TIMAH")) {
					var__main_locx = "180";
					var__main_locy = "170";
					break;
				}
				else if (area.Equals("CHANGI")) {
					var__main_locx = "405";
					var__main_locy = "130";
					break;
				}
				else if (area.Equals("CHOA CHU KANG")) {
					var__main_locx = "112";
					var__main_locy = "120";
					break;
				}
				else if (area.Equals("CITY")) {
					var__main_locx = "245";
					var__main_locy = "225";
					break;
				}
				else if (area.Equals("CLEMENTI")) {
					var__main_locx = "170";
					var__main_locy = "210";
					break;
				}
				else if (area.Equals("HOLLAND VILLAGE")) {
					var__main_locx = "210";
					var__main_locy = "195";
					break;
				}
				else if (area.Equals("HOUGANG")) {
					var__main_locx = "304";
					var__main_locy = "138";
					break;
				}
				else if (area.Equals("JURONG INDUSTRIAL ESTATE")) {
					var__main_locx = "84";
					var__main_locy = "200";
					break;
				}
				else if (area.Equals("JURONG EAST/WEST")) {
					var__main_locx = "84";
					var__main_locy = "168";
					break;
				}
				else if (area.Equals("KALLANG")) {
					var__main_locx = "280";
					var__main_locy = "224";
					break;
				}
				else if (area.Equals("KATONG")) {
					var__main_locx = "330";
					var__main_locy = "224";
					break;
				}
				else if (area.Equals("KRANJI")) {
					var__main_locx = "128";
					var__main_locy = "60";
					break;
				}
				else if (area.Equals("LIM CHU KANG")) {
					var__main_locx = "78";
					var__main_locy = "60";
					break;
				}
				else if (area.Equals("MACPHERSON")) {
					var__main_locx = "292";
					var__main_locy = "190";
					break;
				}
				else if (area.Equals("MACRITCHIE RESERVOIR")) {
					var__main_locx = "210";
					var__main_locy = "155";
					break;
				}
				else if (area.Equals("PANDAN")) {
					var__main_locx = "120";
					var__main_locy = "208";
					break;
				}
				else if (area.Equals("PASIR PANJANG")) {
					var__main_locx = "182";
					var__main_locy = "260";
					break;
				}
				else if (area.Equals("PASIR RIS")) {
					var__main_locx = "360";
					var__main_locy = "122";
					break;
				}
				else if (area.Equals("PUNGGOL")) {
					var__main_locx = "300";
					var__main_locy = "90";
					break;
				}
				else if (area.Equals("PEIRCE RESERVOIR")) {
					var__main_locx = "198";
					var__main_locy = "124";
					break;
				}
				else if (area.Equals("PULAU TEKONG")) {
					var__main_locx = "454";
					var__main_locy = "80";
					break;
				}
				else if (area.Equals("PULAU UBIN")) {
					var__main_locx = "370";
					var__main_locy = "78";
					break;
				}
				else if (area.Equals("JURONG ISLAND")) {
					var__main_locx = "60";
					var__main_locy = "257";
					break;
				}
				else if (area.Equals("QUEENSTOWN")) {
					var__main_locx = "172";
					var__main_locy = "232";
					break;
				}
				else if (area.Equals("SELETAR")) {
					var__main_locx = "234";
					var__main_locy = "80";
					break;
				}
				else if (area.Equals("SEMBAWANG")) {
					var__main_locx = "230";
					var__main_locy = "20";
					break;
				}
				else if (area.Equals("SENTOSA")) {
					var__main_locx = "225";
					var__main_locy = "295";
					break;
				}
				else if (area.Equals("SERANGOON")) {
					var__main_locx = "280";
					var__main_locy = "160";
					break;
				}
				else if (area.Equals("TAMPINES")) {
					var__main_locx = "354";
					var__main_locy = "150";
					break;
				}
				else if (area.Equals("TOA PAYOH")) {
					var__main_locx = "244";
					var__main_locy = "190";
					break;
				}
				else if (area.Equals("TUAS")) {
					var__main_locx = "22";
					var__main_locy = "160";
					break;
				}
				else if (area.Equals("WEST COAST")) {
					var__main_locx = "138";
					var__main_locy = "240";
					break;
				}
				else if (area.Equals("WOODLANDS")) {
					var__main_locx = "170";
					var__main_locy = "36";
					break;
				}
				else if (area.Equals("YISHUN")) {
					var__main_locx = "230";
					var__main_locy = "55";
					break;
				}
				if (!area.Equals("")) {
					break;
				}
				// An empty area is replaced with "0" and runs one more pass, which exits through
				// the non-empty check. An unknown name exits at once and keeps the previous
				// coordinates.
				area = "0";

			}
		}else if (LCompareEqual(var__main_maptype, "12")) {
			// In the 12-hour map each index j has a fixed map position. Index order must match the
			// order in which __main_get12hrsoutlook fills var__main_arr12hlocfilename (0..4).
			var__main_dataspecific = ((string[])var__main_arr12hlocfilename)[(int)((var__main_j == "" ? 0 : System.Convert.ToDouble(var__main_j,cul)))];
			var__main_weatherpic = var__main_dataspecific == null ? "" : var__main_dataspecific;
			// The position is chosen by comparing the index as a string. An index above "4"
			// matches no branch and reuses the last coordinates, but __main_get12hrsoutlook sets
			// the last index to "4", so the loop stops at 4.
			if (LCompareEqual(var__main_j, "0")) {
				var__main_locx = "200";
				var__main_locy = "60";
			}else if (LCompareEqual(var__main_j, "1")) {
				var__main_locx = "200";
				var__main_locy = "215";
			}else if (LCompareEqual(var__main_j, "2")) {
				var__main_locx = "350";
				var__main_locy = "160";
			}else if (LCompareEqual(var__main_j, "3")) {
				var__main_locx = "80";
				var__main_locy = "145";
			}else if (LCompareEqual(var__main_j, "4")) {
				var__main_locx = "200";
				var__main_locy = "160";
			}
		}
		// The icon file is loaded from the images folder under b4pdir, using the name chosen
		// above.
		__main_bitmapex2.Create1(b4pdir+"\\images\\"+var__main_weatherpic);
		// Any earlier rectangle is removed from htShemotAzamim before a new one replaces it, so
		// only the current rectangle stays registered under "__main_rectex".
		if (htControls["__main_rectex"] != null) {this.CEnhancedObject.htShemotAzamim.Remove(htControls["__main_rectex"]);}
		// The source rectangle covers the whole icon, so the full icon is blended.
		__main_rectex = new ImageLibEx.RectangleEx(0,0,__main_bitmapex2.Width,__main_bitmapex2.Height);
		htControls["__main_rectex"] = __main_rectex;
		this.CEnhancedObject.htShemotAzamim[__main_rectex] = "__main_rectex";
		// The icon is blended onto the base map with its top-left corner at (locx, locy),
		// converted from the stored strings.
		__main_bitmapex1.AlphaBlend(__main_bitmapex2.Value,__main_rectex.Value,100,(int)((var__main_locx == "" ? 0 : System.Convert.ToDouble(var__main_locx,cul))),(int)((var__main_locy == "" ? 0 : System.Convert.ToDouble(var__main_locy,cul))),System.Convert.ToBoolean("true".ToLower(cul)),-1);
		// The index is advanced as a string and then converted back, so the while condition sees
		// the new value.
		var__main_j = (LNum(var__main_j) + 1).ToString(cul);
		index = LNum(var__main_j);
	}

	// The result is saved under the name chosen at the top of the method, in the cache folder, and
	// is written only once, after the loop has drawn every icon.
	__main_bitmapex1.SaveImage(var__main_cachepath+var__main_completemap,"");
	__main_set_image_size();
	return "";
	} catch (Exception exc) { ShowError(exc, "__main_merge_data_to_map"); return "";}
	}

	/// <summary>
	/// Closing the form hands off to __main_app_closing, which saves the cache before the image is
	/// released.
	/// </summary>
	private string __main_frmmain_close() {try {__main_app_closing();
	return "";
	} catch (Exception exc) { ShowError(exc, "__main_frmmain_close"); return "";}
	}

	/// <summary>
	/// Fills rows 0 to 2 of var__main_arr3days, one per day, with four columns each: heading text,
	/// mapped icon name, bold summary and temperature. Each search starts at var__main_f, the end
	/// of the previous match, so the fields are read in the order they appear in the page.
	/// </summary>
	private string __main_get3daysoutlook(string var__main_input) {try {string var__main_tagged = "";
	// This local hides the shared field var__main_i, so this parser leaves the merge's last index
	// unchanged.
	string var__main_i = "";
	string var__main_open = "";
	string var__main_close = "";
	string var__main_f = "";
	double lastIndex, index;
	var__main_f = "0";
	var__main_i = "0";
	lastIndex = LNum("2");
	index = LNum(var__main_i);
	while (index <= lastIndex)
	{
		var__main_open = "<h2> ";
		var__main_close = "</h2>";
		// For example, if "<h2> " starts at 100, var__main_tagged is 105. If "</h2>" is then found
		// at 112, var__main_f is 112 and the substring is the 7 characters starting at 105.
		var__main_tagged = ((var__main_input.IndexOf(var__main_open,(int)((var__main_f == "" ? 0 : System.Convert.ToDouble(var__main_f,cul))))) + var__main_open.Length).ToString(cul);
		var__main_f = ((var__main_input.IndexOf(var__main_close,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))).ToString(cul));
		((string[,])var__main_arr3days)[(int)((var__main_i == "" ? 0 : System.Convert.ToDouble(var__main_i,cul))),0] = ((Other.SubString(var__main_input,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))),(int)(((var__main_f == "" ? 0 : System.Convert.ToDouble(var__main_f,cul)))-((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul)))))));
		var__main_open = "<img";
		var__main_close = ".gif";
		// The start moves past "<img" and then a fixed 76 more characters, and the name runs to
		// the next ".gif". This only works if the markup before the file name keeps exactly that
		// length.
		var__main_tagged = ((var__main_input.IndexOf(var__main_open,(int)((var__main_f == "" ? 0 : System.Convert.ToDouble(var__main_f,cul))))) + (var__main_open.Length) + 76).ToString(cul);
		var__main_f = ((var__main_input.IndexOf(var__main_close,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))).ToString(cul));
		// var__main_open is reused to hold the extracted name, with ".gif" added back because the
		// end search stopped before it. __main_getmappedimg then turns that name into the value
		// stored in column 1.
		var__main_open = ((Other.SubString(var__main_input,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))),(int)(((var__main_f == "" ? 0 : System.Convert.ToDouble(var__main_f,cul)))-((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul)))))))+".gif";
		((string[,])var__main_arr3days)[(int)((var__main_i == "" ? 0 : System.Convert.ToDouble(var__main_i,cul))),1] = (__main_getmappedimg(var__main_open));
		var__main_open = "<strong>";
		var__main_close = "</strong>";
		var__main_tagged = ((var__main_input.IndexOf(var__main_open,(int)((var__main_f == "" ? 0 : System.Convert.ToDouble(var__main_f,cul))))) + var__main_open.Length).ToString(cul);
		var__main_f = ((var__main_input.IndexOf(var__main_close,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))).ToString(cul));
		((string[,])var__main_arr3days)[(int)((var__main_i == "" ? 0 : System.Convert.ToDouble(var__main_i,cul))),2] = (__main_trim((((Other.SubString(var__main_input,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))),(int)(((var__main_f == "" ? 0 : System.Convert.ToDouble(var__main_f,cul)))-((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))))))));
		var__main_open = "Temperature: ";
		var__main_close = "</font></strong>";
		var__main_tagged = ((var__main_input.IndexOf(var__main_open,(int)((var__main_f == "" ? 0 : System.Convert.ToDouble(var__main_f,cul))))) + var__main_open.Length).ToString(cul);
		var__main_f = ((var__main_input.IndexOf(var__main_close,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))).ToString(cul));
		((string[,])var__main_arr3days)[(int)((var__main_i == "" ? 0 : System.Convert.ToDouble(var__main_i,cul))),3] = ((Other.SubString(var__main_input,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))),(int)(((var__main_f == "" ? 0 : System.Convert.ToDouble(var__main_f,cul)))-((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul)))))).Replace("&#176;","°"));
		var__main_i = (LNum(var__main_i) + 1).ToString(cul);
		index = LNum(var__main_i);
	}

	// Clearing the parameter only changes this method's reference to the string, and the method
	// always returns "".
	var__main_input = "";
	return var__main_input;
	} catch (Exception exc) { ShowError(exc, "__main_get3daysoutlook"); return "";}
	}

	/// <summary>
	/// The config file is read as UTF-8 from b4pdir, and the reader is stored in htStreams under
	/// "_main_c1" while it is in use.
	/// </summary>
	private string __main_loadconfig2() {try {this.htStreams.Add("_main_c1",new CStreamReader((System.IO.Path.Combine(b4pdir,var__main_configfile2)),System.Text.Encoding.UTF8));
	// The seven lines are read in a fixed order: use-proxy flag, address, port, user name, domain,
	// save flag and screen option. A file with fewer lines gives "@eof@" for each missing one.
	var__main_guseproxy = ((System.IO.StreamReader)this.htStreams["_main_c1"]).ReadLine() ?? "@eof@";
	var__main_gproxyaddr = ((System.IO.StreamReader)this.htStreams["_main_c1"]).ReadLine() ?? "@eof@";
	var__main_gproxyport = ((System.IO.StreamReader)this.htStreams["_main_c1"]).ReadLine() ?? "@eof@";
	var__main_gusername = ((System.IO.StreamReader)this.htStreams["_main_c1"]).ReadLine() ?? "@eof@";
	var__main_gdomain = ((System.IO.StreamReader)this.htStreams["_main_c1"]).ReadLine() ?? "@eof@";
	var__main_gsave = ((System.IO.StreamReader)this.htStreams["_main_c1"]).ReadLine() ?? "@eof@";
	var__main_gwvgascreen = ((System.IO.StreamReader)this.htStreams["_main_c1"]).ReadLine() ?? "@eof@";
	// The stream is closed and its key removed, so a later call can add "_main_c1" again.
	if (this.htStreams.Contains("_main_c1")) {

	((IStream)this.htStreams["_main_c1"]).Close();
	this.htStreams.Remove("_main_c1");
	System.GC.Collect();
	}

	// The checkboxes are only ever set to checked here. A value other than "1" leaves them as they
	// already are.
	if (LCompareEqual(var__main_guseproxy, "1")) {
		__main_cbuseproxy.Checked = (System.Convert.ToBoolean("true".ToLower(cul)));
	}

	__main_tbproxyaddr.Text = var__main_gproxyaddr;
	__main_tbproxyport.Text = var__main_gproxyport;
	__main_tbusername.Text = var__main_gusername;
	// The password is not among the lines read from this file, so the box shows whatever
	// var__main_guserpass already holds.
	__main_tbpass.Text = var__main_guserpass;
	__main_tbdomain.Text = var__main_gdomain;
	if (LCompareEqual(var__main_gsave, "1")) {
		__main_cbsave.Checked = (System.Convert.ToBoolean("true".ToLower(cul)));
	}

	// This option uses "Y" as its on value, not the "1" used by the other two flags.
	if (LCompareEqual(var__main_gwvgascreen, "Y")) {
		__main_mnuwvgascr.Checked = (System.Convert.ToBoolean("true".ToLower(cul)));
	}

	return "";
	} catch (Exception exc) { ShowError(exc, "__main_loadconfig2"); return "";}
	}

	/// <summary>
	/// Only a "true" result from __main_wifi starts the update. An empty result, for example when
	/// the user declines a paid connection, does nothing.
	/// </summary>
	private string __main_mnuupdate_click() {try {if (__main_wifi() == "true") {
			System.Windows.Forms.Cursor.Current = System.Convert.ToBoolean("true".ToLower(cul))?(System.Windows.Forms.Cursors.WaitCursor):(System.Windows.Forms.Cursors.Default);
			// Sets the shared var__main_i, the same field that the parsers set and
			// __main_merge_data_to_map reads as its last index.
			var__main_downloadtype = "8";
			var__main_i = "8";
			// Enabling the timer only schedules its tick. The cursor is reset on the next line, so
			// the wait cursor covers this handler and not the timer's work.
			__main_timer1.Enabled = (System.Convert.ToBoolean("true".ToLower(cul)));
			System.Windows.Forms.Cursor.Current = System.Convert.ToBoolean("false".ToLower(cul))?(System.Windows.Forms.Cursors.WaitCursor):(System.Windows.Forms.Cursors.Default);
		}
	return "";
	} catch (Exception exc) { ShowError(exc, "__main_mnuupdate_click"); return "";}
	}

	/// <summary>
	/// Returns "true" when the update may go ahead and "" otherwise. On a device where cPPC is not
	/// "true", it always returns "true" without any check.
	/// </summary>
	private string __main_wifi() {try {string var__main_connexist = "";
	string var__main_wlanstrength = "";
	if (cPPC == "true") {
		// The registry object is created, registered in htControls and htShemotAzamim, and given
		// its root key before __main_getwlanstate is called.
		if (htControls["__main_reg"] != null) {this.CEnhancedObject.htShemotAzamim.Remove(htControls["__main_reg"]);}
		__main_reg = new Registry.Registry();
		htControls["__main_reg"] = __main_reg;
		this.CEnhancedObject.htShemotAzamim[__main_reg] = "__main_reg";
		__main_reg.RootKey(2147483650u);
		var__main_wlanstrength = __main_getwlanstate();
		// Only a value from 19 to 23 inclusive counts as a free connection. For example, 21
		// returns "true", while 18 or 24 falls through to the question. An empty value counts as
		// 0.
		if ((var__main_wlanstrength == "" ? 0 : System.Convert.ToDouble(var__main_wlanstrength,cul)) >= 19) {
			if ((var__main_wlanstrength == "" ? 0 : System.Convert.ToDouble(var__main_wlanstrength,cul)) <= 23) {
				return "true";
			}
		}
		var__main_connexist = ((int)System.Windows.Forms.MessageBox.Show("No free connections found. Would you like to try a paid connection?","Weather@SG",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question,System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString(cul);
		// "6" is the integer value of DialogResult.Yes, so answering Yes returns "true" and
		// answering No reaches the final return "".
		if (LCompareEqual(var__main_connexist, "6")) {
			return "true";
		}
	}else {
		return "true";
	}
	return "";
	} catch (Exception exc) { ShowError(exc, "__main_wifi"); return "";}
	}

	/// <summary>
	/// Removes trailing spaces and tabs one character per pass, so "Fair \t" becomes "Fair".
	/// Leading whitespace and other characters are kept, and an empty string is returned unchanged.
	/// </summary>
	private string __main_rtrim(string var__main_strg) {try {while ((!LCompareEqual(var__main_strg, "")) && ((var__main_strg[var__main_strg.Length - 1].ToString(cul) == " ") || (var__main_strg[var__main_strg.Length - 1].ToString(cul) == "\t"))) {
		var__main_strg = Other.SubString(var__main_strg,0,(int)(((var__main_strg.Length) - 1)));
	}

	return var__main_strg;
	} catch (Exception exc) { ShowError(exc, "__main_rtrim"); return "";}
	}

	/// <summary>
	/// Scans for each red-coloured area name and the bold description after it, storing them in
	/// rows 0 and 1 of var__main_arr3hlocdesc. When the scan finishes, var__main_i holds the last
	/// entry's index, as __main_merge_data_to_map reads it. For example, if three names are found
	/// it ends at "2", and with none at "-1".
	/// </summary>
	private string __main_get3hrslocarr(string var__main_input) {try {var__main_i = "0";
	string var__main_tagged = "0";
	string var__main_j = "";
	var__main_j = "0";
	// The scan stops when the search for the next red area marker returns -1.
	while (!LCompareEqual(var__main_j, (-1).ToString(cul))) {
		string var__main_open = "color=#ff0000>";
		string var__main_close = "</";
		// The search starts at var__main_tagged, the end of the previous description, so each area
		// is read once and in page order.
		var__main_j = ((var__main_input.IndexOf(var__main_open,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))).ToString(cul));
		if (!LCompareEqual(var__main_j, (-1).ToString(cul))) {
			var__main_j = ((var__main_j == "" ? 0 : System.Convert.ToDouble(var__main_j,cul)) + var__main_open.Length).ToString(cul);
			// The area name runs from just after the marker to the next "</". For example,
			// "color=#ff0000>BEDOK</" gives "BEDOK".
			var__main_tagged=(var__main_input.IndexOf(var__main_close,(int)((var__main_j==""?0:System.Convert.ToDouble(var__main_j,cul)))) ).ToString(cul);
			((string[,])var__main_arr3hlocdesc)[0,(int)((var__main_i == "" ? 0 : System.Convert.ToDouble(var__main_i,cul)))] = (Other.SubString(var__main_input,(int)((var__main_j == "" ? 0 : System.Convert.ToDouble(var__main_j,cul))),(int)(((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul)))-((var__main_j == "" ? 0 : System.Convert.ToDouble(var__main_j,cul))))));
			var__main_open = "<strong>";
			var__main_close = "</strong>";
			// The description is the next bold text after the area name, which ties each
			// description to the area before it.
			var__main_j = ((var__main_input.IndexOf(var__main_open,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))) + var__main_open.Length).ToString(cul);
			var__main_tagged = ((var__main_input.IndexOf(var__main_close,(int)((var__main_j == "" ? 0 : System.Convert.ToDouble(var__main_j,cul))))).ToString(cul));
			var__main_open = (Other.SubString(var__main_input,(int)((var__main_j == "" ? 0 : System.Convert.ToDouble(var__main_j,cul))),(int)(((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul)))-((var__main_j == "" ? 0 : System.Convert.ToDouble(var__main_j,cul))))));
			((string[,])var__main_arr3hlocdesc)[1,(int)((var__main_i == "" ? 0 : System.Convert.ToDouble(var__main_i,cul)))] = (__main_rtrim(var__main_open));
			var__main_i = ((var__main_i == "" ? 0 : System.Convert.ToDouble(var__main_i,cul)) + 1).ToString(cul);
		}
	}
	// The count becomes the last index, so the merge loop draws no entry of an earlier page.
	var__main_i = ((var__main_i == "" ? 0 : System.Convert.ToDouble(var__main_i,cul)) - 1).ToString(cul);

	var__main_input = "";
	return var__main_input;
	} catch (Exception exc) { ShowError(exc, "__main_get3hrslocarr"); return "";}
	}

	/// <summary>
	/// Shows the current time in __main_labeltime, formatted with timeFormat and cul.
	/// </summary>
	private string __main_timer2_tick() {try {__main_labeltime.Text = (new System.DateTime(System.DateTime.Now.Ticks).ToString(timeFormat, cul));
	return "";
	} catch (Exception exc) { ShowError(exc, "__main_timer2_tick"); return "";}
	}

	/// <summary>
	/// Reads the 12-hour page, storing the "Updated" text in var__main_glastupdate12hrs and five
	/// icon file names in var__main_arr12hlocfilename. When "Updated" is missing, nothing is stored
	/// and var__main_i stays "0".
	/// </summary>
	private string __main_get12hrsoutlook(string var__main_input) {try {string var__main_tagged = "";
	string var__main_open = "";
	string var__main_close = "";
	string var__main_pos = "";
	// The two width attributes are removed first, so the cell tags searched below match the
	// shorter markup.
	var__main_input = var__main_input.Replace(" width="+'"'+"26%"+'"',"");
	var__main_input = var__main_input.Replace(" width="+'"'+"74%"+'"',"");
	var__main_i = "0";
	var__main_pos = "0";
	var__main_open = "Updated";
	var__main_close = "</STRONG></TD>";
	// The search starts at 0 and var__main_tagged is not moved past "Updated", so the stored text
	// includes the word "Updated" itself.
	var__main_tagged = (var__main_input.IndexOf(var__main_open,(int)((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul))))).ToString(cul);
	if (!LCompareEqual(var__main_tagged, (-1).ToString(cul))) {
		var__main_pos = (var__main_input.IndexOf(var__main_close,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))).ToString(cul);
		var__main_glastupdate12hrs = (Other.SubString(var__main_input,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))),(int)(((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul)))-((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))));
		// Each pass finds one grey heading cell and the value cell after it, and only moves
		// var__main_pos forward and counts in var__main_i. Nothing from these cells is stored, so
		// the loop serves to place var__main_pos after the last value cell.
		while (!LCompareEqual(var__main_tagged, (-1).ToString(cul))) {
			var__main_open = "<TD bgColor=#e2e2e2><STRONG>";
			var__main_close = "</STRONG></TD>";
			var__main_tagged = (var__main_input.IndexOf(var__main_open,(int)((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul))))).ToString(cul);
			if (!LCompareEqual(var__main_tagged, (-1).ToString(cul))) {
				var__main_tagged = ((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul)) + var__main_open.Length).ToString(cul);
				var__main_pos=(var__main_input.IndexOf(var__main_close,(int)((var__main_tagged==""?0:System.Convert.ToDouble(var__main_tagged,cul)))) ).ToString(cul);
				var__main_open = "<TD bgColor=#cae3f0>";
				var__main_close = "</TD>";
				var__main_tagged = ((double)var__main_input.IndexOf(var__main_open,(int)((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul)))) + var__main_open.Length).ToString(cul);
				var__main_pos = (var__main_input.IndexOf(var__main_close,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))).ToString(cul);
				var__main_i = ((var__main_i == "" ? 0 : System.Convert.ToDouble(var__main_i,cul)) + 1).ToString(cul);
			}
		}

		// Each icon is found by its inline style position, searching from var__main_pos. The name
		// starts 19 characters after that style string and runs to "' border='0'". The five
		// lookups must stay in this order, because each one searches from where the previous one
		// ended.
		var__main_open = "top:60px;left:215px;";
		var__main_close = "' border='0'";
		var__main_tagged = ((double)var__main_input.IndexOf(var__main_open,(int)((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul)))) + var__main_open.Length + 19).ToString(cul);
		var__main_pos = (var__main_input.IndexOf(var__main_close,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))).ToString(cul);
		((string[])var__main_arr12hlocfilename)[0] = (Other.SubString(var__main_input,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))),(int)(((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul)))-((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))));
		var__main_open = "top:210px;left:210px;";
		var__main_tagged = ((double)var__main_input.IndexOf(var__main_open,(int)((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul)))) + var__main_open.Length + 19).ToString(cul);
		var__main_pos = (var__main_input.IndexOf(var__main_close,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))).ToString(cul);
		((string[])var__main_arr12hlocfilename)[1] = (Other.SubString(var__main_input,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))),(int)(((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul)))-((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))));
		var__main_open = "top:170px;left:350px;";
		var__main_tagged = ((double)var__main_input.IndexOf(var__main_open,(int)((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul)))) + var__main_open.Length + 19).ToString(cul);
		var__main_pos = (var__main_input.IndexOf(var__main_close,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))).ToString(cul);
		((string[])var__main_arr12hlocfilename)[2] = (Other.SubString(var__main_input,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))),(int)(((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul)))-((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))));
		var__main_open = "top:160px;left:95px;";
		var__main_tagged = ((double)var__main_input.IndexOf(var__main_open,(int)((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul)))) + var__main_open.Length + 19).ToString(cul);
		var__main_pos = (var__main_input.IndexOf(var__main_close,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))).ToString(cul);
		((string[])var__main_arr12hlocfilename)[3] = (Other.SubString(var__main_input,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))),(int)(((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul)))-((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))));
		var__main_open = "top:160px;left:210px;";
		var__main_tagged = ((double)var__main_input.IndexOf(var__main_open,(int)((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul)))) + var__main_open.Length + 19).ToString(cul);
		var__main_pos = (var__main_input.IndexOf(var__main_close,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))).ToString(cul);
		((string[])var__main_arr12hlocfilename)[4] = (Other.SubString(var__main_input,(int)((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))),(int)(((var__main_pos == "" ? 0 : System.Convert.ToDouble(var__main_pos,cul)))-((var__main_tagged == "" ? 0 : System.Convert.ToDouble(var__main_tagged,cul))))));
		// This replaces the cell count from the loop with 4, the last index of the five stored
		// names, so the merge draws exactly entries 0 to 4.
		var__main_i = "4";
	}

	var__main_input = "";
	return var__main_input;
	} catch (Exception exc) { ShowError(exc, "__main_get12hrsoutlook"); return "";}
	}

	private string __main_app_closing() {try {string var__main_fpath = "";
	// The cache is saved to cache.xml in the cache folder before the image control is released.
	var__main_fpath = (var__main_cachepath+"cache.xml");
	__main_savecache(var__main_fpath);
	// The control's bitmap is replaced with an empty one before the control is disposed, and the
	// control is then removed from htControls by its propName.
	__main_image1.MyBitmap = (Other.GetBitmapFromString(""));
	__main_image1.Dispose();
	this.htControls.Remove(__main_image1.propName);
	return "";
	} catch (Exception exc) { ShowError(exc, "__main_app_closing"); return "";}
	}
}
}
