/*
 * Reads cached weather data and builds what the main screen shows from it: HTML fragments are cut
 * apart by text markers, a cached XML file is walked node by node into section fields and forecast
 * arrays, and images are zoomed, dragged or merged. Every method returns an empty string (except
 * the header and decrypt helpers) and reports its own exceptions through ShowError, so callers
 * never see a throw. Numbers are kept as strings formatted with the shared culture cul, and an
 * empty string is read back as 0 throughout. Helper objects (reader, drawer, rectangles, binary
 * reader) are registered both in htControls by name and in CEnhancedObject.htShemotAzamim by
 * object, and any previous entry is removed before its replacement is stored. The wind map view
 * depends on call order: __main_merge_wind_png writes wind_map_merged.png into the cache before
 * calling __main_set_image_size.
 */
namespace Dbasic
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using CryptoEx;
    using Door;
    using Dbasic.EnhancedControls;
    using FormLib;
    using ImageLibEx;
    using XML;

    public partial class b4p
    {
        /// <summary>
        /// Pulls two values out of an HTML/RSS text: the text between "is " and the next "&lt;/"
        /// goes to var__main_gpsi, and the text of the first &lt;pubDate&gt; element after that
        /// goes to var__main_gpsidate. The return value is always empty; the results live only in
        /// those two fields.
        /// </summary>
        private string __main_getpsi(string var__main_input)
        {
            string startPos;
            string endMarker;
            string startMarker;
            string endPos;
            try
            {
                endPos = "0";
                startMarker = "is ";
                endMarker = "</";
                // Start is just past the marker; if "is " is absent, IndexOf gives -1, so the
                // search starts at -1 + 3 = 2 and the value is replaced with "N/A" two lines down.
                startPos = (var__main_input.IndexOf(startMarker, 0) + startMarker.Length).ToString(cul);
                endPos = var__main_input.IndexOf(endMarker, (startPos == "") ? 0 : ((int)double.Parse(startPos, cul))).ToString(cul);
                // Length is end minus start, for example start 40 and end 43 give a
                // three-character value.
                this.var__main_gpsi = this.Other.SubString(var__main_input, (startPos == "") ? 0 : ((int)double.Parse(startPos, cul)), ((endPos == "") ? 0 : ((int)double.Parse(endPos, cul))) - ((startPos == "") ? 0 : ((int)double.Parse(startPos, cul))));
                // Checked after the substring so that a missing marker overrides whatever was cut
                // out from position 2.
                if (var__main_input.IndexOf(startMarker, 0) == -1) this.var__main_gpsi = "N/A";
                startMarker = "<pubDate>";
                endMarker = "</pubDate>";
                // The pubDate search begins at the end of the first value, so a <pubDate> that
                // appears before the "is " text is skipped.
                startPos = (var__main_input.IndexOf(startMarker, (endPos == "") ? 0 : ((int)double.Parse(endPos, cul))) + startMarker.Length).ToString(cul);
                endPos = var__main_input.IndexOf(endMarker, (startPos == "") ? 0 : ((int)double.Parse(startPos, cul))).ToString(cul);
                this.var__main_gpsidate = this.Other.SubString(var__main_input, (startPos == "") ? 0 : ((int)double.Parse(startPos, cul)), ((endPos == "") ? 0 : ((int)double.Parse(endPos, cul))) - ((startPos == "") ? 0 : ((int)double.Parse(startPos, cul))));
                return "";
            }
            catch (Exception exception)
            {
                ShowError(exception, "__main_getpsi");
                return "";
            }
        }

        /// <summary>
        /// Loads the current cached image (var__main_cachepath + var__main_gimage) into
        /// __main_bitmapex1 and zooms it so its height fills the background panel, then sizes
        /// __main_image1 to the zoomed bitmap and shows it.
        /// </summary>
        private string __main_setoptimizezoom()
        {
            try
            {
                this.__main_bitmapex1.Create1(this.var__main_cachepath + this.var__main_gimage);
                // Zoom percent is the panel height in unscaled units over the bitmap height, times
                // 100 and rounded to a whole number; for example a panel of 480 with fixY 1 and a
                // bitmap 600 high gives 80.
                this.var__main_zoomp = Math.Round((this.__main_panelbg.Height / fixY) / this.__main_bitmapex1.Height * 100.0, 0).ToString(cul);
                this.__main_bitmapex1.Zoom((this.var__main_zoomp == "") ? 0 : ((int)double.Parse(this.var__main_zoomp, cul)));
                // The zoomed bitmap size is in unscaled units, so it is multiplied by fixX and
                // fixY to give control pixels.
                this.__main_image1.Width = (int)(this.__main_bitmapex1.Width * fixX);
                this.__main_image1.Height = (int)(this.__main_bitmapex1.Height * fixY);
                // The bitmap is handed over through its string Value and converted back to a
                // bitmap for the picture control.
                this.__main_image1.MyBitmap = this.Other.GetBitmapFromString(this.__main_bitmapex1.Value);
                this.__main_image1.Refresh();
                return "";
            }
            catch (Exception exception)
            {
                ShowError(exception, "__main_setoptimizezoom");
                return "";
            }
        }

        /// <summary>
        /// Reads the cached XML file node by node and fills the last-update fields, the 12-hour
        /// forecast array and the three-day array. Each top-level section element (today, hrs3,
        /// hrs12, radar, rain, wind, day3) switches the current section code and resets the row
        /// index, and the following child elements are interpreted by that section's branch.
        /// </summary>
        private string __main_loadcache(string var__main_filepath)
        {
            string hours = "";
            string index = "";
            string section = "";
            double nextIndex;
            bool hasMore;
            try
            {
                // section holds the code of the current section ("0" means none yet), hours holds
                // whole hours since the day3 update, and index is the next row or column to write.
                section = "0";
                hours = "0";
                // The old reader is dropped from the object-to-name registry before a new one
                // replaces it under the same name.
                if (this.htControls["__main_rdr"]!=null)
                {
                    CEnhancedObject.htShemotAzamim.Remove(this.htControls["__main_rdr"]);
                }
                this.__main_rdr = new XmlReader();
                this.htControls["__main_rdr"] = this.__main_rdr;
                CEnhancedObject.htShemotAzamim[this.__main_rdr] = "__main_rdr";
                this.__main_rdr.Open(var__main_filepath);
                this.__main_rdr.Read();
                do
                {
                    // A section start only changes the section code; the same node then falls
                    // through to the section dispatch below, where it matches no child name.
                    if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "today")
                    {
                        section = "1";
                        index = "0";
                    }
                    else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "hrs3")
                    {
                        section = "3";
                        index = "0";
                    }
                    else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "hrs12")
                    {
                        section = "12";
                        index = "0";
                    }
                    else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "radar")
                    {
                        section = "5";
                        index = "0";
                    }
                    else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "rain")
                    {
                        section = "6";
                        index = "0";
                    }
                    else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "wind")
                    {
                        section = "16";
                        index = "0";
                    }
                    else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "day3")
                    {
                        section = "8";
                        index = "0";
                    }
                    if (this.LCompareEqual(section, "1"))
                    {
                        if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "lupd")
                        {
                            this.var__main_glastupdtoday = this.__main_rdr.ReadString();
                        }
                    }
                    else if (this.LCompareEqual(section, "3"))
                    {
                        if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "lupd")
                        {
                            this.var__main_glastupd3hrs = this.__main_rdr.ReadString();
                        }
                        else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "From")
                        {
                            this.var__main_gfromdt3hrs = this.__main_rdr.ReadString();
                        }
                    }
                    else if (this.LCompareEqual(section, "12"))
                    {
                        if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "lupd")
                        {
                            this.var__main_glastupd12hrs = this.__main_rdr.ReadString();
                        }
                        else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "From")
                        {
                            this.var__main_gfromdt12hrs = this.__main_rdr.ReadString();
                        }
                        else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "Updated")
                        {
                            this.var__main_glastupdate12hrs = this.__main_rdr.ReadString();
                        }
                        else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "Loc")
                        {
                            // hours is only updated in the day3 branch, so here it holds whatever
                            // that branch last left, or 0 if day3 has not been read yet; at 24 or
                            // more the Loc and Desc values are skipped but index still advances.
                            if (((hours == "") ? 0 : ((int)double.Parse(hours, cul))) < 24)
                            {
                                ((string[, ])this.var__main_arr12hforecast).SetValue(this.__main_rdr.ReadString(), 0, (index == "") ? 0 : ((int)double.Parse(index, cul)));
                            }
                        }
                        else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "Desc")
                        {
                            if (((hours == "") ? 0 : ((int)double.Parse(hours, cul))) < 24)
                            {
                                ((string[, ])this.var__main_arr12hforecast).SetValue(this.__main_rdr.ReadString(), 1, (index == "") ? 0 : ((int)double.Parse(index, cul)));
                            }
                            // index advances after Desc, so each Loc/Desc pair shares one column:
                            // Loc in row 0, Desc in row 1.
                            nextIndex = ((index == "") ? 0 : ((int)double.Parse(index, cul))) + 1;
                            index = nextIndex.ToString(cul);
                        }
                    }
                    else if (this.LCompareEqual(section, "5"))
                    {
                        if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "lupd")
                        {
                            this.var__main_glastupdradar = this.__main_rdr.ReadString();
                        }
                    }
                    else if (this.LCompareEqual(section, "6"))
                    {
                        if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "lupd")
                        {
                            this.var__main_glastupdrain = this.__main_rdr.ReadString();
                        }
                    }
                    else if (this.LCompareEqual(section, "16"))
                    {
                        if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "lupd")
                        {
                            this.var__main_glastupdwind = this.__main_rdr.ReadString();
                        }
                    }
                    else if (this.LCompareEqual(section, "8"))
                    {
                        DateTime now;
                        double hoursSinceUpdate;
                        DateTime lastUpdate;
                        long nextTicks;
                        // Once the first day has been written (index is 1), stale data shifts
                        // rows. With hours 30, the first day goes to row 0, and the reset here
                        // makes the second day overwrite row 0 and the third go to row 1, with
                        // hours reset to 0 so this happens once. With hours 48 or more, hours is
                        // kept, so every day lands in row 0 and the last one wins.
                        if (((((hours == "") ? 0 : ((int)double.Parse(hours, cul))) >= 24) && (((hours == "") ? 0 : ((int)double.Parse(hours, cul))) < 48)) && this.LCompareEqual(index, "1"))
                        {
                            index = "0";
                            hours = "0";
                        }
                        else if ((((hours == "") ? 0 : ((int)double.Parse(hours, cul))) >= 48) && this.LCompareEqual(index, "1"))
                        {
                            index = "0";
                        }
                        else if (((hours == "") ? 0 : ((int)double.Parse(hours, cul))) >= 72)
                        {
                            // Reached at 72 or more hours whenever index is not 1, which forces
                            // the row to 3 on every node in the section.
                            index = "3";
                        }
                        if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "lupd")
                        {
                            this.var__main_glastupd3days = this.__main_rdr.ReadString();
                            now = DateTime.Now;
                            // A DateTime tick is 100 nanoseconds, so 36,000,000,000 ticks make one
                            // hour; the stored lupd value is a tick count, and flooring gives
                            // whole hours, for example 25.7 hours gives 25.
                            hoursSinceUpdate = Math.Floor((now.Ticks - ((this.var__main_glastupd3days == "") ? 0.0 : double.Parse(this.var__main_glastupd3days, cul))) / 36000000000.0);
                            hours = hoursSinceUpdate.ToString(cul);
                            if (((hours == "") ? 0 : ((int)double.Parse(hours, cul))) >= 24)
                            {
                                // When the data is a day or more old, the stored update time is
                                // moved forward by exactly one day, not to the current time.
                                lastUpdate = new DateTime((this.var__main_glastupd3days == "") ? 0 : ((long)double.Parse(this.var__main_glastupd3days, cul)));
                                nextTicks = lastUpdate.AddYears(0).AddMonths(0).AddDays(1.0).Ticks;
                                this.var__main_glastupd3days = nextTicks.ToString(cul);
                            }
                        }
                        else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "Day")
                        {
                            ((string[, ])this.var__main_arr3days).SetValue(this.__main_rdr.ReadString(), (index == "") ? 0 : ((int)double.Parse(index, cul)), 0);
                        }
                        else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "image")
                        {
                            ((string[, ])this.var__main_arr3days).SetValue(this.__main_rdr.ReadString(), (index == "") ? 0 : ((int)double.Parse(index, cul)), 1);
                        }
                        else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "desc")
                        {
                            ((string[, ])this.var__main_arr3days).SetValue(this.__main_trim(this.__main_rdr.ReadString()), (index == "") ? 0 : ((int)double.Parse(index, cul)), 2);
                        }
                        else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "temperature")
                        {
                            ((string[, ])this.var__main_arr3days).SetValue(this.__main_rdr.ReadString(), (index == "") ? 0 : ((int)double.Parse(index, cul)), 3);
                            nextIndex = ((index == "") ? 0 : ((int)double.Parse(index, cul))) + 1;
                            index = nextIndex.ToString(cul);
                        }
                        else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "PSI")
                        {
                            // The PSI value from the file is only taken while the three-day data
                            // is less than 24 hours old; otherwise the previous var__main_gpsi
                            // stays.
                            if (((hours == "") ? 0 : ((int)double.Parse(hours, cul))) < 24)
                            {
                                this.var__main_gpsi = this.__main_rdr.ReadString();
                            }
                        }
                        else if (this.__main_rdr.NodeType == "Element" && this.__main_rdr.Name == "PSIDate")
                        {
                            this.var__main_gpsidate = this.__main_rdr.ReadString();
                        }
                    }
                    // Read returns false at the end of the document; the loop compares its text
                    // form to "false" to stop.
                    hasMore = this.__main_rdr.Read();
                }
                while (!hasMore.ToString(cul).ToLower(cul).Equals("false"));
                this.__main_rdr.Close();
                return "";
            }
            catch (Exception exception)
            {
                // The reader is closed on failure too, so the cache file is not left open after a
                // parse error.
                this.__main_rdr.Close();
                ShowError(exception, "__main_loadcache");
                return "";
            }
        }

        /// <summary>
        /// Returns the text that follows "FROM " up to the first end marker found, trying three
        /// HTML endings in turn; on an exception it returns an empty string.
        /// </summary>
        private string __main_getheader(string var__main_input)
        {
            string startPos;
            string header;
            string startMarker;
            string endMarker;
            string endPos;
            try
            {
                endPos = "0";
                startMarker = "FROM ";
                endMarker = "</STRONG></FONT><br>";
                // If "FROM " is missing, IndexOf gives -1, so the search starts at -1 + 5 = 4
                // instead of failing.
                startPos = (var__main_input.IndexOf(startMarker, 0) + startMarker.Length).ToString(cul);
                endPos = var__main_input.IndexOf(endMarker, (startPos == "") ? 0 : ((int)double.Parse(startPos, cul))).ToString(cul);
                // (-1.0).ToString(cul) gives "-1", the same text as the int -1 returned by
                // IndexOf, so this tests "marker not found".
                if (this.LCompareEqual(endPos, ((-1.0)).ToString(cul)))
                {
                    endMarker = "</FONT></STRONG><BR>";
                    endPos = var__main_input.IndexOf(endMarker, (startPos == "") ? 0 : ((int)double.Parse(startPos, cul))).ToString(cul);
                }
                if (this.LCompareEqual(endPos, ((-1.0)).ToString(cul)))
                {
                    // The last marker tried is a run of spaces followed by a non-breaking space
                    // entity; if that is also missing, endPos stays "-1".
                    endMarker = "      &nbsp;";
                    endPos = var__main_input.IndexOf(endMarker, (startPos == "") ? 0 : ((int)double.Parse(startPos, cul))).ToString(cul);
                }
                header = this.Other.SubString(var__main_input, (startPos == "") ? 0 : ((int)double.Parse(startPos, cul)), ((endPos == "") ? 0 : ((int)double.Parse(endPos, cul))) - ((startPos == "") ? 0 : ((int)double.Parse(startPos, cul))));
                return header;
            }
            catch (Exception exception)
            {
                ShowError(exception, "__main_getheader");
                return "";
            }
        }

        /// <summary>
        /// Pans __main_image1 while the mouse moves, using the X and Y read from the event's data
        /// object. Each event moves the image 6 unscaled units on each axis toward the drag
        /// direction, with Left and Top kept between -1000 and 10.
        /// </summary>
        private string __main_mousemoveevent_newevent()
        {
            string y;
            string dx;
            string dy;
            string x;
            try
            {
                // The event data is wrapped in __main_obj so its X and Y properties can be read by
                // name.
                this.__main_obj.Value = this.__main_mousemoveevent.Data;
                x = this.Other.GetStringFromObject(this.__main_obj.GetProperty("X"));
                y = this.Other.GetStringFromObject(this.__main_obj.GetProperty("Y"));
                // var__main_rst set to "true" marks the start of a new drag: the first position is
                // stored as the anchor, and the flag is cleared so later events keep that anchor.
                if (this.LCompareEqual(this.var__main_rst, "true"))
                {
                    this.var__main_rst = "false";
                    this.var__main_dragx = x;
                    this.var__main_dragy = y;
                }
                // Offsets are taken from the anchor, not from the previous event, so holding the
                // pointer to one side of the start point keeps moving the image at each event.
                dx = (((x == "") ? 0 : ((int)double.Parse(x, cul))) - ((this.var__main_dragx == "") ? 0 : ((int)double.Parse(this.var__main_dragx, cul)))).ToString(cul);
                dy = (((y == "") ? 0 : ((int)double.Parse(y, cul))) - ((this.var__main_dragy == "") ? 0 : ((int)double.Parse(this.var__main_dragy, cul)))).ToString(cul);
                if (((dx == "") ? 0 : ((int)double.Parse(dx, cul))) < 0)
                {
                    // For example, with fixX 1 and Left 0, a negative dx moves Left to -6; moving
                    // the pointer back past the anchor reverses the direction.
                    this.__main_image1.Left = (int)(((this.__main_image1.Left / fixX) - 6f) * fixX);
                    if ((this.__main_image1.Left / fixX) < -1000f)
                    {
                        this.__main_image1.Left = -1000;
                    }
                }
                else if (((dx == "") ? 0 : ((int)double.Parse(dx, cul))) > 0)
                {
                    this.__main_image1.Left = (int)(((this.__main_image1.Left / fixX) + 6f) * fixX);
                    if ((this.__main_image1.Left / fixX) > 10f)
                    {
                        this.__main_image1.Left = 10;
                    }
                }
                // The vertical axis follows the same step and clamping as the horizontal one.
                if (((dy == "") ? 0 : ((int)double.Parse(dy, cul))) < 0)
                {
                    this.__main_image1.Top = (int)(((this.__main_image1.Top / fixY) - 6f) * fixY);
                    if ((this.__main_image1.Top / fixY) < -1000f)
                    {
                        this.__main_image1.Top = -1000;
                    }
                }
                else if (((dy == "") ? 0 : ((int)double.Parse(dy, cul))) > 0)
                {
                    this.__main_image1.Top = (int)(((this.__main_image1.Top / fixY) + 6f) * fixY);
                    if ((this.__main_image1.Top / fixY) > 10f)
                    {
                        this.__main_image1.Top = 10;
                    }
                }
                return "";
            }
            catch (Exception exception)
            {
                ShowError(exception, "__main_mousemoveevent_newevent");
                return "";
            }
        }

        /// <summary>
        /// Runs the context menu choice: "Zoom In (+)" calls __main_zoom with "I" and "Zoom Out
        /// (-)" with "O"; any other text does nothing.
        /// </summary>
        private string __main_context1_click()
        {
            try
            {
                bool matched = false;
                string selectedText = this.__main_context1.SelectedText;
                // The loop runs at most twice: a match or any non-empty text breaks on the first
                // pass, and empty text is replaced with "0", which breaks on the second.
                while (true)
                {
                    if (selectedText == "Zoom In (+)")
                    {
                        this.__main_zoom("I");
                        matched = true;
                    }
                    else if (selectedText == "Zoom Out (-)")
                    {
                        this.__main_zoom("O");
                        matched = true;
                    }
                    if (matched || !(selectedText == ""))
                    {
                        break;
                    }
                    selectedText = "0";
                }
                return "";
            }
            catch (Exception exception)
            {
                ShowError(exception, "__main_context1_click");
                return "";
            }
        }

        /// <summary>
        /// Switches the three-day panel between two layouts. With "On" the day images are stacked
        /// vertically, each label sits to the right of its image, left-aligned, with a visible
        /// description below it; any other value puts the three days side by side at fixed pixel
        /// positions, centered, with the descriptions hidden.
        /// </summary>
        private string __main_wvga(string var__main_onoff)
        {
            try
            {
                if (this.LCompareEqual(var__main_onoff, "On"))
                {
                    // The alignment helper takes the controls looked up by their form name "main"
                    // and control name, not the fields used below.
                    this.__main_flb2.TextAlignment((Control)this.CEnhancedObject.GetControlStringOrRef("main", "LabelDay1"), this.__main_flb2.alLeft);
                    this.__main_flb2.TextAlignment((Control)this.CEnhancedObject.GetControlStringOrRef("main", "LabelDay2"), this.__main_flb2.alLeft);
                    this.__main_flb2.TextAlignment((Control)this.CEnhancedObject.GetControlStringOrRef("main", "LabelDay3"), this.__main_flb2.alLeft);
                    // Order matters here: image 2 is placed from image 1 and image 3 from image 2,
                    // and every label and description column comes from label 1, so label 1 must
                    // be positioned first.
                    this.__main_imageday2.Top = (int)(((this.__main_imageday1.Top / fixY) + (this.__main_imageday1.Height / fixY) + 5f) * fixY);
                    this.__main_imageday2.Left = (int)((this.__main_imageday1.Left / fixX) * fixX);
                    this.__main_imageday3.Top = (int)(((this.__main_imageday2.Top / fixY) + (this.__main_imageday2.Height / fixY) + 5f) * fixY);
                    this.__main_imageday3.Left = (int)((this.__main_imageday1.Left / fixX) * fixX);
                    // Each label is 20 units below the top of its image, and each description 25
                    // units below its label.
                    this.__main_labelday1.Top = (int)(((this.__main_imageday1.Top / fixY) + 20f) * fixY);
                    this.__main_labelday1.Left = (int)(((this.__main_imageday1.Left / fixX) + (this.__main_imageday1.Width / fixX) + 10f) * fixX);
                    this.__main_labelday2.Top = (int)(((this.__main_imageday2.Top / fixY) + 20f) * fixY);
                    this.__main_labelday2.Left = (int)((this.__main_labelday1.Left / fixX) * fixX);
                    this.__main_labelday3.Top = (int)(((this.__main_imageday3.Top / fixY) + 20f) * fixY);
                    this.__main_labelday3.Left = (int)((this.__main_labelday1.Left / fixX) * fixX);
                    this.__main_labelday1.Width = 200;
                    this.__main_labelday2.Width = 180;
                    this.__main_labelday3.Width = 180;
                    this.__main_labelday1desc.Visible = bool.Parse("true".ToLower(cul));
                    this.__main_labelday1desc.Left = (int)((this.__main_labelday1.Left / fixX) * fixX);
                    this.__main_labelday1desc.Top = (int)(((this.__main_labelday1.Top / fixY) + 25f) * fixY);
                    this.__main_labelday2desc.Visible = bool.Parse("true".ToLower(cul));
                    this.__main_labelday2desc.Left = (int)((this.__main_labelday1.Left / fixX) * fixX);
                    this.__main_labelday2desc.Top = (int)(((this.__main_labelday2.Top / fixY) + 25f) * fixY);
                    this.__main_labelday3desc.Visible = bool.Parse("true".ToLower(cul));
                    this.__main_labelday3desc.Left = (int)((this.__main_labelday1.Left / fixX) * fixX);
                    this.__main_labelday3desc.Top = (int)(((this.__main_labelday3.Top / fixY) + 25f) * fixY);
                }
                else
                {
                    // This layout uses fixed pixel values for Left, Top and Width, so they are not
                    // scaled by fixX or fixY.
                    this.__main_imageday2.Top = (int)((this.__main_imageday1.Top / fixY) * fixY);
                    this.__main_imageday2.Left = 190;
                    this.__main_imageday3.Top = (int)((this.__main_imageday1.Top / fixY) * fixY);
                    this.__main_imageday3.Left = 340;
                    this.__main_labelday1.Top = 372;
                    this.__main_labelday1.Left = 30;
                    this.__main_labelday2.Top = (int)((this.__main_labelday1.Top / fixY) * fixY);
                    this.__main_labelday2.Left = 174;
                    this.__main_labelday3.Top = (int)((this.__main_labelday1.Top / fixY) * fixY);
                    this.__main_labelday3.Left = 320;
                    this.__main_labelday1.Width = 130;
                    this.__main_labelday2.Width = 130;
                    this.__main_labelday3.Width = 130;
                    this.__main_flb2.TextAlignment((Control)this.CEnhancedObject.GetControlStringOrRef("main", "LabelDay1"), this.__main_flb2.alCenter);
                    this.__main_flb2.TextAlignment((Control)this.CEnhancedObject.GetControlStringOrRef("main", "LabelDay2"), this.__main_flb2.alCenter);
                    this.__main_flb2.TextAlignment((Control)this.CEnhancedObject.GetControlStringOrRef("main", "LabelDay3"), this.__main_flb2.alCenter);
                    this.__main_labelday1desc.Visible = bool.Parse("false".ToLower(cul));
                    this.__main_labelday2desc.Visible = bool.Parse("false".ToLower(cul));
                    this.__main_labelday3desc.Visible = bool.Parse("false".ToLower(cul));
                }
                return "";
            }
            catch (Exception exception)
            {
                ShowError(exception, "__main_wvga");
                return "";
            }
        }

        /// <summary>
        /// Starts a manual update only when __main_wifi returns "true": the current download type
        /// is mapped to the value stored in var__main_i, and __main_timer1 is enabled.
        /// </summary>
        private string __main_ibuttonupdate_click()
        {
            try
            {
                if (this.__main_wifi() == "true")
                {
                    // Type "2" maps to 1 and "4" to 3; types "5", "6" and "15" map to themselves.
                    // Any other type leaves var__main_i unchanged, but the timer is still enabled.
                    if (this.LCompareEqual(this.var__main_downloadtype, "2"))
                    {
                        this.var__main_i = "1";
                    }
                    else if (this.LCompareEqual(this.var__main_downloadtype, "4"))
                    {
                        this.var__main_i = "3";
                    }
                    else if (this.LCompareEqual(this.var__main_downloadtype, "5"))
                    {
                        this.var__main_i = "5";
                    }
                    else if (this.LCompareEqual(this.var__main_downloadtype, "6"))
                    {
                        this.var__main_i = "6";
                    }
                    else if (this.LCompareEqual(this.var__main_downloadtype, "15"))
                    {
                        this.var__main_i = "15";
                    }
                    this.__main_timer1.Enabled = bool.Parse("true".ToLower(cul));
                }
                return "";
            }
            catch (Exception exception)
            {
                ShowError(exception, "__main_ibuttonupdate_click");
                return "";
            }
        }

        /// <summary>
        /// Builds the merged wind map. The cached wind_map.png is cropped from (3, 48) onto a
        /// 450x418 canvas, the bundled alpha image is cropped from (1, 48) onto a 151x418 canvas,
        /// and both are alpha-blended onto the cached base map, which is saved as
        /// wind_map_merged.png before __main_set_image_size displays it.
        /// </summary>
        private string __main_merge_wind_png()
        {
            try
            {
                // __main_bitmapex3 is reused for all three source images, and each Create1
                // replaces the previous one, so every draw must finish before the next load.
                this.__main_bitmapex1.Create2(450, 418);
                this.__main_bitmapex3.Create1(this.var__main_cachepath + "wind_map.png");
                if (this.htControls["__main_drawer"]!=null)
                {
                    CEnhancedObject.htShemotAzamim.Remove(this.htControls["__main_drawer"]);
                }
                // The drawer paints into __main_bitmapex1; the old drawer is removed from the
                // registry first so it does not keep an entry after being replaced.
                this.__main_drawer = new DrawerEx(this.__main_bitmapex1.Value);
                this.htControls["__main_drawer"] = this.__main_drawer;
                CEnhancedObject.htShemotAzamim[this.__main_drawer] = "__main_drawer";
                if (this.htControls["__main_srcrec"] != null)
                {
                    CEnhancedObject.htShemotAzamim.Remove(this.htControls["__main_srcrec"]);
                }
                // The source rectangle starts at (3, 48) but keeps the full image width and
                // height; the destination below fixes the output size at 450x418.
                this.__main_srcrec = new RectangleEx(3, 48, this.__main_bitmapex3.Width, this.__main_bitmapex3.Height);
                this.htControls["__main_srcrec"] = this.__main_srcrec;
                CEnhancedObject.htShemotAzamim[this.__main_srcrec] = "__main_srcrec";
                if (this.htControls["__main_dstrec"] != null)
                {
                    CEnhancedObject.htShemotAzamim.Remove(this.htControls["__main_dstrec"]);
                }
                this.__main_dstrec = new RectangleEx(0, 0, 450, 418);
                this.htControls["__main_dstrec"] = this.__main_dstrec;
                CEnhancedObject.htShemotAzamim[this.__main_dstrec] = "__main_dstrec";
                this.__main_drawer.DrawImage(this.__main_bitmapex3.Value, this.__main_srcrec.Value, this.__main_dstrec.Value, bool.Parse("false".ToLower(cul)));
                // The second canvas is 151 wide and the same 418 high, and is passed as the third
                // argument of the blend below.
                this.__main_bitmapex2.Create2(151, 418);
                this.__main_bitmapex3.Create1(this.b4pdir + @"\images\wind_map_Alpha.png");
                if (this.htControls["__main_drawer"]!=null)
                {
                    CEnhancedObject.htShemotAzamim.Remove(this.htControls["__main_drawer"]);
                }
                this.__main_drawer = new DrawerEx(this.__main_bitmapex2.Value);
                this.htControls["__main_drawer"] = this.__main_drawer;
                CEnhancedObject.htShemotAzamim[this.__main_drawer] = "__main_drawer";
                if (this.htControls["__main_srcrec"] != null)
                {
                    CEnhancedObject.htShemotAzamim.Remove(this.htControls["__main_srcrec"]);
                }
                this.__main_srcrec = new RectangleEx(1, 48, this.__main_bitmapex3.Width, this.__main_bitmapex3.Height);
                this.htControls["__main_srcrec"] = this.__main_srcrec;
                CEnhancedObject.htShemotAzamim[this.__main_srcrec] = "__main_srcrec";
                if (this.htControls["__main_dstrec"] != null)
                {
                    CEnhancedObject.htShemotAzamim.Remove(this.htControls["__main_dstrec"]);
                }
                this.__main_dstrec = new RectangleEx(0, 0, 151, 418);
                this.htControls["__main_dstrec"] = this.__main_dstrec;
                CEnhancedObject.htShemotAzamim[this.__main_dstrec] = "__main_dstrec";
                this.__main_drawer.DrawImage(this.__main_bitmapex3.Value, this.__main_srcrec.Value, this.__main_dstrec.Value, bool.Parse("false".ToLower(cul)));
                // The base map becomes the blend target; the source rectangle covers the whole
                // 450x418 wind canvas, placed at (0, 0).
                this.__main_bitmapex3.Create1(this.var__main_cachepath + "map_singapore2.jpg");
                if (this.htControls["__main_srcrec"]!=null)
                {
                    CEnhancedObject.htShemotAzamim.Remove(this.htControls["__main_srcrec"]);
                }
                this.__main_srcrec = new RectangleEx(0, 0, this.__main_bitmapex1.Width, this.__main_bitmapex1.Height);
                this.htControls["__main_srcrec"] = this.__main_srcrec;
                CEnhancedObject.htShemotAzamim[this.__main_srcrec] = "__main_srcrec";
                this.__main_bitmapex3.AlphaPixelBlend(this.__main_bitmapex1.Value, this.__main_srcrec.Value, this.__main_bitmapex2.Value, 0, 0, bool.Parse("true".ToLower(cul)), -16777216);
                // The merged result is written back into the cache folder, where
                // __main_set_image_size is called next.
                this.__main_bitmapex3.SaveImage(this.var__main_cachepath + "wind_map_merged.png", "");
                this.__main_set_image_size();
                return "";
            }
            catch (Exception exception)
            {
                ShowError(exception, "__main_merge_wind_png");
                return "";
            }
        }

        /// <summary>
        /// Switches the main view to the 12-hour forecast: it sets page "2", the title, the cached
        /// image name and download type "4", shows the cached image or a blank one, fills the two
        /// labels and shows __main_form1.
        /// </summary>
        private string __main_mnu12hrs_click()
        {
            try
            {
                this.var__main_gpage = "2";
                // bool.Parse("true") selects the wait cursor; the matching call below with "false"
                // restores the default.
                Cursor.Current = bool.Parse("true".ToLower(cul)) ? Cursors.WaitCursor : Cursors.Default;
                this.__main_labeltitle.Text = "12 Hours Forecast";
                this.var__main_gimage = "12hrs.jpg";
                this.var__main_downloadtype = "4";
                // File.Exists returns a bool, turned into text and compared to "true"; if no
                // cached image exists the picture is cleared with an empty bitmap string.
                if (File.Exists(Path.Combine(this.b4pdir, this.var__main_cachepath + this.var__main_gimage)).ToString(cul).ToLower(cul).Equals("true"))
                {
                    this.__main_set_image_size();
                }
                else
                {
                    this.__main_image1.MyBitmap = this.Other.GetBitmapFromString("");
                    this.__main_image1.Refresh();
                }
                this.__main_label1.Text = this.var__main_gfromdt12hrs;
                // The stored update value is a tick count turned into a DateTime and printed with
                // the shared date and time formats; an empty value gives tick 0, the minimum
                // DateTime.
                this.__main_label2.Text = "Last Update: " + new DateTime((this.var__main_glastupd12hrs == "") ? 0 : ((long)double.Parse(this.var__main_glastupd12hrs, cul))).ToString(this.dateFormat, cul) + " " + new DateTime((this.var__main_glastupd12hrs == "") ? 0 : ((long)double.Parse(this.var__main_glastupd12hrs, cul))).ToString(this.timeFormat, cul);
                Cursor.Current = bool.Parse("false".ToLower(cul)) ? Cursors.WaitCursor : Cursors.Default;
                this.__main_form1.show();
                return "";
            }
            catch (Exception exception)
            {
                ShowError(exception, "__main_mnu12hrs_click");
                return "";
            }
        }

        /// <summary>
        /// Reads the config file, which holds a 16-bit key length, the key bytes, a 16-bit data
        /// length and the encrypted bytes, in that order. It then decrypts the data with
        /// __main_tripledes using the stored key and returns the plain text, or an empty string on
        /// any error.
        /// </summary>
        private string __main_decrypt()
        {
            string keyLength;
            string dataLength;
            string plainText;
            try
            {
                // OpenOrCreate means a missing config file is created empty; the first ReadInt16
                // then fails and control goes to the catch.
                this.htStreams.Add("_main_c2", new CStreamRandom(Path.Combine(this.b4pdir, this.var__main_configfile), FileMode.OpenOrCreate, FileAccess.ReadWrite));
                if (this.htControls["__main_bin"]!=null)
                {
                    CEnhancedObject.htShemotAzamim.Remove(this.htControls["__main_bin"]);
                }
                this.__main_bin = new BinaryFile.BinaryFile((Stream)this.htStreams["_main_c2"], bool.Parse("true".ToLower(cul)));
                this.htControls["__main_bin"] = this.__main_bin;
                CEnhancedObject.htShemotAzamim[this.__main_bin] = "__main_bin";
                // Lengths are signed 16-bit values; a negative one throws when the array is
                // allocated.
                keyLength = this.__main_bin.ReadInt16().ToString(cul);
                this.var__main_storedkey = new byte[(keyLength == "") ? 0 : ((int)double.Parse(keyLength, cul))];
                this.__main_bin.ReadBytes((byte[])this.var__main_storedkey, (keyLength == "") ? 0 : ((int)double.Parse(keyLength, cul)));
                dataLength = this.__main_bin.ReadInt16().ToString(cul);
                this.var__main_storedcode = new byte[(dataLength == "") ? 0 : ((int)double.Parse(dataLength, cul))];
                this.__main_bin.ReadBytes((byte[])this.var__main_storedcode, (dataLength == "") ? 0 : ((int)double.Parse(dataLength, cul)));
                // The file is closed and its stream entry removed before decrypting, so the file
                // is released even if decryption throws.
                if (this.htStreams.Contains("_main_c2"))
                {
                    ((IStream)this.htStreams["_main_c2"]).Close();
                    this.htStreams.Remove("_main_c2");
                    GC.Collect();
                }
                // The key read from the file replaces the cipher's key for this and any later
                // call.
                this.__main_tripledes.Key = (byte[])this.var__main_storedkey;
                plainText = this.__main_tripledes.DecryptString((byte[])this.var__main_storedcode);
                return plainText;
            }
            catch (Exception exception)
            {
                // A short file leaves the stream open, which would keep proxy.txt from being written.
                if (this.htStreams.Contains("_main_c2"))
                {
                    ((IStream)this.htStreams["_main_c2"]).Close();
                    this.htStreams.Remove("_main_c2");
                }
                ShowError(exception, "__main_decrypt");
                return "";
            }
        }
    }
}
