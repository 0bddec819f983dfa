// Stand-in for the outside form library FormLib, which can't be had here: only the members that
// src/b4p.cs calls, written from its callers.
using System.Windows.Forms;

namespace FormLib
{
	public class FormLib
	{
		public int alRight=(int)HorizontalAlignment.Right;
		public FormLib(Form form,Dbasic.b4p main)
		{
		}
		public void TextAlignment(Control control,int alignment)
		{
			((TextBox)control).TextAlign=(HorizontalAlignment)alignment;
		}
	}
}
