// Tests of Pocket Drugs: each starts the program as its Main does, on a drug database and a
// Titles.txt of its own beside it, and works it from inside its message loop as a user would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>
/// Starts the real program on files written beside the test assembly and works it from inside its
/// message loop. Two WinForms timers do the work. One answers each message box, even within a modal
/// loop. The other runs the test body once only program forms are open, then closes the main form
/// so that the b4p constructor returns. Tests share the one directory and static UI state, so they
/// run one at a time.
/// </summary>
public class ProgramTests
{
	/// <summary>
	/// The program reads pdrugs.sqlite and Titles.txt from this directory, so each test writes them
	/// here.
	/// </summary>
	static readonly string dir=Path.GetDirectoryName(new Uri(typeof(b4p).Assembly.CodeBase).LocalPath);
	static readonly string[] columns={"name_tejary","goroh_daroei","goroh_darmani","name_farsi","shekl_daroei",
		"masraf_hamelegi","mavared_masraf","mizan_masraf","mavared_mane","avarez_janebi","tavajohat","amozesh",
		"description","sharayet_negah","nokte"};
	/// <summary>
	/// A first line and then fifteen caption lines, " #1" to " #15", which the labels append to
	/// each field.
	/// </summary>
	static readonly string titles="Captions\n"+string.Join("\n",Enumerable.Range(1,15).Select(i=>" #"+i));
	/// <summary>
	/// The text of each message box shown, in order. Each is answered by answer.
	/// </summary>
	List<string> boxes=new List<string>();
	/// <summary>
	/// Yes lets the program go on after an error box; tests that need to end the program swap in a
	/// function returning No.
	/// </summary>
	Func<string,DialogResult> answer=text => DialogResult.Yes;

