/*
 * Drives a step-by-step download sequence from a timer and fills the main weather screen from the
 * parsed forecast arrays. The tick handler reads the string step counter var__main_i to choose
 * which URL to hand to __main_downloadfileasync, and sets var__main_downloadtype for some steps.
 * The update method reads var__main_arr12hforecast, var__main_arr3days, var__main_gpsi and
 * var__main_glastupdtoday into labels and images. Every method returns an empty string and sends
 * any exception to ShowError along with its own name.
 */
using System;

using System.IO;
using System.Windows.Forms;

using System.Drawing;

using Dbasic.EnhancedControls;


namespace Dbasic
{
	public partial class b4p
	{

		private string __main_timer1_tick()
		{
			try
			{
				// The timer is stopped at the start of every tick, so a step runs once per tick;
				// it is started again here only when a cached map lets the step be skipped.
				__main_timer1.Enabled = bool.Parse("false".ToLower(cul));
				System.Windows.Forms.Cursor.Current = bool.Parse("true".ToLower(cul)) ? System.Windows.Forms.Cursors.WaitCursor : System.Windows.Forms.Cursors.Default;


				// Any value of var__main_i not matched below, such as "0", "7" or "11", does
				// nothing and leaves the timer stopped.
				if (LCompareEqual(var__main_i, "1"))
				{

					// Comparing the lowered bool text with "false" is the same as testing that the
					// cached map file does not exist.
					if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_cachepath + "map_singapore1.jpg")).ToString(cul).ToLower(cul) == "false")
					{
						var__main_downloadtype = "1";
						__main_downloadfileasync(var__main_url_3hrs_map);
					}
					else
					{
						// The map is already cached, so the counter moves from "1" to "2" and the
						// restarted timer runs the nowcast step on its next tick.
						var__main_i = ((var__main_i == "" ? 0 : double.Parse(var__main_i, cul)) + 1).ToString(cul);
						__main_timer1.Enabled = bool.Parse("true".ToLower(cul));
					}

				}
				else if (LCompareEqual(var__main_i, "2"))
				{

					__main_downloadfileasync(var__main_url_3hrs_nowcast);
					// After this download starts, the counter goes back to "0", which ends the
					// sequence in this handler.
					var__main_i = "0";

				}
				else if (LCompareEqual(var__main_i, "3"))
				{

					if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__main_cachepath + "map_singapore2.jpg")).ToString(cul).ToLower(cul) == "false")
					{
						var__main_downloadtype = "3";
						__main_downloadfileasync(var__main_url_12hrs_map);
					}
					else
					{
						// Same skip as step 1: "3" becomes "4" and the timer restarts for the
						// 12-hour nowcast step.
						var__main_i = ((var__main_i == "" ? 0 : double.Parse(var__main_i, cul)) + 1).ToString(cul);
						__main_timer1.Enabled = bool.Parse("true".ToLower(cul));
					}

				}
				else if (LCompareEqual(var__main_i, "4"))
				{

					__main_downloadfileasync(var__main_url_12hrs_nowcast);
					var__main_i = "0";

				}
				else if (LCompareEqual(var__main_i, "5"))
				{

					__main_downloadfileasync(var__main_url_weather_radar);
					var__main_i = "0";

				}
				else if (LCompareEqual(var__main_i, "6"))
				{

					__main_downloadfileasync(var__main_url_rain_area);
					var__main_i = "0";

				}
				else if (LCompareEqual(var__main_i, "8"))
				{

					__main_downloadfileasync(var__main_url_3days_nowcast);
					// Unlike the steps that reset to "0", this step moves the counter to "9" but
					// does not restart the timer, so the next step waits for whatever enables the
					// timer again.
					var__main_i = ((var__main_i == "" ? 0 : double.Parse(var__main_i, cul)) + 1).ToString(cul);

				}
				else if (LCompareEqual(var__main_i, "9"))
				{

					var__main_downloadtype = "9";
					__main_downloadfileasync(var__main_url_psi);
					// Counter moves from "9" to "10".
					var__main_i = ((var__main_i == "" ? 0 : double.Parse(var__main_i, cul)) + 1).ToString(cul);

				}
				else if (LCompareEqual(var__main_i, "10"))
				{

					var__main_downloadtype = "10";
					__main_downloadfileasync(var__main_url_forecast);
					var__main_i = "0";

				}
				else if (LCompareEqual(var__main_i, "15"))
				{

					__main_downloadfileasync(var__main_url_wsg_data);
					// Counter moves from "15" to "16".
					var__main_i = ((var__main_i == "" ? 0 : double.Parse(var__main_i, cul)) + 1).ToString(cul);

				}
				else if (LCompareEqual(var__main_i, "16"))
				{

					var__main_downloadtype = "16";
					__main_downloadfileasync(var__main_url_wind_map);
					var__main_i = "0";

				}


				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_timer1_tick");
				return "";
			}
		}



		private string __main_updatemainscreen()
		{
			string forecast;
			string humidity;
			string highTide;
			string day1Name;
			string day1Temp;
			string day2Name;
			string day2Temp;
			string day3Name;
			string day3Temp;
			string day1Desc;
			string day2Desc;
			string day3Desc;
			string day1Icon;
			string day2Icon;
			string day3Icon;
			try
			{
				// Column 1 of row 1 holds a temperature range string. The low is taken from
				// characters 0-1 and the high from characters 5-6, so for "23 - 31" the high is
				// "31" and the low is "23". Other layouts give wrong digits.
				__main_labelhi.Text = "Hi: " + this.Other.SubString((((string[,])var__main_arr12hforecast)[1,1]) == null ? "" : (((string[,])var__main_arr12hforecast)[1,1]), 5, 2) + "°C";
				__main_labello.Text = "Lo: " + this.Other.SubString((((string[,])var__main_arr12hforecast)[1,1]) == null ? "" : (((string[,])var__main_arr12hforecast)[1,1]), 0, 2) + "°C";

				// "N/A" is shown as text and skips the color choice below, so the label keeps its
				// previous color.
				__main_labelpsi.Text = "PSI: " + var__main_gpsi;
				if (!LCompareEqual(var__main_gpsi, "N/A"))
				{
					// An empty PSI string counts as 0. A PSI above 100 gets one color and 100 or
					// below gets the other, so "101" and "100" fall on different sides.
					if ((var__main_gpsi == "" ? 0 : double.Parse(var__main_gpsi, cul)) > 100)
					{
						__main_labelpsi.ForeColor = System.Drawing.Color.FromArgb(unchecked((int)4294901760));
					}
					else
					{
						__main_labelpsi.ForeColor = System.Drawing.Color.FromArgb(unchecked((int)4278222848));
					}
				}


				__main_labelfc.Text = "Forecast: " + ((forecast = ((string[,])var__main_arr12hforecast)[1,0]) == null ? "" : forecast);
				// Row 1 holds the 12-hour fields: column 0 forecast, 2 humidity and 3 high tide.
				// For example, "75 percent" is shown as "75%".
				__main_labelrh.Text = "Relative Humidity: " + ((humidity = ((string[,])var__main_arr12hforecast)[1,2]) == null ? "" : humidity).Replace(" percent", "%");
				__main_labelht.Text = "High Tide: " + ((highTide = ((string[,])var__main_arr12hforecast)[1,3]) == null ? "" : highTide);
				// The stored value is a tick count parsed as a double and cast to long. An empty
				// string gives 0 ticks, which is DateTime.MinValue.
				__main_labellastupdated.Text = "Last Updated: " + new DateTime((long)(var__main_glastupdtoday == "" ? 0 : double.Parse(var__main_glastupdtoday, cul))).ToString(dateFormat, cul) + " " + new DateTime((long)(var__main_glastupdtoday == "" ? 0 : double.Parse(var__main_glastupdtoday, cul))).ToString(timeFormat, cul);

				// Rows 0 to 2 of var__main_arr3days are the three days: column 0 name, 1 icon
				// file, 2 description, 3 temperature. Null cells become empty text.
				__main_labelday1.Text = ((day1Name = ((string[,])var__main_arr3days)[0,0]) != null ? day1Name : "") + " " + ((day1Temp = ((string[,])var__main_arr3days)[0,3]) == null ? "" : day1Temp);
				__main_labelday2.Text = ((day2Name = ((string[,])var__main_arr3days)[1,0]) != null ? day2Name : "") + " " + ((day2Temp = ((string[,])var__main_arr3days)[1,3]) == null ? "" : day2Temp);
				__main_labelday3.Text = ((day3Name = ((string[,])var__main_arr3days)[2,0]) != null ? day3Name : "") + " " + ((day3Temp = ((string[,])var__main_arr3days)[2,3]) == null ? "" : day3Temp);

				__main_labelday1desc.Text = ((day1Desc = ((string[,])var__main_arr3days)[0,2]) == null ? "" : day1Desc);
				__main_labelday2desc.Text = ((day2Desc = ((string[,])var__main_arr3days)[1,2]) == null ? "" : day2Desc);
				__main_labelday3desc.Text = ((day3Desc = ((string[,])var__main_arr3days)[2,2]) == null ? "" : day3Desc);


				// A null or empty icon cell is overwritten in the shared array with "na.png", so
				// later readers of the array also see the placeholder.
				if (LCompareEqual((((string[,])var__main_arr3days)[0,1]) == null ? "" : (((string[,])var__main_arr3days)[0,1]), ""))
				{
					((string[,])var__main_arr3days)[0,1] = "na.png";
				}
				if (LCompareEqual((((string[,])var__main_arr3days)[1,1]) == null ? "" : (((string[,])var__main_arr3days)[1,1]), ""))
				{
					((string[,])var__main_arr3days)[1,1] = "na.png";
				}
				if (LCompareEqual((((string[,])var__main_arr3days)[2,1]) == null ? "" : (((string[,])var__main_arr3days)[2,1]), ""))
				{
					((string[,])var__main_arr3days)[2,1] = "na.png";
				}

				// Each icon is loaded from the images folder under b4pdir, using the file name
				// from column 1.
				__main_imageday1.MyBitmap = this.Other.GetBitmapFromString(b4pdir + "\\images\\" + ((day1Icon = ((string[,])var__main_arr3days)[0,1]) == null ? "" : day1Icon));
				__main_imageday2.MyBitmap = this.Other.GetBitmapFromString(b4pdir + "\\images\\" + ((day2Icon = ((string[,])var__main_arr3days)[1,1]) == null ? "" : day2Icon));
				__main_imageday3.MyBitmap = this.Other.GetBitmapFromString(b4pdir + "\\images\\" + ((day3Icon = ((string[,])var__main_arr3days)[2,1]) == null ? "" : day3Icon));


				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_updatemainscreen");
				return "";
			}
		}



		/// <summary>
		/// Closes the map form, which leaves the main form in view.
		/// </summary>
		private string __main_ibuttonback_click()
		{
			try
			{
				// The back button's only action is closing the map form.
				__main_form1.close();


				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "__main_ibuttonback_click");
				return "";
			}
		}

	}
}
