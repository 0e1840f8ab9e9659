/*
 * Hosts the whole program: Main builds this class, and the constructor sets up helpers, finds the
 * program directory, then runs initialize, _globals and __main_app_start in that order before
 * handing the shown form to the Windows Forms message loop. Most program state lives in fields as
 * strings, including numbers and booleans that are parsed at each use with an empty string read as
 * 0, or as untyped objects cast back to arrays where used. Each sub method wraps its body in
 * try/catch and passes exceptions to ShowError, which pauses running timers while it asks whether
 * to continue. htControls is shared by error handling, shutdown and layout scaling, and
 * CloseProgram tears down streams and controls.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using System.Runtime.InteropServices;
using System.Xml;
using System.Threading;
using Microsoft.WindowsCE.Forms;

namespace Dbasic {
	public partial class b4p {
	
    /// <summary>
    /// A class for Basic4ppc Pocket PC programs.
    /// </summary>

	
	public const double fixX = 1;
	public const double fixY = 1;

	/// <summary>
	/// mainForm is spared by the form-closing loop in CloseProgram, and ShowError closes it when
	/// the user chooses not to continue; shownForm is the form passed to Application.Run and is
	/// cleared by CloseProgram.
	/// </summary>
	public CEnhancedForm mainForm;
	public CEnhancedForm shownForm;

	public CEnhancedObject CEnhancedObject;

	public System.Collections.CaseInsensitiveComparer caseNotCompare;
	public System.Collections.Comparer caseCompare;
	public CCompareNumbers numbersCompare;

	/// <summary>
	/// Set by CloseProgram and by a "No" answer in ShowError; once true, ShowError returns at once,
	/// so no further error dialogs appear.
	/// </summary>
	public bool quitFlag = false;
	Other Other;
	private string[] localVars;
	public string dateFormat;
	public string timeFormat;
	public string b4pdir;
	public static string cPPC;

	private string[] var__main_args;
	private Dbasic.EnhancedControls.CEnhancedForm __main_frmmain;
	private Dbasic.EnhancedControls.CEnhancedPanel __main_panelproxy;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelday3desc;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelday2desc;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelday1desc;
	private Dbasic.EnhancedControls.CEnhancedTimer __main_timer2;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelday;
	private Dbasic.EnhancedControls.CEnhancedTextBox __main_tbproxyport;
	private Dbasic.EnhancedControls.CEnhancedTextBox __main_tbproxyaddr;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelproxyaddr;
	private Dbasic.EnhancedControls.CEnhancedButton __main_bok;
	private Dbasic.EnhancedControls.CEnhancedButton __main_bcancel;
	private Dbasic.EnhancedControls.CEnhancedTextBox __main_tbpass;
	private Dbasic.EnhancedControls.CEnhancedCheckBox __main_cbsave;
	private Dbasic.EnhancedControls.CEnhancedTextBox __main_tbdomain;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labeldomain;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelpass;
	private Dbasic.EnhancedControls.CEnhancedTextBox __main_tbusername;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelname;
	private Dbasic.EnhancedControls.CEnhancedCheckBox __main_cbuseproxy;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelproxytitle;
	private Dbasic.EnhancedControls.CEnhancedImageButton __main_ibuttonclose;
	private Dbasic.EnhancedControls.CEnhancedImage __main_imageproxy;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelpsi;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelday3;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelday2;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelday1;
	private Dbasic.EnhancedControls.CEnhancedImage __main_imageday3;
	private Dbasic.EnhancedControls.CEnhancedImage __main_imageday2;
	private Dbasic.EnhancedControls.CEnhancedImage __main_imageday1;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelht;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelfc;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelrh;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labellastupdated;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labeltime;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labello;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labelhi;
	private Dbasic.EnhancedControls.CEnhancedImage __main_image3;
	private Dbasic.EnhancedControls.CEnhancedImage __main_image2;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuforecast;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnu3hrs;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnu12hrs;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuradar;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnurain;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuwind;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnumain;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuupdate;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuwvgascr;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuproxy;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuabout;
	private Dbasic.EnhancedControls.CEnhancedMenu __main_mnuexit;
	private Dbasic.EnhancedControls.CEnhancedForm __main_form1;
	private Dbasic.EnhancedControls.CEnhancedPanel __main_panel4;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_label2;
	private Dbasic.EnhancedControls.CEnhancedImageButton __main_ibuttonback;
	private Dbasic.EnhancedControls.CEnhancedImageButton __main_ibuttonupdate;
	private Dbasic.EnhancedControls.CEnhancedTimer __main_timer1;
	private Dbasic.EnhancedControls.CEnhancedImageButton __main_ibuttonprev;
	private Dbasic.EnhancedControls.CEnhancedImageButton __main_ibuttonnext;
	private Dbasic.EnhancedControls.CEnhancedTimer __main_timerscroll;
	private Dbasic.EnhancedControls.CEnhancedPanel __main_panelbg;
	private Dbasic.EnhancedControls.CEnhancedImage __main_image1;
	private Dbasic.EnhancedControls.CEnhancedPanel __main_panel2;
	private Dbasic.EnhancedControls.CEnhancedPanel __main_panel1;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_labeltitle;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_label1;
	private Dbasic.EnhancedControls.CEnhancedForm __main_frmabt;
	private Dbasic.EnhancedControls.CEnhancedTextBox __main_textbox1;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_label7;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_label6;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_label5;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_label4;
	private Dbasic.EnhancedControls.CEnhancedLabel __main_label3;
	private HTTP.WebResponse __main_response;
	private HTTP.WebRequest __main_request;
	private ImageLibEx.BitmapEx __main_bitmapex2;
	private ImageLibEx.BitmapEx __main_bitmapex1;
	private ImageLibEx.RectangleEx __main_rectex;
	private XML.XmlWriter __main_wtr;
	private XML.XmlReader __main_rdr;
	private Door.Event __main_mousedownevent;
	private Door.Event __main_mousemoveevent;
	private Door.Event __main_mouseupevent;
	private Door.Object __main_obj;
	private FormLib.FormLib __main_flb;
	private FormLib.ContextMenu __main_context1;
	private FormLib.FormLib __main_flb2;
	private Door.Object __main_obj1;
	private Door.Object __main_obj2;
	private Door.ObjectArray __main_args;
	private CryptoEx.TripleDES __main_tripledes;
	private BinaryFile.BinaryFile __main_bin;
	private Registry.Registry __main_reg;
	private ImageLibEx.Alpha __main_alpha;
	private ImageLibEx.BitmapEx __main_bitmapex3;
	private ImageLibEx.DrawerEx __main_drawer;
	private ImageLibEx.RectangleEx __main_srcrec;
	private ImageLibEx.RectangleEx __main_dstrec;
	/// <summary>
	/// These hold arrays typed as object and are cast back at each use; for example,
	/// var__main_arr12hforecast is used as string[,].
	/// </summary>
	private object var__main_controls;
	private object var__main_arr3hlocdesc;
	private object var__main_arr12hforecast;
	private object var__main_arr12hlocfilename;
	private object var__main_arr3days;
	private object var__main_info;
	private object var__main_arrimages;
	private object var__main_weatherdetailimages;
	private object var__main_weatherdetailimages2;
	private object var__main_key;
	private object var__main_code;
	private object var__main_sizes;
	private object var__main_storedkey;
	private object var__main_storedcode;
	private object var__main_regnames;

	public Color transColor = System.Drawing.Color.Violet;
	public SolidBrush foreBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Violet);

	public Hashtable htSubs = new Hashtable();
	/// <summary>
	/// Holds the program's controls. __main_changetovga looks them up by "_" plus the lowercased
	/// control name, while ShowError and CloseProgram walk every entry.
	/// </summary>
	public CHtControls htControls = new CHtControls();
	public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding();

	public string sender = "";
	public Thread tdRunning;
	/// <summary>
	/// Every value here is closed as an IStream by CloseProgram before the table is cleared.
	/// </summary>
	public Hashtable htStreams = new Hashtable();
	public Exception lastError;
	Random rnd = new Random();
	
	InputPanel inputPanel = new InputPanel();

	/// <summary>
	/// Numeric and boolean state kept as text. Readers use the pattern x == "" ? 0 :
	/// double.Parse(x, cul), so an empty value counts as 0, and flags such as var__main_rst hold
	/// "true" or "false".
	/// </summary>
	private string
	var__main_gwvgascreen="",
	var__main_glastupdwind="",
	var__main_url_wind_map="",
	var__main_rst="",
	var__main_glastupdradar="",
	var__main_url_psi="",
	var__main_downloadtype="",
	var__main_gdomain="",
	var__main_gzoomlevel="",
	var__main_gproxyaddr="",
	var__main_gproxyport="",
	var__main_gfromdt12hrs="",
	var__main_gfromdt3hrs="",
	var__main_url_forecast="",
	var__main_zoomtmp="",
	var__main_configfile="",
	var__main_url_wind_path="",
	var__main_guseproxy="",
	var__main_cachepath="",
	var__main_url_3days_nowcast="",
	var__main_glastupdrain="",
	var__main_glastupd12hrs="",
	var__main_url_wsg_data="",
	var__main_glastupdtoday="",
	var__main_guserpass="",
	var__main_configfile2="",
	var__main_glastupdate12hrs="",
	var__main_glastupd3hrs="",
	var__main_gusername="",
	var__main_gpsi="",
	var__main_url_12hrs_nowcast="",
	var__main_gpage="",
	var__main_url_3hrs_map="",
	var__main_gwsgdata="",
	var__main_zoomp="",
	var__main_url_12hrs_map="",
	var__main_glastupd3days="",
	var__main_url_3hrs_nowcast="",
	var__main_i="",
	var__main_dragy="",
	var__main_gpsidate="",
	var__main_url_rain_area="",
	var__main_gimage="",
	var__main_dragx="",
	var__main_gsave="",
	var__main_url_weather_radar="";
	
	/// <summary>
	/// The main method (auto-generated).
	/// </summary>
	/// <remarks>
	/// This method is called first when the program is started. Don't change the name of method!
	/// </remarks>
	
	[MTAThread]static void Main(string[] args) {
		// The constructor runs the whole program, including the message loop, so Main returns only
		// after the app ends or startup fails.
		new b4p(args);
	}
		
	/// <summary>
	/// The order matters: helpers and directory first, then initialize, then _globals to fill the
	/// variables that __main_app_start and the event subs read.
	/// </summary>
	public b4p(string[] args) {
		try {
			CEnhancedObject = new CEnhancedObject(this);
			Other = new Other(this);
			// Used with timeFormat by the menu subs to show last-update stamps, for example "Last
			// Update: " followed by date and time.
			dateFormat = "MM/dd/yyyy";
			timeFormat = "HH:mm";
			tdRunning = Thread.CurrentThread;
			// CodeBase gives a URI-style location, so the directory can start with "file:" and is
			// cleaned up just below.
			b4pdir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
			cPPC = "true";
			// CodeBase is a URI-style path; when it begins with "file:" (followed by "\" on Windows
			// and "/" elsewhere) the prefix is removed so b4pdir becomes a plain directory usable in
			// Path.Combine and file checks.
			if (b4pdir.StartsWith("file:")) {
				b4pdir = b4pdir.Remove(0, 5).TrimStart('\\');
				// Only a "file:" location is checked against the platform. cPPC stays "true" on
				// Windows CE and becomes "false" on other platforms.
				if (Environment.OSVersion.Platform != PlatformID.WinCE) cPPC = "false";
			}
			var__main_args = args;
			initialize();
			_globals();
			__main_app_start();
			// If __main_app_start showed no form, the constructor returns and the program ends
			// without a message loop.
			if (shownForm != null) Application.Run(shownForm);
		} catch (Exception e0) {
			// Catches failures during startup and also any exception that escapes Application.Run,
			// since the call sits inside the same try.
			MessageBox.Show("Error loading program.\n"+e0.Message, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
		}
	}

	/// <summary>
	/// Controls that implement IEnhancedControl register the handler themselves, and all others go
	/// through CEnhancedObject, which also receives the control name.
	/// </summary>
	private void AddRuntimeEvent(string name, string eventName, string subName) {
		if (htControls[name] is IEnhancedControl) {
			((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
			return;
		}
		CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
	}
	
	/// <summary>
	/// Treats "" and "0" as equal in either order, matching the rule that an empty numeric string
	/// means 0; other values compare as plain strings, so "0" and "0.0" differ.
	/// </summary>
	public bool CompareEqual(string lSide, string rSide) {
		if (lSide == "" && rSide == "0" || lSide == "0" && rSide == "") return true;
		else return lSide == rSide;
	}
	
	/// <summary>
	/// One-sided form: only an empty left side matches "0". With "" against "-1", as in the search
	/// loops, the result is false.
	/// </summary>
	public bool LCompareEqual(string lSide, string rSide) {
		if (lSide == "" && rSide == "0") return true;
		else return lSide == rSide;
	}
	
	public bool RCompareEqual(string lSide, string rSide) {
		if (lSide == "0" && rSide == "") return true;
		else return lSide == rSide;
	}

	/// <summary>
	/// Returns true when the program should stop, meaning it was already quitting or the user chose
	/// No, and false after resuming. The subs in this class ignore the result.
	/// </summary>
	public bool ShowError(Exception ex, string subName) {
		// A failing sub may have left the wait cursor on, so it is reset before the dialog.
		Cursor.Current = Cursors.Default;
		if (quitFlag) return true;
		ArrayList stoppedTimers = new ArrayList();
		foreach (DictionaryEntry entry in htControls) {
			object control = entry.Value;
			// Only timers that are running are stopped and recorded, so that their ticks cannot
			// raise more errors while the dialog is open; timers that were already off stay off
			// afterwards.
			if (control is System.Windows.Forms.Timer && ((System.Windows.Forms.Timer)control).Enabled) {
				((System.Windows.Forms.Timer)control).Enabled = false;
				stoppedTimers.Add(control);
			}
		}
		if (MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == DialogResult.No) {
			// On "No" the stopped timers are left disabled and the main form is closed.
			quitFlag = true;
			if (mainForm != null) mainForm.Close();
			return true;
		}
		foreach (System.Windows.Forms.Timer timer in stoppedTimers) {
			timer.Enabled = true;
		}
		return false;
	}

	/// <summary>
	/// Sets quitFlag first, so any ShowError call made during teardown returns without a dialog.
	/// </summary>
	public void CloseProgram() {
		quitFlag = true;
		shownForm = null;
		// Cleared only when present.
		if (CEnhancedObject.htShemotAzamim != null) CEnhancedObject.htShemotAzamim.Clear();
		foreach (DictionaryEntry stream in htStreams) {
			((IStream)stream.Value).Close();
		}
		htStreams.Clear();
		// Forms other than mainForm are closed and timers are stopped before disposal; the empty
		// catch lets one failing Dispose not halt the rest of the teardown.
		foreach (DictionaryEntry entry in htControls) {
			object control = entry.Value;
			if (control is CEnhancedForm && control != (object)mainForm) {
				((CEnhancedForm)control).Close();
			} else if (control is System.Windows.Forms.Timer) {
				((System.Windows.Forms.Timer)control).Enabled = false;
			}
			try {
				if (control != null && control is IDisposable) ((IDisposable)control).Dispose();
			} catch {
			}
		}
		// Emptied after the loop, because the loop is still walking the table.
		htControls.Clear();
		GC.Collect();
		Cursor.Current = Cursors.Default;
	}
	
	/// <summary>
	/// Resets every global to its start value and always returns "". The array sizes set limits for
	/// later code: var__main_arr12hforecast is 2 by 4 (row 0 labels, row 1 values), and
	/// var__main_arr3hlocdesc is 2 by 50.
	/// </summary>
	private string _globals() {
	var__main_controls=new string[0];
	var__main_url_3hrs_map="http://app2.nea.gov.sg/images/map_singapore1.jpg";
	var__main_url_3hrs_nowcast="http://www.weather.gov.sg/wip/pp/rndops/web/rss/rssNcast.xml";
	var__main_url_12hrs_map="http://app2.nea.gov.sg/images/map_singapore2.jpg";
	var__main_url_12hrs_nowcast="http://app2.nea.gov.sg/12hnowcast.aspx";
	var__main_url_forecast="http://www.weather.gov.sg/wip/pp/rndops/web/rss/rssForecast.xml";
	var__main_url_3days_nowcast="http://www.weather.gov.sg/wip/pp/rndops/web/rss/rssOutlook.xml";
	var__main_url_psi="http://app2.nea.gov.sg/data/rss/nea_psi.xml";
	var__main_url_weather_radar="http://www.weather.gov.sg/wip/pp/gif/rad70.gif";
	var__main_url_rain_area="http://www.nea.gov.sg/cms/mss/rainareas/rainareas0.gif";
	var__main_url_wsg_data="http://weather.nea.gov.sg/MapControl.aspx";
	var__main_url_wind_path="http://weather.nea.gov.sg/data/320_306/StationWindMaps/";
	var__main_url_wind_map="";
	// Absolute when b4pdir is absolute, so Path.Combine(b4pdir, cachepath + name) in the menu subs
	// returns the second argument unchanged.
	var__main_cachepath=b4pdir+"\\cache\\";
	var__main_downloadtype="0";
	var__main_i="0";
	var__main_arr3hlocdesc=new string[2,50];
	var__main_arr12hforecast=new string[2,4];
	var__main_arr12hlocfilename=new string[5];
	var__main_arr3days=new string[4,4];
	var__main_info=new string[5];
	var__main_gpsi="N/A";
	var__main_gpsidate="N/A";
	var__main_gwsgdata="";
	var__main_glastupdtoday="";
	var__main_glastupd3hrs="";
	var__main_glastupd12hrs="";
	var__main_glastupdradar="";
	var__main_glastupdrain="";
	var__main_glastupdwind="";
	var__main_glastupd3days="";
	var__main_gfromdt3hrs="";
	var__main_gfromdt12hrs="";
	var__main_glastupdate12hrs="";
	var__main_rst="false";
	var__main_dragx="0";
	var__main_dragy="0";
	var__main_gzoomlevel="";
	var__main_gimage="";
	var__main_zoomp="0";
	var__main_zoomtmp="0";
	var__main_arrimages=new string[0];
	var__main_weatherdetailimages=new string[50];
	var__main_weatherdetailimages2=new string[50];
	var__main_guseproxy="0";
	var__main_gusername="";
	var__main_guserpass="";
	var__main_gdomain="";
	var__main_gsave="0";
	var__main_gproxyaddr="";
	// Proxy port defaults to "80", while the other proxy and user settings start empty and
	// var__main_guseproxy starts as "0" (off).
	var__main_gproxyport="80";
	var__main_gwvgascreen="0";
	// Sized to 24 bytes, the length of a three-key Triple DES key, to match the __main_tripledes
	// field.
	var__main_key=new byte[24];
	var__main_code=new byte[0];
	var__main_sizes=new int[0];
	var__main_storedkey=new byte[0];
	var__main_storedcode=new byte[0];
	// Both settings files sit directly in the program directory.
	var__main_configfile=b4pdir+"\\proxy.txt";
	var__main_configfile2=b4pdir+"\\config.txt";
	var__main_regnames=new string[0];
	var__main_gpage="0";		return "";
	}

	/// <summary>
	/// Pulls a header line and up to three label/value pairs out of fetched HTML into
	/// var__main_arr12hforecast. The header goes to [1,0], and each pair goes to column i, where i
	/// starts at "1". It shares var__main_i with other subs and always returns "".
	/// </summary>
	string __main_get12hrsoutlookrss(string var__main_input) {
		string result;
		try {
			string var__main_istart = "";
			string var__main_iend = "";
			string var__main_findstr = "";
			string var__main_ifound = "";
			string var__main_temp = "";
			var__main_i=("1");
			var__main_ifound=("0");
			// Indexes are kept as strings; "-1" from IndexOf means not found and ends the parsing.
			var__main_findstr=("</font> </h2>");
			var__main_iend=("</h2>");
			var__main_istart=((var__main_input.IndexOf(var__main_findstr, (int)(var__main_ifound == ""?0:double.Parse(var__main_ifound,cul))))).ToString(cul);
			if (!LCompareEqual(var__main_istart, (-1).ToString(cul))) {
				// Skips the marker plus 17 more characters of markup; if the marker is at 100, its
				// length of 13 puts the text start at 100 + 13 + 17 = 130.
				var__main_istart=(((var__main_istart == ""?0:double.Parse(var__main_istart,cul)
		)+var__main_findstr.Length+17).ToString(cul));
				var__main_ifound=((var__main_input.IndexOf(var__main_iend, (int)(var__main_istart == ""?0:double.Parse(var__main_istart,cul))))).ToString(cul);
				// Shortens the header text, for example turning "Singapore" into "Sg" and " and "
				// into " & ".
				var__main_temp=((Other.SubString(var__main_input,(int)(var__main_istart == ""?0:double.Parse(var__main_istart,cul)),(int)((var__main_ifound == ""?0:double.Parse(var__main_ifound,cul))-(var__main_istart == ""?0:double.Parse(var__main_istart,cul)))))).Replace("Singapore", "Sg");
				var__main_temp=(var__main_temp.Replace(" and ", " & "));
				var__main_temp=(var__main_temp.Replace(" ,", ","));
				var__main_temp=(var__main_temp.Replace("the ", ""));
				((string[,])var__main_arr12hforecast)[(int)(1),0]=(var__main_temp);
				// Each pass reads two <strong> blocks in a row, the label and then its value,
				// starting after the previous block ends. The loop stops when no further label
				// start is found.
				while (!LCompareEqual(var__main_istart, (-1).ToString(cul))) {
					var__main_findstr=("<strong>");
					var__main_iend=("</strong>");
					var__main_istart=((var__main_input.IndexOf(var__main_findstr, (int)(var__main_ifound == ""?0:double.Parse(var__main_ifound,cul))))).ToString(cul);
					if (!LCompareEqual(var__main_istart, (-1).ToString(cul))) {
						var__main_istart=(((var__main_istart == ""?0:double.Parse(var__main_istart,cul)
		)+var__main_findstr.Length).ToString(cul));
						var__main_ifound=((var__main_input.IndexOf(var__main_iend, (int)(var__main_istart == ""?0:double.Parse(var__main_istart,cul))))).ToString(cul);
						var__main_temp=((Other.SubString(var__main_input,(int)(var__main_istart == ""?0:double.Parse(var__main_istart,cul)),(int)((var__main_ifound == ""?0:double.Parse(var__main_ifound,cul))-(var__main_istart == ""?0:double.Parse(var__main_istart,cul)))))).ToString(cul);
						// Strips line breaks and a fixed run of spaces left by the page layout
						// from the label.
						var__main_temp=(var__main_temp.Replace('\n'.ToString(cul), ""));
						var__main_temp=(var__main_temp.Replace('\r'.ToString(cul), ""));
						var__main_temp=(var__main_temp.Replace("                  ", ""));
						((string[,])var__main_arr12hforecast)[(int)(0),(int)(var__main_i == ""?0:double.Parse(var__main_i,cul))]=(var__main_temp);
						// Searches for the value from the end of the label, so the label and its
						// value stay paired.
						var__main_istart=(((double)(var__main_input.IndexOf(var__main_findstr, (int)(var__main_ifound == ""?0:double.Parse(var__main_ifound,cul))))+var__main_findstr.Length).ToString(cul));
						var__main_ifound=((var__main_input.IndexOf(var__main_iend, (int)(var__main_istart == ""?0:double.Parse(var__main_istart,cul))))).ToString(cul);
						var__main_temp=((Other.SubString(var__main_input,(int)(var__main_istart == ""?0:double.Parse(var__main_istart,cul)),(int)((var__main_ifound == ""?0:double.Parse(var__main_ifound,cul))-(var__main_istart == ""?0:double.Parse(var__main_istart,cul)))))).ToString(cul);
						var__main_temp=(var__main_temp.Replace('\n'.ToString(cul), ""));
						var__main_temp=(var__main_temp.Replace('\r'.ToString(cul), ""));
						var__main_temp=(var__main_temp.Replace(" .", ""));
						// Shortens units, so "70 - 95 percent" becomes "70 - 95%" and a " degrees
						// Celsius" suffix becomes "°C".
						var__main_temp=(var__main_temp.Replace(" percent", "%"));
						var__main_temp=(var__main_temp.Replace(" degrees Celsius", "°C"));
						((string[,])var__main_arr12hforecast)[(int)(1),(int)(var__main_i == ""?0:double.Parse(var__main_i,cul))]=(__main_rtrim(var__main_temp));
						// Advances the column for the next pair; column 0 of row 0 is never
						// written here.
						var__main_i=(((var__main_i == ""?0:double.Parse(var__main_i,cul)
		)+1).ToString(cul));
					}
				}
			}
			result = "";
		} catch (Exception e) {
			ShowError(e, "__main_get12hrsoutlookrss");
			result = "";
		}
		return result;
	}

	/// <summary>
	/// Switches to the 3-hour view. It sets var__main_gpage to "1" and var__main_downloadtype to
	/// "2", shows the cached image if one exists or clears the image otherwise, fills the labels
	/// and shows form1.
	/// </summary>
	string __main_mnu3hrs_click() {
		string result;
		try {
			var__main_gpage=("1");
			Cursor.Current=((bool.Parse("true".ToLower(cul)))?Cursors.WaitCursor:Cursors.Default);
			__main_labeltitle.Text=("3 Hours Forecast");
			var__main_downloadtype=("2");
			var__main_gimage=("3hrs.jpg");
			// File.Exists gives a bool that is turned into text and compared case-insensitively
			// with "true".
			if (System.IO.File.Exists((System.IO.Path.Combine(b4pdir,(var__main_cachepath+var__main_gimage)))).ToString(cul).ToLower(cul) == ("true").ToLower(cul)) {
				__main_set_image_size();
			}
			else {
				// With no cached file, the image is set from an empty string so that nothing stale
				// is displayed.
				__main_image1.MyBitmap=(Other.GetBitmapFromString(""));
				__main_image1.Refresh();
			}
			__main_label1.Text=(var__main_gfromdt3hrs);
			// var__main_glastupd3hrs holds DateTime ticks as text; an empty value parses as 0 and
			// prints as January 1 of year 1.
			__main_label2.Text=("Last Update: "+new DateTime((long)((var__main_glastupd3hrs == ""?0:double.Parse(var__main_glastupd3hrs,cul)))).ToString(dateFormat, cul)+" "+new DateTime((long)((var__main_glastupd3hrs == ""?0:double.Parse(var__main_glastupd3hrs,cul)))).ToString(timeFormat, cul));
			// Restores the normal cursor before the form is shown.
			Cursor.Current=((bool.Parse("false".ToLower(cul)))?Cursors.WaitCursor:Cursors.Default);
			__main_form1.show();
			result = "";
		} catch (Exception e) {
			ShowError(e, "__main_mnu3hrs_click");
			result = "";
		}
		return result;
	}

	/// <summary>
	/// Only hides the proxy panel, leaving its text boxes as typed; __main_bcancel_click does the
	/// same.
	/// </summary>
	string __main_ibuttonclose_click() {
		try {
			__main_panelproxy.Visible=(bool.Parse("false".ToLower(cul)));
			return "";
		} catch (Exception e) {
			ShowError(e, "__main_ibuttonclose_click");
			return "";
		}
	}

	string __main_mouseupevent_newevent() {
		try {
			// Stops the scroll timer when the pointer is released.
			__main_timerscroll.Enabled=(bool.Parse("false".ToLower(cul)));
			return "";
		} catch (Exception e) {
			ShowError(e, "__main_mouseupevent_newevent");
			return "";
		}
	}

	/// <summary>
	/// Removes leading spaces one at a time by taking the substring from index 1, so "  ab" becomes
	/// " ab" and then "ab". Only the space character is removed, and "" comes back as "".
	/// </summary>
	string __main_ltrim(string var__main_strg) {
		string result;
		try {
			while (!LCompareEqual(var__main_strg, "")&&(var__main_strg[0].ToString(cul) == (" "))) {
				var__main_strg=(Other.SubString(var__main_strg,1,(int)((var__main_strg.Length-1))));
			}
			result = var__main_strg;
		} catch (Exception e) {
			ShowError(e, "__main_ltrim");
			result = "";
		}
		return result;
	}

	/// <summary>
	/// Doubles the Left, Top, Height and Width of each control on "main" whose type is in the list.
	/// Other control types are left unchanged, so a Width of 120 becomes 240 only for the listed
	/// types. This uses the shared var__main_i as its loop index.
	/// </summary>
	string __main_changetovga() {
		string result;
		try {
			var__main_controls=(Other.GetControls("main", ""));
			var__main_i=("0");
			// An empty control list gives -1 here, so the loop body never runs.
			double lastIndex = (((Array)var__main_controls).GetLength(0)-1);
			double index = double.Parse(var__main_i,cul);
			while (index<=lastIndex) {
				bool matched = false;
				// The type name is looked up by the control name, and the control itself is then
				// fetched from htControls with the key "_" plus the lowercased, fixed name.
				string controlType = Other.ControlType("main", ((string[])var__main_controls)[(int)(var__main_i == ""?0:double.Parse(var__main_i,cul))]);
				do {
					if ((controlType=="ListBox") || (controlType=="NumUpDown") || (controlType=="Button") || (controlType=="TextBox") || (controlType=="Label") || (controlType=="ComboBox") || (controlType=="Panel") || (controlType=="RadioBtn") || (controlType=="Table") || (controlType=="ImageButton") || (controlType=="CheckBox") || (controlType=="Image")) {
						((System.Windows.Forms.Control)htControls[("_"+Other.FixRuntimeControlName(((string[])var__main_controls)[(int)(var__main_i == ""?0:double.Parse(var__main_i,cul))], "main").ToLower(cul))]).Left=((int)(2*(((System.Windows.Forms.Control)htControls[("_"+Other.FixRuntimeControlName(((string[])var__main_controls)[(int)(var__main_i == ""?0:double.Parse(var__main_i,cul))], "main").ToLower(cul))]).Left/fixX)*fixX));
						((System.Windows.Forms.Control)htControls[("_"+Other.FixRuntimeControlName(((string[])var__main_controls)[(int)(var__main_i == ""?0:double.Parse(var__main_i,cul))], "main").ToLower(cul))]).Top=((int)(2*(((System.Windows.Forms.Control)htControls[("_"+Other.FixRuntimeControlName(((string[])var__main_controls)[(int)(var__main_i == ""?0:double.Parse(var__main_i,cul))], "main").ToLower(cul))]).Top/fixY)*fixY));
						((System.Windows.Forms.Control)htControls[("_"+Other.FixRuntimeControlName(((string[])var__main_controls)[(int)(var__main_i == ""?0:double.Parse(var__main_i,cul))], "main").ToLower(cul))]).Height=((int)(2*(((System.Windows.Forms.Control)htControls[("_"+Other.FixRuntimeControlName(((string[])var__main_controls)[(int)(var__main_i == ""?0:double.Parse(var__main_i,cul))], "main").ToLower(cul))]).Height/fixY)*fixY));
						((System.Windows.Forms.Control)htControls[("_"+Other.FixRuntimeControlName(((string[])var__main_controls)[(int)(var__main_i == ""?0:double.Parse(var__main_i,cul))], "main").ToLower(cul))]).Width=((int)(2*(((System.Windows.Forms.Control)htControls[("_"+Other.FixRuntimeControlName(((string[])var__main_controls)[(int)(var__main_i == ""?0:double.Parse(var__main_i,cul))], "main").ToLower(cul))]).Width/fixX)*fixX));
						matched = true;
					}
				    // The do loop runs once for any non-empty type; an empty type is replaced by
				    // "0" and the loop exits on the next check.
				    if (matched || controlType!="") break;
					controlType="0";
				} while(true);
				// The next index is read back from the string var__main_i, which stays the loop
				// counter as well.
				index = double.Parse(var__main_i,cul)+1;
				var__main_i=(index.ToString(cul));
			}
			result = "";
		} catch (Exception e) {
			ShowError(e, "__main_changetovga");
			result = "";
		}
		return result;
	}

	/// <summary>
	/// Dismisses the proxy panel without reading its fields, the same as __main_ibuttonclose_click.
	/// </summary>
	string __main_bcancel_click() {
		try {
			__main_panelproxy.Visible=(bool.Parse("false".ToLower(cul)));
			return "";
		} catch (Exception e) {
			ShowError(e, "__main_bcancel_click");
			return "";
		}
	}
	
	}
}
