using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls {

	/// <summary>
	/// Every control and library object of the program, by name ("__main_labelday").
	/// </summary>
	public class CHtControls : Hashtable {
	}

	/// <summary>
	/// A control whose events can be joined to a sub by name.
	/// </summary>
	public interface IEnhancedControl {
		void AddRunTimeEvent(string eventName, string subName);
	}

	/// <summary>
	/// Joins events to the subs in htSubs. Library objects are known by their name in
	/// htShemotAzamim; each library class has one event, which runs the sub name + "_" + event.
	/// </summary>
	public class CEnhancedObject {
		private b4p b;
		public Hashtable htShemotAzamim = new Hashtable();

		public CEnhancedObject(b4p b) {
			this.b = b;
		}

		public object GetControlStringOrRef(string module, string name) {
			return b.htControls["__" + module + "_" + name.ToLower()];
		}

		/// <summary>
		/// The handler given to library events: "__main_request" raising Response runs
		/// "__main_request_response".
		/// </summary>
		public void MetapelEruim(object sender, EventArgs e) {
			string name = (string)htShemotAzamim[sender];
			if (name == null) return;
			RunSub(name + "_" + sender.GetType().GetEvents()[0].Name.ToLower());
		}

		public void AddRunTimeEvent(object obj, string name, string eventName, string subName) {
			EventInfo info = obj.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			info.AddEventHandler(obj, Delegate.CreateDelegate(info.EventHandlerType, new CSubCaller(this, subName), typeof(CSubCaller).GetMethod("Run")));
		}

		/// <summary>
		/// Runs an event sub by name; a control may have no sub for an event.
		/// </summary>
		public void RunSub(string subName) {
			del0 sub = b.htSubs[subName] as del0;
			if (sub != null) sub();
		}

		private class CSubCaller {
			private CEnhancedObject owner;
			private string subName;

			public CSubCaller(CEnhancedObject owner, string subName) {
				this.owner = owner;
				this.subName = subName;
			}

			public void Run(object sender, EventArgs e) {
				owner.RunSub(subName);
			}
		}
	}

	/// <summary>
	/// A screen of the program. It fills the screen, as on the handheld, and draws on a
	/// background bitmap of its own through graphics.
	/// </summary>
	public class CEnhancedForm : Form, IEnhancedControl {
		private b4p b;
		public string name;
		public Graphics graphics;

		public CEnhancedForm(b4p b) {
			this.b = b;
			StartPosition = FormStartPosition.Manual;
			Bounds = Screen.PrimaryScreen.WorkingArea;
			BackgroundImage = new Bitmap(Width, Height);
			graphics = Graphics.FromImage(BackgroundImage);
		}

		public void AddEvents() {
			FormClosing += new FormClosingEventHandler(closing);
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}

		/// <summary>
		/// The first form shown becomes the main form, which the constructor runs; any later one
		/// is shown over the others.
		/// </summary>
		public void show() {
			if (b.mainForm == null) {
				b.mainForm = this;
				b.shownForm = this;
				return;
			}
			Show();
			BringToFront();
		}

		public void close() {
			Hide();
		}

		/// <summary>
		/// Closing the main form ends the program; any other form is only hidden, so that it can
		/// be shown again.
		/// </summary>
		private void closing(object sender, FormClosingEventArgs e) {
			if (this != b.mainForm) {
				e.Cancel = true;
				Hide();
				return;
			}
			b.CEnhancedObject.RunSub(name + "_close");
			b.CloseProgram();
		}
	}

	public class CEnhancedPanel : Panel, IEnhancedControl {
		private b4p b;
		public string name;

		public CEnhancedPanel(b4p b) {
			this.b = b;
		}

		public void AddEvents() {
			AddRunTimeEvent("Click", name + "_click");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedLabel : Label, IEnhancedControl {
		private b4p b;
		public string name;

		public CEnhancedLabel(b4p b) {
			this.b = b;
			// The handheld's labels show "&" as it is ("Sg & north").
			UseMnemonic = false;
		}

		/// <summary>
		/// A transparent label shows its parent's background behind its text.
		/// </summary>
		public bool Transparent {
			set { if (value) BackColor = Color.Transparent; }
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedTextBox : TextBox, IEnhancedControl {
		private b4p b;
		public string name;

		public CEnhancedTextBox(b4p b) {
			this.b = b;
		}

		public bool multiline {
			set { Multiline = value; }
		}

		public void AddEvents() {
			AddRunTimeEvent("Click", name + "_click");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedButton : Button, IEnhancedControl {
		private b4p b;
		public string name;

		public CEnhancedButton(b4p b) {
			this.b = b;
		}

		public void AddEvents() {
			AddRunTimeEvent("Click", name + "_click");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedCheckBox : CheckBox, IEnhancedControl {
		private b4p b;
		public string name;

		public CEnhancedCheckBox(b4p b) {
			this.b = b;
		}

		public void AddEvents() {
			AddRunTimeEvent("Click", name + "_click");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedImage : PictureBox, IEnhancedControl {
		private b4p b;
		public string name;

		public CEnhancedImage(b4p b) {
			this.b = b;
		}

		public Image MyBitmap {
			set { Image = value; }
		}

		/// <summary>
		/// "cNormalImage", "cStretchImage" or "cCenterImage".
		/// </summary>
		public string MyImageMode {
			set { SizeMode = value == "cStretchImage" ? PictureBoxSizeMode.StretchImage : value == "cCenterImage" ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Normal; }
		}

		public string propName {
			get { return name; }
		}

		public void AddEvents() {
			AddRunTimeEvent("Click", name + "_click");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	/// <summary>
	/// A button drawn as its image, laid out by imageMode, with its text over it. When
	/// Transparent, the pixels of the program's transColor are not drawn.
	/// </summary>
	public class CEnhancedImageButton : Control, IEnhancedControl {
		private b4p b;
		public string name;
		public string imageMode;
		public bool Transparent;
		private Image myBitmap;

		public CEnhancedImageButton(b4p b) {
			this.b = b;
		}

		public Image MyBitmap {
			set { myBitmap = value; Invalidate(); }
		}

		public void AddEvents() {
			AddRunTimeEvent("Click", name + "_click");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}

		protected override void OnPaint(PaintEventArgs e) {
			if (myBitmap != null) {
				Rectangle target = new Rectangle(0, 0, myBitmap.Width, myBitmap.Height);
				if (imageMode == "cStretchImage") target = ClientRectangle;
				else if (imageMode == "cCenterImage") target.Offset((Width - myBitmap.Width) / 2, (Height - myBitmap.Height) / 2);
				ImageAttributes attributes = new ImageAttributes();
				if (Transparent) attributes.SetColorKey(b.transColor, b.transColor);
				e.Graphics.DrawImage(myBitmap, target, 0, 0, myBitmap.Width, myBitmap.Height, GraphicsUnit.Pixel, attributes);
			}
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
		}
	}

	public class CEnhancedTimer : Timer, IEnhancedControl {
		private b4p b;
		public string name;

		public CEnhancedTimer(b4p b) {
			this.b = b;
		}

		public void AddEvents() {
			AddRunTimeEvent("Tick", name + "_tick");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}

	public class CEnhancedMenu : MenuItem, IEnhancedControl {
		private b4p b;
		public string name;

		public CEnhancedMenu(b4p b) {
			this.b = b;
		}

		/// <summary>
		/// Puts the item on the main menu of a form, or under another menu item, named by its key.
		/// </summary>
		public void AddToObject(string parent) {
			object owner = b.htControls[parent];
			if (owner is Form) {
				if (((Form)owner).Menu == null) ((Form)owner).Menu = new MainMenu();
				((Form)owner).Menu.MenuItems.Add(this);
			} else {
				((MenuItem)owner).MenuItems.Add(this);
			}
		}

		public void AddEvents() {
			AddRunTimeEvent("Click", name + "_click");
		}

		public void AddRunTimeEvent(string eventName, string subName) {
			b.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}
	}
}
