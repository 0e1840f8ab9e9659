using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Dbasic {

	/// <summary>
	/// Helpers that the generated code calls for strings, images and the control table.
	/// </summary>
	public class Other {
		private b4p b;

		public Other(b4p b) {
			this.b = b;
		}

		public string SubString(string s, int start, int count) {
			return s.Substring(start, count);
		}

		/// <summary>
		/// "" gives no image, a path the image in that file, and an Image that image.
		/// </summary>
		public Image GetBitmapFromString(object source) {
			if (source is Image) return (Image)source;
			if ((string)source == "") return null;
			// Read through a stream: GDI+ does not see the program's backslash paths.
			using (FileStream stream = new FileStream((string)source, FileMode.Open, FileAccess.Read))
			using (Image image = Image.FromStream(stream)) {
				return new Bitmap(image);
			}
		}

		public Image GetBitmapFromResource(string name) {
			using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
			using (Image image = Image.FromStream(stream)) {
				return new Bitmap(image);
			}
		}

		/// <summary>
		/// The names of a module's controls, without the "__main_" prefix of their keys: those of
		/// one form, or of all forms when form is "".
		/// </summary>
		public string[] GetControls(string module, string form) {
			string prefix = "__" + module.ToLower() + "_";
			ArrayList names = new ArrayList();
			foreach (DictionaryEntry entry in b.htControls) {
				string key = (string)entry.Key;
				if (!key.StartsWith(prefix)) continue;
				if (form != "" && !(entry.Value is Control && ((Control)entry.Value).TopLevelControl == b.htControls[prefix + form.ToLower()])) continue;
				names.Add(key.Substring(prefix.Length));
			}
			return (string[])names.ToArray(typeof(string));
		}

		/// <summary>
		/// The key of a control, less its leading "_".
		/// </summary>
		public string FixRuntimeControlName(string name, string module) {
			return "_" + module + "_" + name;
		}

		/// <summary>
		/// The kind of a control: Label, Image, ImageButton, Panel, TextBox, Button, CheckBox,
		/// Form, Menu or Timer.
		/// </summary>
		public string ControlType(string module, string name) {
			return b.htControls["__" + module + "_" + name.ToLower()].GetType().Name.Replace("CEnhanced", "");
		}

		public string GetStringFromObject(object value) {
			return Convert.ToString(value, b.cul);
		}
	}
}
