// The program's runtime helpers in namespace Dbasic: the control table, the number comparer, the
// resource reader and the streams that b4p keeps in htStreams.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;

namespace Dbasic
{
	/// <summary>
	/// Every form, control and library object of the program, by its name.
	/// </summary>
	public class CHtControls : Hashtable
	{
	}

	/// <summary>
	/// Compares two values as numbers read with b4p.cul.
	/// </summary>
	public class CCompareNumbers : IComparer
	{
		public int Compare(object x,object y)
		{
			return Convert.ToDouble(x,b4p.cul).CompareTo(Convert.ToDouble(y,b4p.cul));
		}
	}

	public class Other
	{
		public Other(b4p main)
		{
		}
		/// <summary>
		/// The picture embedded in the program under that name.
		/// </summary>
		public Bitmap GetBitmapFromResource(string name)
		{
			return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(name));
		}
	}

	public interface IStream
	{
		void Close();
	}

	public class CStreamReader : StreamReader, IStream
	{
		public CStreamReader(string path,Encoding encoding) : base(path,encoding)
		{
		}
	}
}
