using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace Dbasic {

	/// <summary>
	/// The two shapes of sub kept in htSubs: no argument, or one string argument.
	/// </summary>
	public delegate string del0();
	public delegate string del1(string s);

	/// <summary>
	/// A file opened by the program and kept in htStreams; CloseProgram closes whatever is left.
	/// </summary>
	public interface IStream {
		void Close();
	}

	public class CStreamReader : StreamReader, IStream {
		public CStreamReader(string path, Encoding encoding) : base(path, encoding) {
		}
	}

	public class CStreamWriter : StreamWriter, IStream {
		public CStreamWriter(string path, bool append, Encoding encoding) : base(path, append, encoding) {
		}
	}

	public class CStreamRandom : FileStream, IStream {
		public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access) {
		}
	}

	/// <summary>
	/// The type of b4p.numbersCompare; the program never calls it.
	/// </summary>
	public class CCompareNumbers {
	}

	public partial class b4p {

		/// <summary>
		/// Every number is written and read as text in the invariant culture.
		/// </summary>
		public CultureInfo cul = CultureInfo.InvariantCulture;

		/// <summary>
		/// The screen's vertical resolution against the 96 DPI the layout was made for.
		/// </summary>
		public float scaleY = Graphics.FromHwnd(IntPtr.Zero).DpiY / 96f;

		/// <summary>
		/// A number from a number or from its text; an empty string is 0.
		/// </summary>
		public double LNum(object value) {
			if (value is string && (string)value == "") return 0;
			return Convert.ToDouble(value, cul);
		}
	}
}