	/// <summary>
	/// Writes Titles.txt (none when titles is null) and pdrugs.sqlite with the first columnCount
	/// Stock columns and a row for each name, whose fields read "column of name" but for nokte,
	/// which stays NULL.
	/// </summary>
	static void WriteFiles(string titles,int columnCount,params string[] names)
	{
		// Titles.txt is deleted first, so a null titles really leaves the program without it.
		File.Delete(Path.Combine(dir,"Titles.txt"));
		if(titles!=null)
			File.WriteAllText(Path.Combine(dir,"Titles.txt"),titles);
		File.Delete(Path.Combine(dir,"pdrugs.sqlite"));
		using(SqliteConnection connection=new SqliteConnection("Data Source="+Path.Combine(dir,"pdrugs.sqlite")))
		{
			connection.Open();
			// With columnCount 14 the table has no nokte column, which the error test relies on.
			new SqliteCommand("CREATE TABLE Stock ("+string.Join(",",columns.Take(columnCount))+")",connection).ExecuteNonQuery();
			foreach(string name in names)
			{
				// Inserts always name the first 14 columns, so they work on a 14-column table and
				// leave nokte NULL on a 15-column one.
				SqliteCommand insert=new SqliteCommand("INSERT INTO Stock ("+string.Join(",",columns.Take(14))+") VALUES ("
					+string.Join(",",Enumerable.Range(0,14).Select(i => "@p"+i))+")",connection);
				for(int i=0;i<14;i++)
					insert.Parameters.AddWithValue("@p"+i,i==0 ? name : columns[i]+" of "+name);
				insert.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Starts the program and runs inLoop once its message loop runs, then closes the main form.
	/// </summary>
	b4p Start(Action<b4p> inLoop)
	{
		b4p app=null;
		Exception failure=null;
		// The box timer ticks faster than the loop timer, so a box shown during startup is
		// answered before the body would run.
		Timer boxTimer=new Timer{Interval=50},loopTimer=new Timer{Interval=200};
		boxTimer.Tick+=delegate
		{
			// Copied first, because answering a box closes it and changes OpenForms during the
			// loop.
			foreach(Form form in new ArrayList(Application.OpenForms))
				if(form is CEnhancedForm)
					app=(b4p)typeof(CEnhancedForm).GetField("main",BindingFlags.NonPublic|BindingFlags.Instance).GetValue(form);
				else if(form.GetType().Name=="MessageBoxForm" && form.DialogResult==DialogResult.None)
				{
					// The box text lives in a private field of Mono's MessageBoxForm. Checking for
					// DialogResult.None counts each box once, even if it stays open over several
					// ticks.
					boxes.Add((string)form.GetType().GetField("msgbox_text",BindingFlags.NonPublic|BindingFlags.Instance).GetValue(form));
					form.DialogResult=answer(boxes.Last());
				}
		};
		loopTimer.Tick+=delegate
		{
			// Waits until a form has revealed the b4p instance and no message box or other foreign
			// form is still open.
			if(app==null || Application.OpenForms.Cast<Form>().Any(form => !(form is CEnhancedForm)))
				return;
			loopTimer.Stop();
			try
			{
				inLoop(app);
			}
			catch(Exception e)
			{
				failure=e;
			}
			// The body may already have ended the program, as the error test does, so the form is
			// closed only if it still exists.
			if(!app.mainForm.IsDisposed)
				app.mainForm.Close();
		};
		boxTimer.Start();
		loopTimer.Start();
		// The constructor runs the whole program, message loop included, and returns only after
		// the main form closes.
		new b4p(new string[0]);
		boxTimer.Dispose();
		loopTimer.Dispose();
		// Rethrown with its original stack trace so that xUnit reports the assertion where it
		// failed.
		if(failure!=null)
			ExceptionDispatchInfo.Capture(failure).Throw();
		return app;
	}

	static string Label(b4p app,int number)
	{
		return ((Control)app.htControls["__main_label"+number]).Text;
	}

	static void Pick(b4p app,int row,int column)
	{
		((DataGrid)app.htControls["__main_table1"]).CurrentCell=new DataGridCell(row,column);
		// The selectionchanged sub is queued by BeginInvoke, so DoEvents is needed before its
		// results can be checked.
		Application.DoEvents();
	}

	[Fact]
	public void StartListsEveryDrugByTradeName()
	{
		WriteFiles(titles,15,"Zinc","Aspirin","Metformin");
		Start(app =>
		{
			DataGrid table=(DataGrid)app.htControls["__main_table1"];
			Assert.Same(app.htControls["__main_frmlist"],app.mainForm);
			Assert.Equal("      Pocket Drugs",app.mainForm.Text);
			Assert.Equal(3,((DataTable)table.DataSource).Rows.Count);
			// The rows were inserted out of order, so this checks that the list is sorted by trade
			// name.
			Assert.Equal(new[]{"Aspirin","Metformin","Zinc"},Enumerable.Range(0,3).Select(i => (string)table[i,0]));
			Assert.Equal(200,table.TableStyles[0].GridColumnStyles["name_tejary"].Width);
			Assert.Equal(HorizontalAlignment.Right,((TextBox)app.htControls["__main_label9"]).TextAlign);
			Assert.False(((Control)app.htControls["__main_imgsplash"]).Visible);
		});
		Assert.Empty(boxes);
	}

	[Fact]
	public void PickingADrugFillsBothPages()
	{
		WriteFiles(titles,15,"Zinc","Aspirin","Metformin");
		Start(app =>
		{
			Form page1=(Form)app.htControls["__main_frmdata"];
			Assert.False(page1.Visible);
			Pick(app,1,2);
			Assert.Equal("__main_table1",app.sender);
			Assert.True(page1.Visible);
			Assert.Equal("PAGE 1",page1.Text);
			Assert.Equal("Metformin #1",Label(app,1));
			Assert.Equal("mavared_masraf of Metformin #7",Label(app,7));
			Assert.Equal("mizan_masraf of Metformin #8",Label(app,8));
			Assert.Equal(" #15",Label(app,15));
			page1.Close();
			Assert.False(page1.Visible);
			((DataTable)((DataGrid)app.htControls["__main_table1"]).DataSource).DefaultView.Sort="name_tejary DESC";
			Pick(app,0,2);
			Assert.True(page1.Visible);
			Assert.Equal("Zinc #1",Label(app,1));
		});
	}

	[Fact]
	public void MenusMoveBetweenPagesAndList()
	{
		WriteFiles(titles,15,"Aspirin");
		Start(app =>
		{
			Form page1=(Form)app.htControls["__main_frmdata"],page2=(Form)app.htControls["__main_frmdata2"];
			Pick(app,0,1);
			((MenuItem)app.htControls["__main_mnup2"]).PerformClick();
			Assert.Same(page2,app.shownForm);
			Assert.True(page2.Visible);
			Assert.Equal("PAGE 2",page2.Text);
			// Cleared so that the next assertion proves mnup1 sets the caption again.
			page1.Text="";
			((MenuItem)app.htControls["__main_mnup1"]).PerformClick();
			Assert.Same(page1,app.shownForm);
			Assert.Equal("PAGE 1",page1.Text);
			((MenuItem)app.htControls["__main_mnulist1"]).PerformClick();
			Assert.Same(app.mainForm,app.shownForm);
			((MenuItem)app.htControls["__main_mnup2"]).PerformClick();
			((MenuItem)app.htControls["__main_mnulist2"]).PerformClick();
			Assert.Same(app.mainForm,app.shownForm);
		});
	}

	[Fact]
	public void MissingOrZeroTitlesLeaveCaptionsBlank()
	{
		WriteFiles(null,15,"Aspirin");
		Start(app =>
		{
			Assert.Empty(app.htStreams);
			Pick(app,0,1);
			Assert.Equal("Aspirin",Label(app,1));
		});
		// A missing Titles.txt gives exactly one error box, and the labels show the bare field.
		Assert.Equal(new[]{"Titles.txt file Error!"},boxes);
		WriteFiles("0\n"+titles,15,"Aspirin");
		Start(app =>
		{
			Assert.Empty(app.htStreams);
			Pick(app,0,1);
			Assert.Equal("Aspirin",Label(app,1));
		});
		// A file whose first line is 0 raises no further box; boxes still holds the one from the
		// first run.
		Assert.Single(boxes);
	}

	[Fact]
	public void ShowErrorYesGoesOnWithTimersAndNoEndsTheProgram()
	{
		WriteFiles(titles,14,"Aspirin","Zinc");
		Timer timer=new Timer{Interval=60000};
		bool pausedWhileOpen=false;
		// Records whether the timer was disabled while the box was open, then answers Yes to the
		// first two boxes and No to the third.
		answer=text =>
		{
			pausedWhileOpen=!timer.Enabled;
			return boxes.Count<3 ? DialogResult.Yes : DialogResult.No;
		};
		Start(app =>
		{
			app.htControls["timer"]=timer;
			timer.Enabled=true;
			Pick(app,0,1);
			Assert.True(pausedWhileOpen);
			Assert.True(timer.Enabled);
			Assert.False(app.quitFlag);
			// Called straight and not through Pick: a program that ends inside the DoEvents of Pick can
			// leave Mono's message loop waiting for a quit message that never comes.
			((Delegate)app.htSubs["__main_table1_selectionchanged"]).DynamicInvoke("name_tejary","1");
			Assert.True(app.quitFlag);
			Assert.True(app.mainForm.IsDisposed);
		});
		// The load error, the error from Pick and the error from the direct call, which was
		// answered No.
		Assert.Equal(3,boxes.Count);
		Assert.StartsWith("An error occurred on sub __main_loadtables.",boxes[0]);
		Assert.StartsWith("An error occurred on sub __main_table1_selectionchanged.",boxes[1]);
		bool looped=false;
		answer=text => DialogResult.No;
		// Answering No to the load error ends the program before the loop timer can run the body.
		b4p ended=Start(app => looped=true);
		Assert.False(looped);
		Assert.True(ended.quitFlag);
		Assert.Null(ended.shownForm);
	}

	[Fact]
	public void ClosingTheMainFormClosesEverything()
	{
		WriteFiles(titles,15,"Aspirin");
		Timer timer=new Timer{Interval=60000};
		// Opened by the test and handed to the program, to check that quitting closes every stream
		// it holds.
		CStreamReader stream=new CStreamReader(Path.Combine(dir,"Titles.txt"),Encoding.UTF8);
		Form page1=null;
		b4p ended=Start(app =>
		{
			Pick(app,0,1);
			page1=(Form)app.htControls["__main_frmdata"];
			app.htStreams.Add("stream",stream);
			app.htControls["timer"]=timer;
			timer.Enabled=true;
		});
		Assert.True(ended.quitFlag);
		Assert.True(page1.IsDisposed);
		Assert.False(timer.Enabled);
		Assert.Empty(ended.htStreams);
		Assert.Empty(ended.htControls);
		Assert.Throws<ObjectDisposedException>(() => stream.ReadLine());
	}
}
