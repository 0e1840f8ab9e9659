/*
 * Builds the entire user interface and the name-based dispatch table in one method, `initialize`.
 * First it maps 57 string keys in `htSubs`, each identical to a method name, to delegates over
 * those methods. Then it creates three forms, `__main_frmmain`, `__main_form1` and
 * `__main_frmabt`, along with every panel, label, text box, check box, button, image, timer and
 * menu they hold. Each control is given a `name` equal to its field name and is stored in
 * `htControls` under that same string, so both tables can be looked up by name. Parents are always
 * created before the children placed in them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dbasic {
    public partial class b4p {

		/// <summary>
		/// Runs straight through with no branches or loops, so calling it a second time repeats
		/// every `Add` on `htSubs` and `htControls` with the same keys. It depends on both tables
		/// and all the `__main_` fields already existing. Controls are placed with absolute `Left`,
		/// `Top`, `Width` and `Height` values relative to their parent, and colours are given as
		/// packed ARGB integers passed to `Color.FromArgb`.
		/// </summary>
		private void initialize() {
			// Each entry pairs a key with a delegate over the method of exactly that name. A
			// `del0` or `del1` wrapper only compiles when its type's signature matches the method,
			// so changing a method's parameters means changing which wrapper it gets here. Handler
			// keys for controls are the control's name plus an event suffix, such as
			// "__main_timer1" and "__main_timer1_tick", and that pairing exists only in these
			// strings.
			htSubs.Add("__main_ibuttonback_click", new del0(__main_ibuttonback_click));
			htSubs.Add("__main_updatemainscreen", new del0(__main_updatemainscreen));
			htSubs.Add("__main_timer1_tick", new del0(__main_timer1_tick));
			htSubs.Add("__main_getwlanstate", new del0(__main_getwlanstate));
			htSubs.Add("__main_saveconfig2", new del0(__main_saveconfig2));
			htSubs.Add("__main_mnuproxy_click", new del0(__main_mnuproxy_click));
			htSubs.Add("__main_timerscroll_tick", new del0(__main_timerscroll_tick));
			// This is the first entry using `del1` instead of `del0`. Each method in the list is
			// wrapped in whichever of the two delegate types fits its signature.
			htSubs.Add("__main_zoom", new del1(__main_zoom));
			htSubs.Add("__main_mnuexit_click", new del0(__main_mnuexit_click));
			htSubs.Add("__main_trim", new del1(__main_trim));
			htSubs.Add("__main_bok_click", new del0(__main_bok_click));
			htSubs.Add("__main_encrypt", new del1(__main_encrypt));
			htSubs.Add("__main_mnuwvgascr_click", new del0(__main_mnuwvgascr_click));
			htSubs.Add("__main_downloadfileasync", new del1(__main_downloadfileasync));
			htSubs.Add("__main_getwsgdata", new del1(__main_getwsgdata));
			htSubs.Add("__main_request_response", new del0(__main_request_response));
			htSubs.Add("__main_response_stream", new del0(__main_response_stream));
			htSubs.Add("__main_app_closing", new del0(__main_app_closing));
			htSubs.Add("__main_get12hrsoutlook", new del1(__main_get12hrsoutlook));
			htSubs.Add("__main_timer2_tick", new del0(__main_timer2_tick));
			htSubs.Add("__main_get3hrslocarr", new del1(__main_get3hrslocarr));
			htSubs.Add("__main_rtrim", new del1(__main_rtrim));
			htSubs.Add("__main_wifi", new del0(__main_wifi));
			htSubs.Add("__main_mnuupdate_click", new del0(__main_mnuupdate_click));
			htSubs.Add("__main_loadconfig2", new del0(__main_loadconfig2));
			htSubs.Add("__main_get3daysoutlook", new del1(__main_get3daysoutlook));
			htSubs.Add("__main_frmmain_close", new del0(__main_frmmain_close));
			htSubs.Add("__main_merge_data_to_map", new del1(__main_merge_data_to_map));
			htSubs.Add("__main_ibuttonnext_click", new del0(__main_ibuttonnext_click));
			htSubs.Add("__main_savecache", new del1(__main_savecache));
			htSubs.Add("__main_getmappedimg", new del1(__main_getmappedimg));
			htSubs.Add("__main_mousedownevent_newevent", new del0(__main_mousedownevent_newevent));
			htSubs.Add("__main_mnurain_click", new del0(__main_mnurain_click));
			htSubs.Add("__main_mnuwind_click", new del0(__main_mnuwind_click));
			htSubs.Add("__main_ibuttonprev_click", new del0(__main_ibuttonprev_click));
			htSubs.Add("__main_mnuradar_click", new del0(__main_mnuradar_click));
			htSubs.Add("__main_mnuabout_click", new del0(__main_mnuabout_click));
			htSubs.Add("__main_set_image_size", new del0(__main_set_image_size));
			htSubs.Add("__main_app_start", new del0(__main_app_start));
			htSubs.Add("__main_decrypt", new del0(__main_decrypt));
			htSubs.Add("__main_mnu12hrs_click", new del0(__main_mnu12hrs_click));
			htSubs.Add("__main_merge_wind_png", new del0(__main_merge_wind_png));
			htSubs.Add("__main_ibuttonupdate_click", new del0(__main_ibuttonupdate_click));
			htSubs.Add("__main_wvga", new del1(__main_wvga));
			htSubs.Add("__main_context1_click", new del0(__main_context1_click));
			htSubs.Add("__main_mousemoveevent_newevent", new del0(__main_mousemoveevent_newevent));
			htSubs.Add("__main_getheader", new del1(__main_getheader));
			htSubs.Add("__main_loadcache", new del1(__main_loadcache));
			htSubs.Add("__main_setoptimizezoom", new del0(__main_setoptimizezoom));
			htSubs.Add("__main_getpsi", new del1(__main_getpsi));
			htSubs.Add("__main_bcancel_click", new del0(__main_bcancel_click));
			htSubs.Add("__main_changetovga", new del0(__main_changetovga));
			htSubs.Add("__main_ltrim", new del1(__main_ltrim));
			htSubs.Add("__main_mouseupevent_newevent", new del0(__main_mouseupevent_newevent));
			htSubs.Add("__main_ibuttonclose_click", new del0(__main_ibuttonclose_click));
			htSubs.Add("__main_mnu3hrs_click", new del0(__main_mnu3hrs_click));
			htSubs.Add("__main_get12hrsoutlookrss", new del1(__main_get12hrsoutlookrss));
			
			// Main form. Menus attach to it further down by its string name, and the proxy panel
			// and the forecast labels and images are added to its `Controls`.
			__main_frmmain = new Dbasic.EnhancedControls.CEnhancedForm(this);
			__main_frmmain.name = "__main_frmmain";
			__main_frmmain.Text = "Weather@SG";
			// The same packed colour value is reused below as the background of the three day
			// images and of `image2` and `image3`, so those images match the form behind them.
			__main_frmmain.BackColor = Color.FromArgb(-657956);
			// Paints the new background colour over the form's `graphics` surface, using the
			// form's `Width` and `Height` as they are at this point. If the form's size changes
			// later, this fill does not cover the new area.
			__main_frmmain.graphics.FillRectangle(new SolidBrush(__main_frmmain.BackColor), 0, 0, __main_frmmain.Width, __main_frmmain.Height);
			// Forms, panels, text boxes, check boxes, buttons, images, menus and timers all get
			// `AddEvents` in this method. Labels never do, so no label here is wired for events.
			__main_frmmain.AddEvents();
			// The key string matches the `name` assigned above. Every control in this method
			// follows this pattern, so a rename has to change the field, the `name` and this key
			// together.
			htControls.Add("__main_frmmain", __main_frmmain);
			
			// Proxy settings panel, 175 by 185, placed at (70, 215) on the main form. All of the
			// proxy controls below are positioned relative to this panel, not to the form.
			__main_panelproxy = new Dbasic.EnhancedControls.CEnhancedPanel(this);
			__main_panelproxy.name = "__main_panelproxy";
			__main_panelproxy.Left = 70;
			__main_panelproxy.Top = 215;
			__main_panelproxy.Width = 175;
			__main_panelproxy.Height = 185;
			__main_panelproxy.BackColor = Color.FromArgb(-16744320);
			__main_panelproxy.Enabled = true;
			// The panel starts hidden. Only its `Visible` flag is set here, while the controls
			// inside it are all created with `Visible = true`, so showing the panel is enough to
			// show them.
			__main_panelproxy.Visible = false;
			__main_panelproxy.AddEvents();
			__main_frmmain.Controls.Add(__main_panelproxy);
			htControls.Add("__main_panelproxy", __main_panelproxy);
			
			// Three description labels, one per forecast day, all created with `Visible = false`.
			// Their positions (125, 225), (65, 215) and (15, 209) differ from the day labels and
			// images further down.
			__main_labelday3desc = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelday3desc.name = "__main_labelday3desc";
			__main_labelday3desc.Left = 125;
			__main_labelday3desc.Top = 225;
			__main_labelday3desc.Width = 150;
			__main_labelday3desc.Height = 27;
			__main_labelday3desc.Text = "LabelDay3Desc";
			__main_labelday3desc.BackColor = Color.FromArgb(-1);
			__main_labelday3desc.ForeColor = Color.FromArgb(-16777216);
			__main_labelday3desc.Enabled = true;
			__main_labelday3desc.Visible = false;
			__main_labelday3desc.Transparent = false;
			// Builds a new `Font` from the control's current font name and style, so only the size
			// changes, here to 8. The same pattern is repeated for every control that sets a font.
			__main_labelday3desc.Font = new Font(__main_labelday3desc.Font.Name, 8, __main_labelday3desc.Font.Style);
			__main_frmmain.Controls.Add(__main_labelday3desc);
			htControls.Add("__main_labelday3desc", __main_labelday3desc);
			
			__main_labelday2desc = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelday2desc.name = "__main_labelday2desc";
			__main_labelday2desc.Left = 65;
			__main_labelday2desc.Top = 215;
			__main_labelday2desc.Width = 150;
			__main_labelday2desc.Height = 27;
			__main_labelday2desc.Text = "LabelDay2Desc";
			__main_labelday2desc.BackColor = Color.FromArgb(-1);
			__main_labelday2desc.ForeColor = Color.FromArgb(-16777216);
			__main_labelday2desc.Enabled = true;
			__main_labelday2desc.Visible = false;
			__main_labelday2desc.Transparent = false;
			__main_labelday2desc.Font = new Font(__main_labelday2desc.Font.Name, 8, __main_labelday2desc.Font.Style);
			__main_frmmain.Controls.Add(__main_labelday2desc);
			htControls.Add("__main_labelday2desc", __main_labelday2desc);
			
			__main_labelday1desc = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelday1desc.name = "__main_labelday1desc";
			__main_labelday1desc.Left = 15;
			__main_labelday1desc.Top = 209;
			__main_labelday1desc.Width = 150;
			__main_labelday1desc.Height = 27;
			__main_labelday1desc.Text = "LabelDay1Desc";
			__main_labelday1desc.BackColor = Color.FromArgb(-1);
			__main_labelday1desc.ForeColor = Color.FromArgb(-16777216);
			__main_labelday1desc.Enabled = true;
			__main_labelday1desc.Visible = false;
			__main_labelday1desc.Transparent = false;
			__main_labelday1desc.Font = new Font(__main_labelday1desc.Font.Name, 8, __main_labelday1desc.Font.Style);
			__main_frmmain.Controls.Add(__main_labelday1desc);
			htControls.Add("__main_labelday1desc", __main_labelday1desc);
			
			// This timer is created disabled, so it does not tick until something sets `Enabled`.
			// Its interval of 5000 is five times that of `timer1` (1000) and a hundred times that
			// of `timerscroll` (50).
			__main_timer2 = new Dbasic.EnhancedControls.CEnhancedTimer(this);
			__main_timer2.name = "__main_timer2";
			__main_timer2.Enabled = false;
			__main_timer2.Interval = 5000;
			__main_timer2.AddEvents();
			htControls.Add("__main_timer2", __main_timer2);
			
			// `labelday` and `labeltime` both start with empty text and share `Left` 100 and
			// `Width` 70. Stacked at `Top` 8 and 23, they sit 15 apart, matching their `Height` of
			// 15. `labelhi` and `labello` use the same stacking at `Left` 20.
			__main_labelday = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelday.name = "__main_labelday";
			__main_labelday.Left = 100;
			__main_labelday.Top = 8;
			__main_labelday.Width = 70;
			__main_labelday.Height = 15;
			__main_labelday.Text = "";
			__main_labelday.BackColor = Color.FromArgb(-1);
			__main_labelday.ForeColor = Color.FromArgb(-16777216);
			__main_labelday.Enabled = true;
			__main_labelday.Visible = true;
			__main_labelday.Transparent = false;
			__main_labelday.Font = new Font(__main_labelday.Font.Name, 8, __main_labelday.Font.Style);
			__main_frmmain.Controls.Add(__main_labelday);
			htControls.Add("__main_labelday", __main_labelday);
			
			// Port box. It starts with the text "80", while the address, user, password and domain
			// boxes all start empty.
			__main_tbproxyport = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__main_tbproxyport.name = "__main_tbproxyport";
			__main_tbproxyport.Left = 150;
			__main_tbproxyport.Top = 50;
			__main_tbproxyport.Width = 20;
			__main_tbproxyport.Text = "80";
			__main_tbproxyport.BackColor = Color.FromArgb(-1);
			__main_tbproxyport.ForeColor = Color.FromArgb(-16777216);
			__main_tbproxyport.Enabled = true;
			__main_tbproxyport.Visible = true;
			__main_tbproxyport.Height = 20;
			__main_tbproxyport.Font = new Font(__main_tbproxyport.Font.Name, 8, __main_tbproxyport.Font.Style);
			// Every text box in this method except `textbox1` is single-line.
			__main_tbproxyport.multiline = false;
			__main_tbproxyport.AddEvents();
			__main_panelproxy.Controls.Add(__main_tbproxyport);
			htControls.Add("__main_tbproxyport", __main_tbproxyport);
			
			// Address box at `Left` 80, `Width` 68, so it ends at 148. The port box begins at 150,
			// leaving a 2-pixel gap on the same row at `Top` 50.
			__main_tbproxyaddr = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__main_tbproxyaddr.name = "__main_tbproxyaddr";
			__main_tbproxyaddr.Left = 80;
			__main_tbproxyaddr.Top = 50;
			__main_tbproxyaddr.Width = 68;
			__main_tbproxyaddr.Text = "";
			__main_tbproxyaddr.BackColor = Color.FromArgb(-1);
			__main_tbproxyaddr.ForeColor = Color.FromArgb(-16777216);
			__main_tbproxyaddr.Enabled = true;
			__main_tbproxyaddr.Visible = true;
			__main_tbproxyaddr.Height = 20;
			__main_tbproxyaddr.Font = new Font(__main_tbproxyaddr.Font.Name, 8, __main_tbproxyaddr.Font.Style);
			__main_tbproxyaddr.multiline = false;
			__main_tbproxyaddr.AddEvents();
			__main_panelproxy.Controls.Add(__main_tbproxyaddr);
			htControls.Add("__main_tbproxyaddr", __main_tbproxyaddr);
			
			// Caption for the address and port row. It spans 5 to 85 horizontally, so its right
			// end overlaps the start of the address box at 80.
			__main_labelproxyaddr = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelproxyaddr.name = "__main_labelproxyaddr";
			__main_labelproxyaddr.Left = 5;
			__main_labelproxyaddr.Top = 50;
			__main_labelproxyaddr.Width = 80;
			__main_labelproxyaddr.Height = 20;
			__main_labelproxyaddr.Text = "Address / Port:";
			__main_labelproxyaddr.BackColor = Color.FromArgb(-1);
			__main_labelproxyaddr.ForeColor = Color.FromArgb(-16777216);
			__main_labelproxyaddr.Enabled = true;
			__main_labelproxyaddr.Visible = true;
			__main_labelproxyaddr.Transparent = false;
			__main_labelproxyaddr.Font = new Font(__main_labelproxyaddr.Font.Name, 8, __main_labelproxyaddr.Font.Style);
			__main_panelproxy.Controls.Add(__main_labelproxyaddr);
			htControls.Add("__main_labelproxyaddr", __main_labelproxyaddr);
			
			// The OK and Cancel buttons share `Top` 160 and `Width` 55. They start at `Left` 25
			// and 95, leaving 15 pixels between them. `bok_click` and `bcancel_click` are
			// registered in `htSubs` above.
			__main_bok = new Dbasic.EnhancedControls.CEnhancedButton(this);
			__main_bok.name = "__main_bok";
			__main_bok.Left = 25;
			__main_bok.Top = 160;
			__main_bok.Width = 55;
			__main_bok.Height = 20;
			__main_bok.Text = "OK";
			__main_bok.BackColor = Color.FromArgb(-2830136);
			__main_bok.ForeColor = Color.FromArgb(-16777216);
			__main_bok.Enabled = true;
			__main_bok.Visible = true;
			__main_bok.Font = new Font(__main_bok.Font.Name, 8, __main_bok.Font.Style);
			__main_bok.AddEvents();
			__main_panelproxy.Controls.Add(__main_bok);
			htControls.Add("__main_bok", __main_bok);
			
			__main_bcancel = new Dbasic.EnhancedControls.CEnhancedButton(this);
			__main_bcancel.name = "__main_bcancel";
			__main_bcancel.Left = 95;
			__main_bcancel.Top = 160;
			__main_bcancel.Width = 55;
			__main_bcancel.Height = 20;
			__main_bcancel.Text = "Cancel";
			__main_bcancel.BackColor = Color.FromArgb(-2830136);
			__main_bcancel.ForeColor = Color.FromArgb(-16777216);
			__main_bcancel.Enabled = true;
			__main_bcancel.Visible = true;
			__main_bcancel.Font = new Font(__main_bcancel.Font.Name, 8, __main_bcancel.Font.Style);
			__main_bcancel.AddEvents();
			__main_panelproxy.Controls.Add(__main_bcancel);
			htControls.Add("__main_bcancel", __main_bcancel);
			
			// Password box. The input rows for user ID, password and domain sit at `Top` 70, 90
			// and 110, all at `Left` 70 with `Width` 100.
			__main_tbpass = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__main_tbpass.name = "__main_tbpass";
			__main_tbpass.Left = 70;
			__main_tbpass.Top = 90;
			__main_tbpass.Width = 100;
			__main_tbpass.Text = "";
			__main_tbpass.BackColor = Color.FromArgb(-1);
			__main_tbpass.ForeColor = Color.FromArgb(-16777216);
			__main_tbpass.Enabled = true;
			__main_tbpass.Visible = true;
			__main_tbpass.Height = 20;
			__main_tbpass.Font = new Font(__main_tbpass.Font.Name, 8, __main_tbpass.Font.Style);
			__main_tbpass.multiline = false;
			__main_tbpass.AddEvents();
			__main_panelproxy.Controls.Add(__main_tbpass);
			htControls.Add("__main_tbpass", __main_tbpass);
			
			// Check box placed below the three credential rows at `Top` 140. It starts unchecked.
			__main_cbsave = new Dbasic.EnhancedControls.CEnhancedCheckBox(this);
			__main_cbsave.name = "__main_cbsave";
			__main_cbsave.Left = 5;
			__main_cbsave.Top = 140;
			__main_cbsave.Width = 170;
			__main_cbsave.Height = 15;
			__main_cbsave.Text = "Remember my password";
			__main_cbsave.BackColor = Color.FromArgb(-1);
			__main_cbsave.ForeColor = Color.FromArgb(-16777216);
			__main_cbsave.Enabled = true;
			__main_cbsave.Visible = true;
			__main_cbsave.Checked = false;
			__main_cbsave.Font = new Font(__main_cbsave.Font.Name, 8, __main_cbsave.Font.Style);
			__main_cbsave.AddEvents();
			__main_panelproxy.Controls.Add(__main_cbsave);
			htControls.Add("__main_cbsave", __main_cbsave);
			
			// Domain box at `Top` 110. Its caption label below is at `Top` 115, slightly lower
			// than the box.
			__main_tbdomain = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__main_tbdomain.name = "__main_tbdomain";
			__main_tbdomain.Left = 70;
			__main_tbdomain.Top = 110;
			__main_tbdomain.Width = 100;
			__main_tbdomain.Text = "";
			__main_tbdomain.BackColor = Color.FromArgb(-1);
			__main_tbdomain.ForeColor = Color.FromArgb(-16777216);
			__main_tbdomain.Enabled = true;
			__main_tbdomain.Visible = true;
			__main_tbdomain.Height = 20;
			__main_tbdomain.Font = new Font(__main_tbdomain.Font.Name, 8, __main_tbdomain.Font.Style);
			__main_tbdomain.multiline = false;
			__main_tbdomain.AddEvents();
			__main_panelproxy.Controls.Add(__main_tbdomain);
			htControls.Add("__main_tbdomain", __main_tbdomain);
			
			// Captions for the three credential rows all start at `Left` 5, with widths of 60 or
			// 65 so they end at or before the text boxes starting at 70.
			__main_labeldomain = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labeldomain.name = "__main_labeldomain";
			__main_labeldomain.Left = 5;
			__main_labeldomain.Top = 115;
			__main_labeldomain.Width = 60;
			__main_labeldomain.Height = 20;
			__main_labeldomain.Text = "Domain:";
			__main_labeldomain.BackColor = Color.FromArgb(-1);
			__main_labeldomain.ForeColor = Color.FromArgb(-16777216);
			__main_labeldomain.Enabled = true;
			__main_labeldomain.Visible = true;
			__main_labeldomain.Transparent = false;
			__main_labeldomain.Font = new Font(__main_labeldomain.Font.Name, 8, __main_labeldomain.Font.Style);
			__main_panelproxy.Controls.Add(__main_labeldomain);
			htControls.Add("__main_labeldomain", __main_labeldomain);
			
			__main_labelpass = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelpass.name = "__main_labelpass";
			__main_labelpass.Left = 5;
			__main_labelpass.Top = 92;
			__main_labelpass.Width = 65;
			__main_labelpass.Height = 20;
			__main_labelpass.Text = "Password:";
			__main_labelpass.BackColor = Color.FromArgb(-1);
			__main_labelpass.ForeColor = Color.FromArgb(-16777216);
			__main_labelpass.Enabled = true;
			__main_labelpass.Visible = true;
			__main_labelpass.Transparent = false;
			__main_labelpass.Font = new Font(__main_labelpass.Font.Name, 8, __main_labelpass.Font.Style);
			__main_panelproxy.Controls.Add(__main_labelpass);
			htControls.Add("__main_labelpass", __main_labelpass);
			
			__main_tbusername = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__main_tbusername.name = "__main_tbusername";
			__main_tbusername.Left = 70;
			__main_tbusername.Top = 70;
			__main_tbusername.Width = 100;
			__main_tbusername.Text = "";
			__main_tbusername.BackColor = Color.FromArgb(-1);
			__main_tbusername.ForeColor = Color.FromArgb(-16777216);
			__main_tbusername.Enabled = true;
			__main_tbusername.Visible = true;
			__main_tbusername.Height = 20;
			__main_tbusername.Font = new Font(__main_tbusername.Font.Name, 8, __main_tbusername.Font.Style);
			__main_tbusername.multiline = false;
			__main_tbusername.AddEvents();
			__main_panelproxy.Controls.Add(__main_tbusername);
			htControls.Add("__main_tbusername", __main_tbusername);
			
			__main_labelname = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelname.name = "__main_labelname";
			__main_labelname.Left = 5;
			__main_labelname.Top = 70;
			__main_labelname.Width = 60;
			__main_labelname.Height = 20;
			__main_labelname.Text = "User ID:";
			__main_labelname.BackColor = Color.FromArgb(-1);
			__main_labelname.ForeColor = Color.FromArgb(-16777216);
			__main_labelname.Enabled = true;
			__main_labelname.Visible = true;
			__main_labelname.Transparent = false;
			__main_labelname.Font = new Font(__main_labelname.Font.Name, 8, __main_labelname.Font.Style);
			__main_panelproxy.Controls.Add(__main_labelname);
			htControls.Add("__main_labelname", __main_labelname);
			
			// Check box on the row under the panel title. It starts unchecked, like `cbsave`.
			__main_cbuseproxy = new Dbasic.EnhancedControls.CEnhancedCheckBox(this);
			__main_cbuseproxy.name = "__main_cbuseproxy";
			__main_cbuseproxy.Left = 5;
			__main_cbuseproxy.Top = 25;
			__main_cbuseproxy.Width = 160;
			__main_cbuseproxy.Height = 20;
			__main_cbuseproxy.Text = "Use Proxy Server:";
			__main_cbuseproxy.BackColor = Color.FromArgb(-1);
			__main_cbuseproxy.ForeColor = Color.FromArgb(-16777216);
			__main_cbuseproxy.Enabled = true;
			__main_cbuseproxy.Visible = true;
			__main_cbuseproxy.Checked = false;
			__main_cbuseproxy.Font = new Font(__main_cbuseproxy.Font.Name, 8, __main_cbuseproxy.Font.Style);
			__main_cbuseproxy.AddEvents();
			__main_panelproxy.Controls.Add(__main_cbuseproxy);
			htControls.Add("__main_cbuseproxy", __main_cbuseproxy);
			
			// Title strip at the top of the proxy panel. It uses the panel's own packed colour as
			// its back colour, so it blends with the panel instead of showing the white used by
			// the other proxy labels.
			__main_labelproxytitle = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelproxytitle.name = "__main_labelproxytitle";
			__main_labelproxytitle.Left = 2;
			__main_labelproxytitle.Top = 2;
			__main_labelproxytitle.Width = 95;
			__main_labelproxytitle.Height = 20;
			__main_labelproxytitle.Text = "Authentication";
			__main_labelproxytitle.BackColor = Color.FromArgb(-16744320);
			__main_labelproxytitle.ForeColor = Color.FromArgb(-1);
			__main_labelproxytitle.Enabled = true;
			__main_labelproxytitle.Visible = true;
			__main_labelproxytitle.Transparent = false;
			__main_labelproxytitle.Font = new Font(__main_labelproxytitle.Font.Name, 10, __main_labelproxytitle.Font.Style);
			__main_panelproxy.Controls.Add(__main_labelproxytitle);
			htControls.Add("__main_labelproxytitle", __main_labelproxytitle);
			
			// Close button in the panel's top-right corner. Its `Left` of 155 plus `Width` of 20
			// gives 175, exactly the panel's width. It has no `MyBitmap`, unlike the Back and
			// Update buttons.
			__main_ibuttonclose = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
			__main_ibuttonclose.name = "__main_ibuttonclose";
			__main_ibuttonclose.Left = 155;
			__main_ibuttonclose.Top = 0;
			__main_ibuttonclose.Width = 20;
			__main_ibuttonclose.Height = 20;
			__main_ibuttonclose.Text = "X";
			__main_ibuttonclose.BackColor = Color.FromArgb(-2830136);
			__main_ibuttonclose.ForeColor = Color.FromArgb(-16777216);
			__main_ibuttonclose.imageMode = "cCenterImage";
			__main_ibuttonclose.Transparent = true;
			__main_ibuttonclose.Enabled = true;
			__main_ibuttonclose.Visible = true;
			__main_ibuttonclose.Font = new Font(__main_ibuttonclose.Font.Name, 12, __main_ibuttonclose.Font.Style);
			__main_ibuttonclose.AddEvents();
			__main_panelproxy.Controls.Add(__main_ibuttonclose);
			htControls.Add("__main_ibuttonclose", __main_ibuttonclose);
			
			// Image area below the title. Its `Top` of 23 plus `Height` of 162 gives 185, the
			// panel's full height, and its width also matches the panel at 175. It is added to the
			// panel after the input controls, which share the same area.
			__main_imageproxy = new Dbasic.EnhancedControls.CEnhancedImage(this);
			__main_imageproxy.name = "__main_imageproxy";
			__main_imageproxy.Left = 0;
			__main_imageproxy.Top = 23;
			__main_imageproxy.Width = 175;
			__main_imageproxy.Height = 162;
			__main_imageproxy.BackColor = Color.FromArgb(-1);
			__main_imageproxy.Enabled = true;
			__main_imageproxy.Visible = true;
			__main_imageproxy.MyImageMode = "cCenterImage";
			__main_imageproxy.AddEvents();
			__main_panelproxy.Controls.Add(__main_imageproxy);
			htControls.Add("__main_imageproxy", __main_imageproxy);
			
			// Label placed at the right of the main form's top row, to the right of the `Left` 100
			// column used by `labelday` and `labeltime`.
			__main_labelpsi = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelpsi.name = "__main_labelpsi";
			__main_labelpsi.Left = 180;
			__main_labelpsi.Top = 10;
			__main_labelpsi.Width = 50;
			__main_labelpsi.Height = 20;
			__main_labelpsi.Text = "PSI: ";
			__main_labelpsi.BackColor = Color.FromArgb(-1);
			__main_labelpsi.ForeColor = Color.FromArgb(-16777216);
			__main_labelpsi.Enabled = true;
			__main_labelpsi.Visible = true;
			__main_labelpsi.Transparent = false;
			__main_labelpsi.Font = new Font(__main_labelpsi.Font.Name, 8, __main_labelpsi.Font.Style);
			__main_frmmain.Controls.Add(__main_labelpsi);
			htControls.Add("__main_labelpsi", __main_labelpsi);
			
			// Day captions. The three are created in the order day3, day2, day1, at `Left` 160, 87
			// and 15, each 65 wide. All share `Top` 194.
			__main_labelday3 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelday3.name = "__main_labelday3";
			__main_labelday3.Left = 160;
			__main_labelday3.Top = 194;
			__main_labelday3.Width = 65;
			__main_labelday3.Height = 25;
			__main_labelday3.Text = "day3";
			__main_labelday3.BackColor = Color.FromArgb(-1);
			__main_labelday3.ForeColor = Color.FromArgb(-16777216);
			__main_labelday3.Enabled = true;
			__main_labelday3.Visible = true;
			__main_labelday3.Transparent = false;
			__main_labelday3.Font = new Font(__main_labelday3.Font.Name, 8, __main_labelday3.Font.Style);
			__main_frmmain.Controls.Add(__main_labelday3);
			htControls.Add("__main_labelday3", __main_labelday3);
			
			__main_labelday2 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelday2.name = "__main_labelday2";
			__main_labelday2.Left = 87;
			__main_labelday2.Top = 194;
			__main_labelday2.Width = 65;
			__main_labelday2.Height = 25;
			__main_labelday2.Text = "Day2";
			__main_labelday2.BackColor = Color.FromArgb(-1);
			__main_labelday2.ForeColor = Color.FromArgb(-16777216);
			__main_labelday2.Enabled = true;
			__main_labelday2.Visible = true;
			__main_labelday2.Transparent = false;
			__main_labelday2.Font = new Font(__main_labelday2.Font.Name, 8, __main_labelday2.Font.Style);
			__main_frmmain.Controls.Add(__main_labelday2);
			htControls.Add("__main_labelday2", __main_labelday2);
			
			__main_labelday1 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelday1.name = "__main_labelday1";
			__main_labelday1.Left = 15;
			__main_labelday1.Top = 194;
			__main_labelday1.Width = 65;
			__main_labelday1.Height = 25;
			__main_labelday1.Text = "Day1";
			__main_labelday1.BackColor = Color.FromArgb(-1);
			__main_labelday1.ForeColor = Color.FromArgb(-16777216);
			__main_labelday1.Enabled = true;
			__main_labelday1.Visible = true;
			__main_labelday1.Transparent = false;
			__main_labelday1.Font = new Font(__main_labelday1.Font.Name, 8, __main_labelday1.Font.Style);
			__main_frmmain.Controls.Add(__main_labelday1);
			htControls.Add("__main_labelday1", __main_labelday1);
			
			// Day images, created in the order day3, day2, day1. Each is 50 by 50 at `Left` 170,
			// 95 and 20, so they are spaced 75 apart. Their `Top` of 144 plus `Height` of 50 gives
			// 194, where the day captions start.
			__main_imageday3 = new Dbasic.EnhancedControls.CEnhancedImage(this);
			__main_imageday3.name = "__main_imageday3";
			__main_imageday3.Left = 170;
			__main_imageday3.Top = 144;
			__main_imageday3.Width = 50;
			__main_imageday3.Height = 50;
			__main_imageday3.BackColor = Color.FromArgb(-657956);
			__main_imageday3.Enabled = true;
			__main_imageday3.Visible = true;
			// All three day images use "cStretchImage" mode, so each picture is drawn into the 50
			// by 50 box.
			__main_imageday3.MyImageMode = "cStretchImage";
			__main_imageday3.AddEvents();
			__main_frmmain.Controls.Add(__main_imageday3);
			htControls.Add("__main_imageday3", __main_imageday3);
			
			__main_imageday2 = new Dbasic.EnhancedControls.CEnhancedImage(this);
			__main_imageday2.name = "__main_imageday2";
			__main_imageday2.Left = 95;
			__main_imageday2.Top = 144;
			__main_imageday2.Width = 50;
			__main_imageday2.Height = 50;
			__main_imageday2.BackColor = Color.FromArgb(-657956);
			__main_imageday2.Enabled = true;
			__main_imageday2.Visible = true;
			__main_imageday2.MyImageMode = "cStretchImage";
			__main_imageday2.AddEvents();
			__main_frmmain.Controls.Add(__main_imageday2);
			htControls.Add("__main_imageday2", __main_imageday2);
			
			__main_imageday1 = new Dbasic.EnhancedControls.CEnhancedImage(this);
			__main_imageday1.name = "__main_imageday1";
			__main_imageday1.Left = 20;
			__main_imageday1.Top = 144;
			__main_imageday1.Width = 50;
			__main_imageday1.Height = 50;
			__main_imageday1.BackColor = Color.FromArgb(-657956);
			__main_imageday1.Enabled = true;
			__main_imageday1.Visible = true;
			__main_imageday1.MyImageMode = "cStretchImage";
			__main_imageday1.AddEvents();
			__main_frmmain.Controls.Add(__main_imageday1);
			htControls.Add("__main_imageday1", __main_imageday1);
			
			// The tide, forecast and humidity lines all start at `Left` 20 with `Width` 205. Their
			// `ForeColor` values differ from the black used by most labels.
			__main_labelht = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelht.name = "__main_labelht";
			__main_labelht.Left = 20;
			__main_labelht.Top = 80;
			__main_labelht.Width = 205;
			__main_labelht.Height = 27;
			__main_labelht.Text = "High Tide:";
			__main_labelht.BackColor = Color.FromArgb(-1);
			__main_labelht.ForeColor = Color.FromArgb(-8355712);
			__main_labelht.Enabled = true;
			__main_labelht.Visible = true;
			__main_labelht.Transparent = false;
			__main_labelht.Font = new Font(__main_labelht.Font.Name, 8, __main_labelht.Font.Style);
			__main_frmmain.Controls.Add(__main_labelht);
			htControls.Add("__main_labelht", __main_labelht);
			
			// Forecast text at `Top` 42 with `Height` 40, taller than the other single-line labels
			// in this column.
			__main_labelfc = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelfc.name = "__main_labelfc";
			__main_labelfc.Left = 20;
			__main_labelfc.Top = 42;
			__main_labelfc.Width = 205;
			__main_labelfc.Height = 40;
			__main_labelfc.Text = "Forecast:";
			__main_labelfc.BackColor = Color.FromArgb(-1);
			__main_labelfc.ForeColor = Color.FromArgb(-10395295);
			__main_labelfc.Enabled = true;
			__main_labelfc.Visible = true;
			__main_labelfc.Transparent = false;
			__main_labelfc.Font = new Font(__main_labelfc.Font.Name, 8, __main_labelfc.Font.Style);
			__main_frmmain.Controls.Add(__main_labelfc);
			htControls.Add("__main_labelfc", __main_labelfc);
			
			__main_labelrh = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelrh.name = "__main_labelrh";
			__main_labelrh.Left = 20;
			__main_labelrh.Top = 105;
			__main_labelrh.Width = 205;
			__main_labelrh.Height = 20;
			__main_labelrh.Text = "Humidity: ";
			__main_labelrh.BackColor = Color.FromArgb(-1);
			__main_labelrh.ForeColor = Color.FromArgb(-8355712);
			__main_labelrh.Enabled = true;
			__main_labelrh.Visible = true;
			__main_labelrh.Transparent = false;
			__main_labelrh.Font = new Font(__main_labelrh.Font.Name, 8, __main_labelrh.Font.Style);
			__main_frmmain.Controls.Add(__main_labelrh);
			htControls.Add("__main_labelrh", __main_labelrh);
			
			// Label at `Top` 243, below the day captions that end at 194 + 25 = 219. It is 210
			// wide, slightly wider than the 205-wide column above.
			__main_labellastupdated = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labellastupdated.name = "__main_labellastupdated";
			__main_labellastupdated.Left = 20;
			__main_labellastupdated.Top = 243;
			__main_labellastupdated.Width = 210;
			__main_labellastupdated.Height = 13;
			__main_labellastupdated.Text = "Last updated: ";
			__main_labellastupdated.BackColor = Color.FromArgb(-1);
			__main_labellastupdated.ForeColor = Color.FromArgb(-16777216);
			__main_labellastupdated.Enabled = true;
			__main_labellastupdated.Visible = true;
			__main_labellastupdated.Transparent = false;
			__main_labellastupdated.Font = new Font(__main_labellastupdated.Font.Name, 8, __main_labellastupdated.Font.Style);
			__main_frmmain.Controls.Add(__main_labellastupdated);
			htControls.Add("__main_labellastupdated", __main_labellastupdated);
			
			__main_labeltime = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labeltime.name = "__main_labeltime";
			__main_labeltime.Left = 100;
			__main_labeltime.Top = 23;
			__main_labeltime.Width = 70;
			__main_labeltime.Height = 15;
			__main_labeltime.Text = "";
			__main_labeltime.BackColor = Color.FromArgb(-1);
			__main_labeltime.ForeColor = Color.FromArgb(-16777216);
			__main_labeltime.Enabled = true;
			__main_labeltime.Visible = true;
			__main_labeltime.Transparent = false;
			__main_labeltime.Font = new Font(__main_labeltime.Font.Name, 8, __main_labeltime.Font.Style);
			__main_frmmain.Controls.Add(__main_labeltime);
			htControls.Add("__main_labeltime", __main_labeltime);
			
			// `labelhi` and `labello` each have their own `ForeColor` value, distinct from each
			// other and from the black used by `labelday` and `labeltime` beside them.
			__main_labello = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labello.name = "__main_labello";
			__main_labello.Left = 20;
			__main_labello.Top = 23;
			__main_labello.Width = 60;
			__main_labello.Height = 15;
			__main_labello.Text = "Lo: ";
			__main_labello.BackColor = Color.FromArgb(-1);
			__main_labello.ForeColor = Color.FromArgb(-16776961);
			__main_labello.Enabled = true;
			__main_labello.Visible = true;
			__main_labello.Transparent = false;
			__main_labello.Font = new Font(__main_labello.Font.Name, 8, __main_labello.Font.Style);
			__main_frmmain.Controls.Add(__main_labello);
			htControls.Add("__main_labello", __main_labello);
			
			__main_labelhi = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labelhi.name = "__main_labelhi";
			__main_labelhi.Left = 20;
			__main_labelhi.Top = 8;
			__main_labelhi.Width = 60;
			__main_labelhi.Height = 15;
			__main_labelhi.Text = "Hi: ";
			__main_labelhi.BackColor = Color.FromArgb(-1);
			__main_labelhi.ForeColor = Color.FromArgb(-65536);
			__main_labelhi.Enabled = true;
			__main_labelhi.Visible = true;
			__main_labelhi.Transparent = false;
			__main_labelhi.Font = new Font(__main_labelhi.Font.Name, 8, __main_labelhi.Font.Style);
			__main_frmmain.Controls.Add(__main_labelhi);
			htControls.Add("__main_labelhi", __main_labelhi);
			
			// Two stretched images fill the main form's width. Each starts at `Left` 2 with
			// `Width` 236, ending at 238. `image3` covers `Top` 2 to 130 and `image2` covers 132
			// to 267, leaving a 2-pixel gap between them.
			__main_image3 = new Dbasic.EnhancedControls.CEnhancedImage(this);
			__main_image3.name = "__main_image3";
			__main_image3.Left = 2;
			__main_image3.Top = 2;
			__main_image3.Width = 236;
			__main_image3.Height = 128;
			__main_image3.BackColor = Color.FromArgb(-657956);
			__main_image3.Enabled = true;
			__main_image3.Visible = true;
			__main_image3.MyImageMode = "cStretchImage";
			__main_image3.AddEvents();
			__main_frmmain.Controls.Add(__main_image3);
			htControls.Add("__main_image3", __main_image3);
			
			__main_image2 = new Dbasic.EnhancedControls.CEnhancedImage(this);
			__main_image2.name = "__main_image2";
			__main_image2.Left = 2;
			__main_image2.Top = 132;
			__main_image2.Width = 236;
			__main_image2.Height = 135;
			__main_image2.BackColor = Color.FromArgb(-657956);
			__main_image2.Enabled = true;
			__main_image2.Visible = true;
			__main_image2.MyImageMode = "cStretchImage";
			__main_image2.AddEvents();
			__main_frmmain.Controls.Add(__main_image2);
			htControls.Add("__main_image2", __main_image2);
			
			// Top-level menu on the main form. The menu is attached through `AddToObject` with the
			// form's name as a string, not through `Controls`.
			__main_mnuforecast = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__main_mnuforecast.name = "__main_mnuforecast";
			__main_mnuforecast.Text = "Forecast";
			__main_mnuforecast.Enabled = true;
			__main_mnuforecast.Checked = false;
			__main_mnuforecast.AddToObject("__main_frmmain");
			__main_mnuforecast.AddEvents();
			htControls.Add("__main_mnuforecast", __main_mnuforecast);
			
			// Forecast submenu items attach by passing "__main_mnuforecast", the key under which
			// their parent was stored in `htControls` just above. They are created in the order 3
			// Hours, 12 Hours, Radar, Rain, Wind.
			__main_mnu3hrs = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__main_mnu3hrs.name = "__main_mnu3hrs";
			__main_mnu3hrs.Text = "3 Hours";
			__main_mnu3hrs.Enabled = true;
			__main_mnu3hrs.Checked = false;
			__main_mnu3hrs.AddToObject("__main_mnuforecast");
			__main_mnu3hrs.AddEvents();
			htControls.Add("__main_mnu3hrs", __main_mnu3hrs);
			
			__main_mnu12hrs = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__main_mnu12hrs.name = "__main_mnu12hrs";
			__main_mnu12hrs.Text = "12 Hours";
			__main_mnu12hrs.Enabled = true;
			__main_mnu12hrs.Checked = false;
			__main_mnu12hrs.AddToObject("__main_mnuforecast");
			__main_mnu12hrs.AddEvents();
			htControls.Add("__main_mnu12hrs", __main_mnu12hrs);
			
			__main_mnuradar = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__main_mnuradar.name = "__main_mnuradar";
			__main_mnuradar.Text = "Radar";
			__main_mnuradar.Enabled = true;
			__main_mnuradar.Checked = false;
			__main_mnuradar.AddToObject("__main_mnuforecast");
			__main_mnuradar.AddEvents();
			htControls.Add("__main_mnuradar", __main_mnuradar);
			
			__main_mnurain = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__main_mnurain.name = "__main_mnurain";
			__main_mnurain.Text = "Rain";
			__main_mnurain.Enabled = true;
			__main_mnurain.Checked = false;
			__main_mnurain.AddToObject("__main_mnuforecast");
			__main_mnurain.AddEvents();
			htControls.Add("__main_mnurain", __main_mnurain);
			
			__main_mnuwind = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__main_mnuwind.name = "__main_mnuwind";
			__main_mnuwind.Text = "Wind";
			__main_mnuwind.Enabled = true;
			__main_mnuwind.Checked = false;
			__main_mnuwind.AddToObject("__main_mnuforecast");
			__main_mnuwind.AddEvents();
			htControls.Add("__main_mnuwind", __main_mnuwind);
			
			// Second top-level menu on the same form, created after the forecast menu and its
			// items.
			__main_mnumain = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__main_mnumain.name = "__main_mnumain";
			__main_mnumain.Text = "Menu";
			__main_mnumain.Enabled = true;
			__main_mnumain.Checked = false;
			__main_mnumain.AddToObject("__main_frmmain");
			__main_mnumain.AddEvents();
			htControls.Add("__main_mnumain", __main_mnumain);
			
			// Items under "__main_mnumain" are created in the order Update Today, WVGA Screen,
			// Proxy Setup, About, Exit. Each has a matching "_click" key registered in `htSubs`.
			__main_mnuupdate = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__main_mnuupdate.name = "__main_mnuupdate";
			__main_mnuupdate.Text = "Update Today";
			__main_mnuupdate.Enabled = true;
			__main_mnuupdate.Checked = false;
			__main_mnuupdate.AddToObject("__main_mnumain");
			__main_mnuupdate.AddEvents();
			htControls.Add("__main_mnuupdate", __main_mnuupdate);
			
			__main_mnuwvgascr = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__main_mnuwvgascr.name = "__main_mnuwvgascr";
			__main_mnuwvgascr.Text = "WVGA Screen";
			__main_mnuwvgascr.Enabled = true;
			__main_mnuwvgascr.Checked = false;
			__main_mnuwvgascr.AddToObject("__main_mnumain");
			__main_mnuwvgascr.AddEvents();
			htControls.Add("__main_mnuwvgascr", __main_mnuwvgascr);
			
			__main_mnuproxy = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__main_mnuproxy.name = "__main_mnuproxy";
			__main_mnuproxy.Text = "Proxy Setup";
			__main_mnuproxy.Enabled = true;
			__main_mnuproxy.Checked = false;
			__main_mnuproxy.AddToObject("__main_mnumain");
			__main_mnuproxy.AddEvents();
			htControls.Add("__main_mnuproxy", __main_mnuproxy);
			
			__main_mnuabout = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__main_mnuabout.name = "__main_mnuabout";
			__main_mnuabout.Text = "About";
			__main_mnuabout.Enabled = true;
			__main_mnuabout.Checked = false;
			__main_mnuabout.AddToObject("__main_mnumain");
			__main_mnuabout.AddEvents();
			htControls.Add("__main_mnuabout", __main_mnuabout);
			
			__main_mnuexit = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__main_mnuexit.name = "__main_mnuexit";
			__main_mnuexit.Text = "Exit";
			__main_mnuexit.Enabled = true;
			__main_mnuexit.Checked = false;
			__main_mnuexit.AddToObject("__main_mnumain");
			__main_mnuexit.AddEvents();
			htControls.Add("__main_mnuexit", __main_mnuexit);
			
			// Second form, which holds the title bar, scrolling image area, navigation buttons and
			// bottom button bar. No menu is attached to it here.
			__main_form1 = new Dbasic.EnhancedControls.CEnhancedForm(this);
			__main_form1.name = "__main_form1";
			__main_form1.Text = "Form1";
			__main_form1.BackColor = Color.FromArgb(-1);
			// Same background fill as on the main form, sized from this form's own `Width` and
			// `Height`.
			__main_form1.graphics.FillRectangle(new SolidBrush(__main_form1.BackColor), 0, 0, __main_form1.Width, __main_form1.Height);
			__main_form1.AddEvents();
			htControls.Add("__main_form1", __main_form1);
			
			// Bottom bar 240 wide and 50 tall at `Top` 250. It holds a text label and the two
			// image buttons.
			__main_panel4 = new Dbasic.EnhancedControls.CEnhancedPanel(this);
			__main_panel4.name = "__main_panel4";
			__main_panel4.Left = 0;
			__main_panel4.Top = 250;
			__main_panel4.Width = 240;
			__main_panel4.Height = 50;
			__main_panel4.BackColor = Color.FromArgb(-1);
			__main_panel4.Enabled = true;
			__main_panel4.Visible = true;
			__main_panel4.AddEvents();
			__main_form1.Controls.Add(__main_panel4);
			htControls.Add("__main_panel4", __main_panel4);
			
			// Status label spanning the full 240-pixel bar width, starting at `Left` 5. It starts
			// empty and uses a size-9 font.
			__main_label2 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label2.name = "__main_label2";
			__main_label2.Left = 5;
			__main_label2.Top = 5;
			__main_label2.Width = 240;
			__main_label2.Height = 20;
			__main_label2.Text = "";
			__main_label2.BackColor = Color.FromArgb(-1);
			__main_label2.ForeColor = Color.FromArgb(-16777216);
			__main_label2.Enabled = true;
			__main_label2.Visible = true;
			__main_label2.Transparent = false;
			__main_label2.Font = new Font(__main_label2.Font.Name, 9, __main_label2.Font.Style);
			__main_panel4.Controls.Add(__main_label2);
			htControls.Add("__main_label2", __main_label2);
			
			// The Back and Update buttons share `Top` 25 and an 85 by 25 size, at `Left` 130 and
			// 20. Both use "cStretchImage" mode.
			__main_ibuttonback = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
			__main_ibuttonback.name = "__main_ibuttonback";
			__main_ibuttonback.Left = 130;
			__main_ibuttonback.Top = 25;
			__main_ibuttonback.Width = 85;
			__main_ibuttonback.Height = 25;
			__main_ibuttonback.Text = "Back";
			__main_ibuttonback.BackColor = Color.FromArgb(-2830136);
			__main_ibuttonback.ForeColor = Color.FromArgb(-16777216);
			__main_ibuttonback.imageMode = "cStretchImage";
			__main_ibuttonback.Transparent = true;
			__main_ibuttonback.Enabled = true;
			__main_ibuttonback.Visible = true;
			// Loads the embedded resource "b4p.button.png" through `Other.GetBitmapFromResource`.
			// The Update button makes its own separate call with the same name, so the two buttons
			// do not share a single call's result.
			__main_ibuttonback.MyBitmap = Other.GetBitmapFromResource("b4p.button.png");
			__main_ibuttonback.Font = new Font(__main_ibuttonback.Font.Name, 8, __main_ibuttonback.Font.Style);
			__main_ibuttonback.AddEvents();
			__main_panel4.Controls.Add(__main_ibuttonback);
			htControls.Add("__main_ibuttonback", __main_ibuttonback);
			
			// Update button, placed left of the Back button. Its click key
			// "__main_ibuttonupdate_click" is in `htSubs`.
			__main_ibuttonupdate = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
			__main_ibuttonupdate.name = "__main_ibuttonupdate";
			__main_ibuttonupdate.Left = 20;
			__main_ibuttonupdate.Top = 25;
			__main_ibuttonupdate.Width = 85;
			__main_ibuttonupdate.Height = 25;
			__main_ibuttonupdate.Text = "Update";
			__main_ibuttonupdate.BackColor = Color.FromArgb(-2830136);
			__main_ibuttonupdate.ForeColor = Color.FromArgb(-16777216);
			__main_ibuttonupdate.imageMode = "cStretchImage";
			__main_ibuttonupdate.Transparent = true;
			__main_ibuttonupdate.Enabled = true;
			__main_ibuttonupdate.Visible = true;
			__main_ibuttonupdate.MyBitmap = Other.GetBitmapFromResource("b4p.button.png");
			__main_ibuttonupdate.Font = new Font(__main_ibuttonupdate.Font.Name, 8, __main_ibuttonupdate.Font.Style);
			__main_ibuttonupdate.AddEvents();
			__main_panel4.Controls.Add(__main_ibuttonupdate);
			htControls.Add("__main_ibuttonupdate", __main_ibuttonupdate);
			
			// Created disabled with interval 1000, like the other two timers that start disabled.
			// None of the three timers is added to any form's `Controls`; they are only stored in
			// `htControls`.
			__main_timer1 = new Dbasic.EnhancedControls.CEnhancedTimer(this);
			__main_timer1.name = "__main_timer1";
			__main_timer1.Enabled = false;
			__main_timer1.Interval = 1000;
			__main_timer1.AddEvents();
			htControls.Add("__main_timer1", __main_timer1);
			
			// Previous and next arrows, each 25 by 30, at `Left` 5 and 210 on the dark strip at
			// the top. 210 + 25 = 235, leaving 5 pixels at the right edge, the same margin as on
			// the left.
			__main_ibuttonprev = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
			__main_ibuttonprev.name = "__main_ibuttonprev";
			__main_ibuttonprev.Left = 5;
			__main_ibuttonprev.Top = 5;
			__main_ibuttonprev.Width = 25;
			__main_ibuttonprev.Height = 30;
			__main_ibuttonprev.Text = "<";
			__main_ibuttonprev.BackColor = Color.FromArgb(-12895429);
			__main_ibuttonprev.ForeColor = Color.FromArgb(-1);
			// The previous button uses "cCenterImage" mode while the next button uses
			// "cStretchImage". Neither is given a bitmap here.
			__main_ibuttonprev.imageMode = "cCenterImage";
			__main_ibuttonprev.Transparent = false;
			__main_ibuttonprev.Enabled = true;
			__main_ibuttonprev.Visible = true;
			__main_ibuttonprev.Font = new Font(__main_ibuttonprev.Font.Name, 15, __main_ibuttonprev.Font.Style);
			__main_ibuttonprev.AddEvents();
			__main_form1.Controls.Add(__main_ibuttonprev);
			htControls.Add("__main_ibuttonprev", __main_ibuttonprev);
			
			__main_ibuttonnext = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
			__main_ibuttonnext.name = "__main_ibuttonnext";
			__main_ibuttonnext.Left = 210;
			__main_ibuttonnext.Top = 5;
			__main_ibuttonnext.Width = 25;
			__main_ibuttonnext.Height = 30;
			__main_ibuttonnext.Text = ">";
			__main_ibuttonnext.BackColor = Color.FromArgb(-12895429);
			__main_ibuttonnext.ForeColor = Color.FromArgb(-1);
			__main_ibuttonnext.imageMode = "cStretchImage";
			__main_ibuttonnext.Transparent = false;
			__main_ibuttonnext.Enabled = true;
			__main_ibuttonnext.Visible = true;
			__main_ibuttonnext.Font = new Font(__main_ibuttonnext.Font.Name, 15, __main_ibuttonnext.Font.Style);
			__main_ibuttonnext.AddEvents();
			__main_form1.Controls.Add(__main_ibuttonnext);
			htControls.Add("__main_ibuttonnext", __main_ibuttonnext);
			
			// Timer with the shortest interval in this method, 50, created disabled. Its tick
			// handler "__main_timerscroll_tick" is registered in `htSubs`.
			__main_timerscroll = new Dbasic.EnhancedControls.CEnhancedTimer(this);
			__main_timerscroll.name = "__main_timerscroll";
			__main_timerscroll.Enabled = false;
			__main_timerscroll.Interval = 50;
			__main_timerscroll.AddEvents();
			htControls.Add("__main_timerscroll", __main_timerscroll);
			
			// Image viewport 240 by 230, starting at `Top` 40 directly under the 40-pixel top
			// strip, so it ends at 270.
			__main_panelbg = new Dbasic.EnhancedControls.CEnhancedPanel(this);
			__main_panelbg.name = "__main_panelbg";
			__main_panelbg.Left = 0;
			__main_panelbg.Top = 40;
			__main_panelbg.Width = 240;
			__main_panelbg.Height = 230;
			__main_panelbg.BackColor = Color.FromArgb(-256);
			__main_panelbg.Enabled = true;
			__main_panelbg.Visible = true;
			__main_panelbg.AddEvents();
			__main_form1.Controls.Add(__main_panelbg);
			htControls.Add("__main_panelbg", __main_panelbg);
			
			// Image filling the viewport panel exactly at (0, 0), 240 by 230. It uses
			// "cNormalImage" mode, unlike the stretched images on the main form.
			__main_image1 = new Dbasic.EnhancedControls.CEnhancedImage(this);
			__main_image1.name = "__main_image1";
			__main_image1.Left = 0;
			__main_image1.Top = 0;
			__main_image1.Width = 240;
			__main_image1.Height = 230;
			__main_image1.BackColor = Color.FromArgb(-128);
			__main_image1.Enabled = true;
			__main_image1.Visible = true;
			__main_image1.MyImageMode = "cNormalImage";
			__main_image1.AddEvents();
			__main_panelbg.Controls.Add(__main_image1);
			htControls.Add("__main_image1", __main_image1);
			
			// Two-pixel strip at `Top` 270, directly under the viewport's bottom edge of 40 + 230.
			__main_panel2 = new Dbasic.EnhancedControls.CEnhancedPanel(this);
			__main_panel2.name = "__main_panel2";
			__main_panel2.Left = 0;
			__main_panel2.Top = 270;
			__main_panel2.Width = 240;
			__main_panel2.Height = 2;
			__main_panel2.BackColor = Color.FromArgb(-8355712);
			__main_panel2.Enabled = true;
			__main_panel2.Visible = true;
			__main_panel2.AddEvents();
			__main_form1.Controls.Add(__main_panel2);
			htControls.Add("__main_panel2", __main_panel2);
			
			// Dark strip 240 by 40 at the top of the second form. The title and subtitle labels
			// below split its 40 pixels into two rows of 20.
			__main_panel1 = new Dbasic.EnhancedControls.CEnhancedPanel(this);
			__main_panel1.name = "__main_panel1";
			__main_panel1.Left = 0;
			__main_panel1.Top = 0;
			__main_panel1.Width = 240;
			__main_panel1.Height = 40;
			__main_panel1.BackColor = Color.FromArgb(-12895429);
			__main_panel1.Enabled = true;
			__main_panel1.Visible = true;
			__main_panel1.AddEvents();
			__main_form1.Controls.Add(__main_panel1);
			htControls.Add("__main_panel1", __main_panel1);
			
			// Title row at `Top` 0 with a size-10 font. It uses the same packed back colour as
			// `panel1` and the arrow buttons so that it blends with the strip.
			__main_labeltitle = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_labeltitle.name = "__main_labeltitle";
			__main_labeltitle.Left = 0;
			__main_labeltitle.Top = 0;
			__main_labeltitle.Width = 240;
			__main_labeltitle.Height = 20;
			__main_labeltitle.Text = "";
			__main_labeltitle.BackColor = Color.FromArgb(-12895429);
			__main_labeltitle.ForeColor = Color.FromArgb(-1);
			__main_labeltitle.Enabled = true;
			__main_labeltitle.Visible = true;
			__main_labeltitle.Transparent = false;
			__main_labeltitle.Font = new Font(__main_labeltitle.Font.Name, 10, __main_labeltitle.Font.Style);
			__main_panel1.Controls.Add(__main_labeltitle);
			htControls.Add("__main_labeltitle", __main_labeltitle);
			
			// Second row at `Top` 20 with a size-9 font, using the same colours as the title row.
			// It starts empty.
			__main_label1 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label1.name = "__main_label1";
			__main_label1.Left = 0;
			__main_label1.Top = 20;
			__main_label1.Width = 240;
			__main_label1.Height = 20;
			__main_label1.Text = "";
			__main_label1.BackColor = Color.FromArgb(-12895429);
			__main_label1.ForeColor = Color.FromArgb(-1);
			__main_label1.Enabled = true;
			__main_label1.Visible = true;
			__main_label1.Transparent = false;
			__main_label1.Font = new Font(__main_label1.Font.Name, 9, __main_label1.Font.Style);
			__main_panel1.Controls.Add(__main_label1);
			htControls.Add("__main_label1", __main_label1);
			
			// Third form, which holds only the fixed description texts shown by the About menu
			// item. It gets the same background fill as the other forms.
			__main_frmabt = new Dbasic.EnhancedControls.CEnhancedForm(this);
			__main_frmabt.name = "__main_frmabt";
			__main_frmabt.Text = "About";
			__main_frmabt.BackColor = Color.FromArgb(-1);
			__main_frmabt.graphics.FillRectangle(new SolidBrush(__main_frmabt.BackColor), 0, 0, __main_frmabt.Width, __main_frmabt.Height);
			__main_frmabt.AddEvents();
			htControls.Add("__main_frmabt", __main_frmabt);
			
			// Text box that is 110 tall. Its text has nine lines separated by "\r\n".
			__main_textbox1 = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__main_textbox1.name = "__main_textbox1";
			__main_textbox1.Left = 5;
			__main_textbox1.Top = 40;
			__main_textbox1.Width = 215;
			__main_textbox1.Text = "Quick browser service for the following:\r\n3 Hours Nowcast\r\n12 Hours Forecast\r\n3 days Forecast\r\nPSI Info\r\nTide Info\r\nWeather Radar\r\nRain Area\r\nWind Profile";
			__main_textbox1.BackColor = Color.FromArgb(-1);
			__main_textbox1.ForeColor = Color.FromArgb(-16777216);
			// This box is created with `Enabled = false`, unlike every other text box here. It
			// also has the only text in this method containing line breaks.
			__main_textbox1.Enabled = false;
			__main_textbox1.Visible = true;
			__main_textbox1.Height = 110;
			__main_textbox1.Font = new Font(__main_textbox1.Font.Name, 8, __main_textbox1.Font.Style);
			// This is the only text box set to `multiline = true`, which is what lets its nine
			// lines stack inside the 110-pixel height.
			__main_textbox1.multiline = true;
			__main_textbox1.AddEvents();
			__main_frmabt.Controls.Add(__main_textbox1);
			htControls.Add("__main_textbox1", __main_textbox1);
			
			__main_label7 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label7.name = "__main_label7";
			__main_label7.Left = 105;
			__main_label7.Top = 190;
			__main_label7.Width = 205;
			__main_label7.Height = 25;
			__main_label7.Text = "www.weather.gov.sg";
			__main_label7.BackColor = Color.FromArgb(-1);
			__main_label7.ForeColor = Color.FromArgb(-16777216);
			__main_label7.Enabled = true;
			__main_label7.Visible = true;
			__main_label7.Transparent = false;
			__main_label7.Font = new Font(__main_label7.Font.Name, 8, __main_label7.Font.Style);
			__main_frmabt.Controls.Add(__main_label7);
			htControls.Add("__main_label7", __main_label7);
			
			__main_label6 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label6.name = "__main_label6";
			__main_label6.Left = 105;
			__main_label6.Top = 175;
			__main_label6.Width = 215;
			__main_label6.Height = 25;
			__main_label6.Text = "weather.nea.gov.sg";
			__main_label6.BackColor = Color.FromArgb(-1);
			__main_label6.ForeColor = Color.FromArgb(-16777216);
			__main_label6.Enabled = true;
			__main_label6.Visible = true;
			__main_label6.Transparent = false;
			__main_label6.Font = new Font(__main_label6.Font.Name, 8, __main_label6.Font.Style);
			__main_frmabt.Controls.Add(__main_label6);
			htControls.Add("__main_label6", __main_label6);
			
			// Three fixed labels at `Left` 105, created in the order `Top` 190, 175, 160 and
			// spaced 15 apart. `label5`, at 160, is the heading of the group and uses a size-9
			// font.
			__main_label5 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label5.name = "__main_label5";
			__main_label5.Left = 105;
			__main_label5.Top = 160;
			__main_label5.Width = 150;
			__main_label5.Height = 25;
			__main_label5.Text = "Data Source:";
			__main_label5.BackColor = Color.FromArgb(-1);
			__main_label5.ForeColor = Color.FromArgb(-16777216);
			__main_label5.Enabled = true;
			__main_label5.Visible = true;
			__main_label5.Transparent = false;
			__main_label5.Font = new Font(__main_label5.Font.Name, 9, __main_label5.Font.Style);
			__main_frmabt.Controls.Add(__main_label5);
			htControls.Add("__main_label5", __main_label5);
			
			// Subtitle at `Top` 22 and 415 wide, wider than the other labels on this form.
			__main_label4 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label4.name = "__main_label4";
			__main_label4.Left = 5;
			__main_label4.Top = 22;
			__main_label4.Width = 415;
			__main_label4.Height = 25;
			__main_label4.Text = "Singapore Weather forecast Quick Browser";
			__main_label4.BackColor = Color.FromArgb(-1);
			__main_label4.ForeColor = Color.FromArgb(-16777216);
			__main_label4.Enabled = true;
			__main_label4.Visible = true;
			__main_label4.Transparent = false;
			__main_label4.Font = new Font(__main_label4.Font.Name, 8, __main_label4.Font.Style);
			__main_frmabt.Controls.Add(__main_label4);
			htControls.Add("__main_label4", __main_label4);
			
			__main_label3 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			__main_label3.name = "__main_label3";
			__main_label3.Left = 15;
			__main_label3.Top = 0;
			__main_label3.Width = 340;
			__main_label3.Height = 50;
			__main_label3.Text = "Weather@SG v0.9b";
			__main_label3.BackColor = Color.FromArgb(-1);
			__main_label3.ForeColor = Color.FromArgb(-16776961);
			__main_label3.Enabled = true;
			__main_label3.Visible = true;
			__main_label3.Transparent = false;
			// The heading label gets the largest font in the method, 14. It is 50 tall at `Top` 0,
			// so it overlaps the subtitle, which starts at 22.
			__main_label3.Font = new Font(__main_label3.Font.Name, 14, __main_label3.Font.Style);
			__main_frmabt.Controls.Add(__main_label3);
			htControls.Add("__main_label3", __main_label3);
		}
    }
}
