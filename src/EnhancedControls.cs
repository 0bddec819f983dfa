// The program's forms and controls: Windows Forms controls that know their name in htControls
// and call the subs that b4p registered for their events in htSubs.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	public interface IEnhancedControl
	{
		void AddRunTimeEvent(string eventName,string subName);
	}

	public class CEnhancedObject
	{
		/// <summary>
		/// The name of each library object, by the object.
		/// </summary>
		public Hashtable htShemotAzamim=new Hashtable();
		b4p main;
		public CEnhancedObject(b4p main)
		{
			this.main=main;
		}
		public object GetControlStringOrRef(string module,string name)
		{
			return main.htControls["__"+module+"_"+name];
		}
		/// <summary>
		/// Binds each event of the control for which htSubs holds a sub named name+"_"+event.
		/// </summary>
		public void AddEvents(IEnhancedControl control,string name)
		{
			foreach(string subName in main.htSubs.Keys)
				if(subName.StartsWith(name+"_"))
					control.AddRunTimeEvent(subName.Substring(name.Length+1),subName);
		}
		/// <summary>
		/// Binds the object's .NET event of that name, in any case, to the sub.
		/// </summary>
		public void AddRunTimeEvent(object ob,string name,string eventName,string subName)
		{
			ob.GetType().GetEvent(eventName,BindingFlags.IgnoreCase|BindingFlags.Public|BindingFlags.Instance)
				.AddEventHandler(ob,new EventHandler(delegate { RaiseEvent(name,subName); }));
		}
		/// <summary>
		/// Calls the sub with the event's arguments, and the control's name in b4p.sender.
		/// </summary>
		public void RaiseEvent(string name,string subName,params object[] args)
		{
			main.sender=name;
			((Delegate)main.htSubs[subName]).DynamicInvoke(args);
		}
	}

	public class CEnhancedForm : Form, IEnhancedControl
	{
		/// <summary>
		/// The client area that initialize() lays the controls out in.
		/// </summary>
		static readonly Size layoutSize=new Size(480,535);
		b4p main;
		public string name;
		public Graphics graphics;
		public CEnhancedForm(b4p main)
		{
			this.main=main;
			ClientSize=layoutSize;
			BackgroundImage=new Bitmap(layoutSize.Width,layoutSize.Height);
			graphics=Graphics.FromImage(BackgroundImage);
		}
		public void AddEvents()
		{
			main.CEnhancedObject.AddEvents(this,name);
		}
		public void AddRunTimeEvent(string eventName,string subName)
		{
			main.CEnhancedObject.AddRunTimeEvent(this,name,eventName,subName);
		}
		/// <summary>
		/// Shows the form in front. The first form shown is the main form.
		/// </summary>
		public void show()
		{
			if(main.mainForm==null)
				main.mainForm=this;
			main.shownForm=this;
			Show();
			// Under Mono a menu bar takes its height from the client area once the form is shown, so
			// the client area is sized again to hold the whole layout.
			ClientSize=layoutSize;
			Activate();
		}
		/// <summary>
		/// A page closed from its title bar is only hidden, until the program quits.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if(this!=main.mainForm && !main.quitFlag)
			{
				e.Cancel=true;
				Hide();
			}
			base.OnClosing(e);
		}
		/// <summary>
		/// Closing the main form ends the program.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			if(this==main.mainForm)
				main.CloseProgram();
		}
	}

	public class CEnhancedTextBox : TextBox, IEnhancedControl
	{
		b4p main;
		public string name;
		public CEnhancedTextBox(b4p main)
		{
			this.main=main;
		}
		public bool multiline
		{
			set { Multiline=value; }
		}
		public void AddEvents()
		{
			main.CEnhancedObject.AddEvents(this,name);
		}
		public void AddRunTimeEvent(string eventName,string subName)
		{
			main.CEnhancedObject.AddRunTimeEvent(this,name,eventName,subName);
		}
	}

	public class CEnhancedMenu : MenuItem, IEnhancedControl
	{
		b4p main;
		public string name;
		public CEnhancedMenu(b4p main)
		{
			this.main=main;
		}
		/// <summary>
		/// Puts the menu on the menu bar of the form registered under formName.
		/// </summary>
		public void AddToObject(string formName)
		{
			Form form=(Form)main.htControls[formName];
			if(form.Menu==null)
				form.Menu=new MainMenu();
			form.Menu.MenuItems.Add(this);
		}
		public void AddEvents()
		{
			main.CEnhancedObject.AddEvents(this,name);
		}
		public void AddRunTimeEvent(string eventName,string subName)
		{
			main.CEnhancedObject.AddRunTimeEvent(this,name,eventName,subName);
		}
	}

	public class CEnhancedImage : PictureBox, IEnhancedControl
	{
		b4p main;
		public string name;
		public CEnhancedImage(b4p main)
		{
			this.main=main;
		}
		/// <summary>
		/// "c" and a PictureBoxSizeMode: cNormal, cStretchImage, cAutoSize, cCenterImage, cZoom.
		/// </summary>
		public string MyImageMode
		{
			set { SizeMode=(PictureBoxSizeMode)Enum.Parse(typeof(PictureBoxSizeMode),value.Substring(1)); }
		}
		public Bitmap MyBitmap
		{
			set { Image=value; }
		}
		public void AddEvents()
		{
			main.CEnhancedObject.AddEvents(this,name);
		}
		public void AddRunTimeEvent(string eventName,string subName)
		{
			main.CEnhancedObject.AddRunTimeEvent(this,name,eventName,subName);
		}
	}

	public class CEnhancedImageButton : Button, IEnhancedControl
	{
		b4p main;
		public string name;
		public string imageMode;
		public bool Transparent;
		public CEnhancedImageButton(b4p main)
		{
			this.main=main;
		}
		public void AddEvents()
		{
			main.CEnhancedObject.AddEvents(this,name);
		}
		public void AddRunTimeEvent(string eventName,string subName)
		{
			main.CEnhancedObject.AddRunTimeEvent(this,name,eventName,subName);
		}
	}

	/// <summary>
	/// A grid of the rows that a query gives. Its selectionchanged event passes the column's name
	/// and the row's number when the user moves to another cell.
	/// </summary>
	public class CEnhancedTable : DataGrid, IEnhancedControl
	{
		b4p main;
		public string name;
		public CEnhancedTable(b4p main,string name)
		{
			this.main=main;
			this.name=name;
		}
		public Color propColor
		{
			set { BackColor=value; }
		}
		/// <summary>
		/// The cell's text, "" for an empty field. With shown, the row counts in the order that the
		/// table shows; without it, in the order of the query.
		/// </summary>
		public string GetCell(string column,int row,bool shown)
		{
			DataTable table=(DataTable)DataSource;
			return Convert.ToString(shown ? table.DefaultView[row][column] : table.Rows[row][column],b4p.cul);
		}
		public void AddEvents()
		{
			main.CEnhancedObject.AddEvents(this,name);
		}
		public void AddRunTimeEvent(string eventName,string subName)
		{
			if(eventName!="selectionchanged")
				main.CEnhancedObject.AddRunTimeEvent(this,name,eventName,subName);
			else
				// The sub runs once the grid has moved to the cell, since it may close the program.
				CurrentCellChanged+=delegate
				{
					BeginInvoke(new MethodInvoker(delegate
					{
						main.CEnhancedObject.RaiseEvent(name,subName,
							TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber].MappingName,CurrentCell.RowNumber.ToString(b4p.cul));
					}));
				};
		}
	}
}
