/*
 * Starts a Basic4ppc program that browses the rows of a Stock table held in an SQLite file and
 * shows each row's fields on two detail forms. The constructor works out the program directory and
 * then calls three methods in a fixed order. initialize builds every form, text box, menu and
 * image and registers them in htControls. _globals allocates the caption array. __main_app_start
 * creates the SQL and FormLib objects, shows the list form, loads the table, reads captions from
 * Titles.txt and right-aligns the labels. Selecting a row fills fifteen text boxes with cell text
 * plus captions. Every sub catches its own exceptions and reports them through ShowError, which
 * asks the user whether to continue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Text;
using Dbasic.EnhancedControls;

namespace Dbasic
{
    public class b4p
    {
	/// <summary>
	/// Built with useUserOverride false, so every double.Parse and ToString that uses cul always
	/// reads and writes '.' as the decimal separator, whatever the device's regional settings are;
	/// "3.5" parses as 3.5 everywhere.
	/// </summary>
	public static System.Globalization.CultureInfo cul=new System.Globalization.CultureInfo("en-US",false);
	public static double scaleX=1;
	public static double scaleY=1;
	public static bool autoScale=false;

//Basic4ppc code
private static void Main(string[] args) 
{new b4p(args);}
/// <summary>
/// Any exception thrown during startup shows a single "Error loading program" box. In that case
/// Application.Run is never reached, and the process ends when Main returns.
/// </summary>
public b4p(string[] args){
try{
CEnhancedObject = new Dbasic.EnhancedControls.CEnhancedObject(this);
Other=new Other(this);
dateFormat="MM/dd/yyyy";
timeFormat="HH:mm";
// Records the thread that built the program. That thread is also the one that runs the message
// loop below.
tdRunning=System.Threading.Thread.CurrentThread;
b4pdir=System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
// cPPC starts as "true" and is read again only by __main_loadtables. "true" opens the database
// next to the executable, and "false" opens the fixed /pocketdrugs path.
cPPC="true";
// CodeBase yields a URI, so the directory begins with "file:\" and those six characters are
// stripped, or under Mono with "file:" before a rooted path and those five are. cPPC becomes
// "false" only when the "file:\" prefix is present and the OS is not Windows CE.
if(b4pdir.StartsWith("file:/"))b4pdir=b4pdir.Remove(0,5);
if(b4pdir.StartsWith("file:\\"))
{b4pdir=b4pdir.Remove(0,6);
if(System.Environment.OSVersion.Platform!=PlatformID.WinCE)
cPPC="false";
}
var__main_args=args;
// initialize must run first because __main_app_start uses controls it creates. _globals must run
// before __main_app_start because the title reader writes into the caption array that _globals
// allocates.
initialize();
_globals();__main_app_start();
// shownForm is not set anywhere in this class. If nothing sets it during startup, the constructor
// returns without a message loop and the program exits.
if(shownForm!=null)System.Windows.Forms.Application.Run(shownForm);
}catch(Exception exc){System.Windows.Forms.MessageBox.Show("Error loading program.\n"+exc.Message,"Basic4ppc",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);}
}

 	public System.Threading.Thread tdRunning;
 	public Exception lastError;
        /// <summary>
        /// Controls that implement IEnhancedControl register the runtime event themselves. Every
        /// other object is handed to CEnhancedObject together with its name.
        /// </summary>
        private void AddRuntimeEvent(string name,string eventName,string subName){
		if(htControls[name] is IEnhancedControl)
			((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName,subName);
		else
			CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName,subName);
	}
        
	public Color transColor=Color.Violet;
	public SolidBrush foreBrush=new SolidBrush(Color.Violet);
	/// <summary>
	/// Maps each sub name to a delegate; initialize fills it with nine entries.
	/// </summary>
	public Hashtable htSubs=new Hashtable();
	/// <summary>
	/// Keyed by "__main_" names and holding both UI controls and library objects. ShowError and
	/// CloseProgram walk every entry in it.
	/// </summary>
	public CHtControls htControls=new CHtControls();
	public ASCIIEncoding ae=new ASCIIEncoding();
	public string sender="";
	/// <summary>
	/// Open streams keyed by name, such as "_main_c1" in the title reader. CloseProgram closes
	/// every entry left here.
	/// </summary>
	public Hashtable htStreams=new Hashtable();

	public Dbasic.EnhancedControls.CEnhancedForm mainForm;
	public Dbasic.EnhancedControls.CEnhancedForm shownForm;
	public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject;
	public CaseInsensitiveComparer caseNotCompare=new CaseInsensitiveComparer();
	public Comparer caseCompare=new Comparer(System.Globalization.CultureInfo.CurrentCulture);
	public CCompareNumbers numbersCompare=new CCompareNumbers();
	/// <summary>
	/// Basic-style equality in which an empty string matches "0" in either order; everything else
	/// is ordinal string equality. ("", "0") and ("0", "") are true, while ("0", "0.0") is false.
	/// </summary>
	public bool CompareEqual(string lSide,string rSide)
	{
		if (lSide=="" && rSide=="0" ||
			lSide=="0" && rSide == "")
			return true;
		return (lSide==rSide);
	}
	/// <summary>
	/// One-sided form of CompareEqual: only an empty left side matches "0" on the right, so ("0",
	/// "") is false.
	/// </summary>
	public bool LCompareEqual(string lSide,string rSide)
	{
		if (lSide=="" && rSide=="0")
			return true;
		return (lSide==rSide);
	}
	/// <summary>
	/// Mirror of LCompareEqual: only "0" on the left matches an empty right side.
	/// </summary>
	public bool RCompareEqual(string lSide,string rSide)
	{
		if (lSide=="0" && rSide=="")
			return true;
		return (lSide==rSide);
	}

	System.Random rnd=new Random();
	/// <summary>
	/// Once set, ShowError returns true at once without showing anything, so errors raised while
	/// the program is closing stay silent.
	/// </summary>
	public bool quitFlag;
	public const double fixX=1;
	public const double fixY=1;
	private Other Other;
	private string[] localVars;
	public string dateFormat,timeFormat;
	public string b4pdir="";
	public static string cPPC="";
	/// <summary>
	/// Returns true when the program is stopping and false when the user chose to continue; the
	/// subs in this class ignore the result. Every enabled Timer in htControls is switched off
	/// while the modal box is open, so its ticks cannot run meanwhile. Only those timers are
	/// switched back on after Yes, and timers that were already off stay off. Choosing No sets
	/// quitFlag and closes mainForm if one is set.
	/// </summary>
	public bool ShowError(Exception ex,string subName)
	{
		System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
		if(quitFlag)return true;
		ArrayList tempTimers=new ArrayList();
		foreach(DictionaryEntry de in htControls)
		{
			object ob=de.Value;
			if(ob is Timer && ((Timer)ob).Enabled)
			{
				((Timer)ob).Enabled=false;
				tempTimers.Add(ob);
			}
		}
		if(System.Windows.Forms.MessageBox.Show("An error occurred on sub "+subName+".\r\n\r\n"+ex.Message+"\r\nContinue?",
			"Basic4ppc",MessageBoxButtons.YesNo,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1)==DialogResult.No)
		{
			quitFlag=true;
			if(mainForm!=null)mainForm.Close();
			return true;
		} else
		{
			foreach(Timer tim in tempTimers)
				tim.Enabled=true;
			return false;
		}
	}
	/// <summary>
	/// quitFlag is set first so any error raised during teardown returns through ShowError
	/// silently. Every stream is closed before the controls go. For each control, forms other than
	/// mainForm are closed and timers stopped, and then anything IDisposable is disposed. A failing
	/// Dispose is swallowed so the remaining objects are still released.
	/// </summary>
	public void CloseProgram()
	{
		quitFlag=true;		
		shownForm=null;
		if(CEnhancedObject.htShemotAzamim!=null)
			CEnhancedObject.htShemotAzamim.Clear();
		foreach(DictionaryEntry de in htStreams)
			((IStream)de.Value).Close();
		htStreams.Clear();
		foreach(DictionaryEntry de in htControls)
		{
			var ob=de.Value;
			if(ob is Dbasic.EnhancedControls.CEnhancedForm && ob!=mainForm)
				((Dbasic.EnhancedControls.CEnhancedForm)ob).Close();
			else if(ob is Timer)
				((Timer)ob).Enabled=false;
			try{
				if(ob!=null && ob is IDisposable){
				((IDisposable)ob).Dispose();
			}
			}catch{}
		}
		htControls.Clear();
		GC.Collect();
		System.Windows.Forms.Cursor.Current=System.Windows.Forms.Cursors.Default;
	}

/// <summary>
/// Delegates for subs taking zero to three string arguments and returning a string. A sub must be
/// registered with the delegate matching its parameter count, so selectionchanged uses del2.
/// </summary>
public delegate string del0();
public delegate string del1(string a);
public delegate string del2(string a,string b);
public delegate string del3(string a,string b,string c);
/// <summary>
/// The array has 17 slots, but the title reader and selectionchanged only use indexes 1 to 15.
/// </summary>
private string _globals(){
var__main_verno="1.0.1";
var__main_path="/SD-MMC CARD/pocketdrugs/";
var__main_gemfields=new string[17];
return "";
}private string __main_table1_selectionchanged(string var__main_colname,string var__main_row){
try{
__main_frmdata.Text=__main_table1.GetCell("name_tejary",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true);
__main_label1.Text=__main_table1.GetCell("name_tejary",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[1]??"");
__main_label2.Text=__main_table1.GetCell("goroh_daroei",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[2]??"");
__main_label3.Text=__main_table1.GetCell("goroh_darmani",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[3]??"");
__main_label4.Text=__main_table1.GetCell("name_farsi",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[4]??"");
__main_label5.Text=__main_table1.GetCell("shekl_daroei",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[5]??"");
__main_label6.Text=__main_table1.GetCell("masraf_hamelegi",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[6]??"");
__main_label7.Text=__main_table1.GetCell("mavared_masraf",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[7]??"");
__main_label8.Text=__main_table1.GetCell("mizan_masraf",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[8]??"");
__main_label9.Text=__main_table1.GetCell("mavared_mane",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[9]??"");
__main_label10.Text=__main_table1.GetCell("avarez_janebi",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[10]??"");
__main_label11.Text=__main_table1.GetCell("tavajohat",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[11]??"");
__main_label12.Text=__main_table1.GetCell("amozesh",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[12]??"");
__main_label13.Text=__main_table1.GetCell("description",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[13]??"");
__main_label14.Text=__main_table1.GetCell("sharayet_negah",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[14]??"");
__main_label15.Text=__main_table1.GetCell("nokte",(int)(double.Parse(var__main_row==""?"0":var__main_row,cul)),true)+(((string[])var__main_gemfields)[15]??"");
// This replaces the title set from name_tejary above, so frmdata is always shown titled "PAGE 1".
__main_frmdata.Text="PAGE 1";
__main_frmdata.show();
return "";
}catch(Exception __err__){
ShowError(__err__,"__main_table1_selectionchanged");
}
return "";
}
/// <summary>
/// Handler for the PAGE 1 menu item, which initialize attaches to frmdata2.
/// </summary>
private string __main_mnup1_click(){
try{
__main_frmdata.Text="PAGE 1";
__main_frmdata.show();
return "";
}catch(Exception __err__){
ShowError(__err__,"__main_mnup1_click");
}
return "";
}
/// <summary>
/// Each text box is looked up by its name in module "main" and right-aligned through FormLib.
/// __main_flb is created in __main_app_start, so this must run after it. Otherwise the first line
/// throws, and the exception goes to ShowError with no label aligned.
/// </summary>
private string __main_justifyright(){
try{
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label1"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label2"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label3"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label4"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label5"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label6"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label7"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label8"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label9"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label10"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label11"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label12"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label13"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label14"),__main_flb.alRight);
__main_flb.TextAlignment((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","label15"),__main_flb.alRight);
return "";
}catch(Exception __err__){
ShowError(__err__,"__main_justifyright");
}
return "";
}
/// <summary>
/// Loads every row of Stock, sorted by name_tejary, into table1, then sets column widths. Most
/// columns get 700, name_tejary 200 and description 500, which is far wider than the 450-pixel
/// grid. Widths are looked up by column name in TableStyles[0]. If a column is absent the lookup
/// fails, the exception is reported through ShowError, and the remaining widths are not set.
/// </summary>
private string __main_loadtables(){
try{
// The database file name is the same in both branches; only the directory changes with cPPC.
if(cPPC=="true")__main_con.Open("Data Source = "+b4pdir+"/pdrugs.sqlite");else __main_con.Open("Data Source = /pocketdrugs/pdrugs.sqlite");
__main_cmd.CommandText="SELECT * FROM Stock ORDER BY name_tejary";
__main_cmd.ExecuteTable((System.Windows.Forms.DataGrid)CEnhancedObject.GetControlStringOrRef("main","table1"),450);
__main_table1.TableStyles[0].GridColumnStyles["name_tejary"].Width=200;
__main_table1.TableStyles[0].GridColumnStyles["goroh_daroei"].Width=700;
__main_table1.TableStyles[0].GridColumnStyles["goroh_darmani"].Width=700;
__main_table1.TableStyles[0].GridColumnStyles["name_farsi"].Width=700;
__main_table1.TableStyles[0].GridColumnStyles["shekl_daroei"].Width=700;
__main_table1.TableStyles[0].GridColumnStyles["masraf_hamelegi"].Width=700;
__main_table1.TableStyles[0].GridColumnStyles["mavared_masraf"].Width=700;
__main_table1.TableStyles[0].GridColumnStyles["mizan_masraf"].Width=700;
__main_table1.TableStyles[0].GridColumnStyles["mavared_mane"].Width=700;
__main_table1.TableStyles[0].GridColumnStyles["avarez_janebi"].Width=700;
__main_table1.TableStyles[0].GridColumnStyles["tavajohat"].Width=700;
__main_table1.TableStyles[0].GridColumnStyles["amozesh"].Width=700;
__main_table1.TableStyles[0].GridColumnStyles["description"].Width=500;
__main_table1.TableStyles[0].GridColumnStyles["sharayet_negah"].Width=700;
__main_table1.TableStyles[0].GridColumnStyles["nokte"].Width=700;
return "";
}catch(Exception __err__){
ShowError(__err__,"__main_loadtables");
}
return "";
}
/// <summary>
/// Handler for the LIST menu on frmdata; the LIST menu on frmdata2 uses a twin sub with the same
/// body.
/// </summary>
private string __main_mnulist1_click(){
try{
__main_frmlist.show();
return "";
}catch(Exception __err__){
ShowError(__err__,"__main_mnulist1_click");
}
return "";
}
private string __main_mnulist2_click(){
try{
__main_frmlist.show();
return "";
}catch(Exception __err__){
ShowError(__err__,"__main_mnulist2_click");
}
return "";
}
/// <summary>
/// Reads captions 1 to 15 from Titles.txt in the program directory. Any exception after errLine_ is
/// set goes to the catch, which saves the locals and sets err__main_read_titles_file to 1 before
/// calling this sub again. That second call restores the locals and shows "Titles.txt file Error!".
/// It also closes the stream if it is still registered and returns, so the recursion is one level
/// deep.
/// </summary>
private string __main_read_titles_file(){
string __left="";
string iLine="";
string Ln="";
string i="";
int errLine_=0;
try{
if(err__main_read_titles_file>0){
// Restore order matches the array built in the catch: {__left, iLine, Ln, i}.
i=localVars[3];Ln=localVars[2];iLine=localVars[1];__left=localVars[0];
if(err__main_read_titles_file==1){
err__main_read_titles_file=0;
System.Windows.Forms.MessageBox.Show("Titles.txt file Error!",
"",MessageBoxButtons.OK, MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
if(htStreams.Contains("_main_c1")){
((IStream)htStreams["_main_c1"]).Close();
htStreams.Remove("_main_c1");System.GC.Collect();
}
return "";
}
}
// Set before any file work, so every failure from here on takes the recovery path instead of
// ShowError.
errLine_=1;
// The loop counter is kept as a string and re-parsed on each pass. It runs from 1 to 15 and blanks
// every caption, so a failed or short read never leaves text from an earlier call.
for(i=1M.ToString(cul);double.Parse(i,cul)<=15;i=(double.Parse(i,cul) + 1D).ToString(cul)){
((string[])var__main_gemfields)[(int)double.Parse(i,cul)]="";
}
// Hashtable.Add throws if "_main_c1" is already present. Every exit path below removes the key, so
// repeated calls can add it again. The file is read as UTF-8 from b4pdir, regardless of cPPC.
htStreams.Add("_main_c1",new CStreamReader(System.IO.Path.Combine(b4pdir,"Titles.txt"),System.Text.Encoding.UTF8));
// The first line acts only as a flag and is never stored; the loop after the check puts the next
// fifteen lines into captions 1 to 15. A missing line becomes "@eof@". For example, a file with a
// flag line and ten captions leaves captions 11 to 15 as "@eof@", and that text is appended to the
// last five text boxes.
iLine=((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine();Ln=iLine==null ? "@eof@":iLine;
// LCompareEqual is true when the first line is empty or exactly "0". Either case closes the file
// and ends the read with all captions left blank.
if(LCompareEqual(Ln,"0")){
((IStream)htStreams["_main_c1"]).Close();
htStreams.Remove("_main_c1");
return "";
}for(i=1M.ToString(cul);double.Parse(i,cul)<=15;i=(double.Parse(i,cul) + 1D).ToString(cul)){
((string[])var__main_gemfields)[(int)double.Parse(i,cul)]= (__left=((System.IO.StreamReader)htStreams["_main_c1"]).ReadLine())==null ? "@eof@":__left;
}if(htStreams.Contains("_main_c1")){
((IStream)htStreams["_main_c1"]).Close();
// Removing the key lets a later call add the stream again.
htStreams.Remove("_main_c1");System.GC.Collect();
}
return "";
}catch(Exception __err__){
// errLine_ is only zero before the first statement inside try, so in practice every exception here
// is recovered through the recursive call.
if(errLine_>0){
lastError=__err__;
err__main_read_titles_file=errLine_;
localVars=new string[]{__left,iLine,Ln,i};
return __main_read_titles_file();
}
ShowError(__err__,"__main_read_titles_file");
}
return "";
}
/// <summary>
/// Handler for the PAGE 2 menu item, which initialize attaches to frmdata.
/// </summary>
private string __main_mnup2_click(){
try{
__main_frmdata2.Text="PAGE 2";
__main_frmdata2.show();
return "";
}catch(Exception __err__){
ShowError(__err__,"__main_mnup2_click");
}
return "";
}
/// <summary>
/// The splash image covers the list form while loading and is hidden at the end. frmlist is shown
/// and refreshed first so the splash is painted before the query runs. The Command is built on
/// __main_con.Value, so the connection must be created first. justifyright needs __main_flb, so
/// FormLib must exist before it runs. Loading, title reading and alignment each catch their own
/// errors, so a failure in one does not stop the next.
/// </summary>
private string __main_app_start(){
try{
__main_imgsplash.Visible=true;
// When an object is already registered under this name, its reverse entry in htShemotAzamim is
// dropped before the replacement is stored. Each new object is then keyed both by name in
// htControls and by object in htShemotAzamim.
if(htControls["__main_con"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_con"]);
__main_con=new B4PSQL.Connection();htControls["__main_con"]=__main_con;
CEnhancedObject.htShemotAzamim[__main_con]="__main_con";
if(htControls["__main_reader"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_reader"]);
__main_reader=new B4PSQL.DataReader();htControls["__main_reader"]=__main_reader;
CEnhancedObject.htShemotAzamim[__main_reader]="__main_reader";
if(htControls["__main_cmd"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_cmd"]);
__main_cmd=new B4PSQL.Command("",__main_con.Value);htControls["__main_cmd"]=__main_cmd;
CEnhancedObject.htShemotAzamim[__main_cmd]="__main_cmd";
if(htControls["__main_flb"]!=null) CEnhancedObject.htShemotAzamim.Remove(htControls["__main_flb"]);
// FormLib is bound to frmlist and later used to align text boxes that live on the two data forms.
__main_flb=new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","frmlist"),this);htControls["__main_flb"]=__main_flb;
CEnhancedObject.htShemotAzamim[__main_flb]="__main_flb";
__main_frmlist.show();
__main_frmlist.Text="      Pocket Drugs";
__main_frmlist.Refresh();
__main_loadtables();
__main_read_titles_file();
__main_justifyright();
__main_imgsplash.Visible=false;
return "";
}catch(Exception __err__){
ShowError(__err__,"__main_app_start");
}
return "";
}
/// <summary>
/// Created by initialize: the three forms, fifteen multiline text boxes, four menu items, the
/// splash image, the table and an image button.
/// </summary>
private CEnhancedForm __main_frmdata2;
private CEnhancedTextBox __main_label15;
private CEnhancedTextBox __main_label14;
private CEnhancedTextBox __main_label13;
private CEnhancedTextBox __main_label12;
private CEnhancedTextBox __main_label11;
private CEnhancedTextBox __main_label10;
private CEnhancedTextBox __main_label9;
private CEnhancedTextBox __main_label8;
private CEnhancedMenu __main_mnulist2;
private CEnhancedMenu __main_mnup1;
private CEnhancedForm __main_frmdata;
private CEnhancedTextBox __main_label7;
private CEnhancedTextBox __main_label6;
private CEnhancedTextBox __main_label5;
private CEnhancedTextBox __main_label4;
private CEnhancedTextBox __main_label3;
private CEnhancedTextBox __main_label2;
private CEnhancedTextBox __main_label1;
private CEnhancedMenu __main_mnulist1;
private CEnhancedMenu __main_mnup2;
private CEnhancedForm __main_frmlist;
private CEnhancedImage __main_imgsplash;
private CEnhancedTable __main_table1;
private CEnhancedImageButton __main_imggps;
/// <summary>
/// Library objects created in __main_app_start rather than initialize, so they are null until that
/// sub runs.
/// </summary>
B4PSQL.Command __main_cmd;
B4PSQL.Connection __main_con;
FormLib.FormLib __main_flb;
B4PSQL.DataReader __main_reader;
string[] var__main_args;
string var__main_verno="";
string var__main_path="";
/// <summary>
/// Holds the string[17] created in _globals; every use casts it back to string[].
/// </summary>
object var__main_gemfields;
/// <summary>
/// Non-zero only while the title reader's catch hands control to the recursive call, which resets
/// it to 0.
/// </summary>
int err__main_read_titles_file;
/// <summary>
/// Registers the nine subs by name, then builds each object in a fixed pattern: construct with
/// this, set name and properties, AddEvents, add to the parent form, and add to htControls.
/// htControls.Add rejects a duplicate key, so this runs once per instance. Color.FromArgb(-1) is
/// opaque white (0xFFFFFFFF), and -16777216 is opaque black (0xFF000000).
/// </summary>
void initialize(){
htSubs.Add("__main_app_start",new del0(__main_app_start));
htSubs.Add("__main_mnup2_click",new del0(__main_mnup2_click));
htSubs.Add("__main_read_titles_file",new del0(__main_read_titles_file));
htSubs.Add("__main_mnulist2_click",new del0(__main_mnulist2_click));
htSubs.Add("__main_mnulist1_click",new del0(__main_mnulist1_click));
htSubs.Add("__main_loadtables",new del0(__main_loadtables));
htSubs.Add("__main_justifyright",new del0(__main_justifyright));
htSubs.Add("__main_mnup1_click",new del0(__main_mnup1_click));
htSubs.Add("__main_table1_selectionchanged",new del2(__main_table1_selectionchanged));
// Each form is created before its children so they can be added to its Controls. Its surface is
// filled with the back color right away.
__main_frmdata2=new CEnhancedForm(this);__main_frmdata2.name="__main_frmdata2";
__main_frmdata2.Text="frmData2";__main_frmdata2.BackColor=Color.FromArgb(-1);__main_frmdata2.graphics.FillRectangle(new SolidBrush(__main_frmdata2.BackColor),0,0,__main_frmdata2.Width,__main_frmdata2.Height);
__main_frmdata2.AddEvents();
htControls.Add("__main_frmdata2",__main_frmdata2);
__main_label15=new CEnhancedTextBox(this);__main_label15.name="__main_label15";
// The frmdata2 text boxes are 60 tall and 455 wide, with tops 10, 80, 145 and onward in steps of
// 65. label15 at top 470 therefore ends at 530.
__main_label15.Left=15;__main_label15.Top=470;__main_label15.Width=455;__main_label15.Text="15";__main_label15.BackColor=Color.FromArgb(-1);__main_label15.ForeColor=Color.FromArgb(-16777216);__main_label15.Enabled=true;__main_label15.Visible=true;__main_label15.Height=60;__main_label15.Font=new Font(__main_label15.Font.Name,8f,__main_label15.Font.Style);__main_label15.multiline=true;
__main_label15.AddEvents();
__main_frmdata2.Controls.Add(__main_label15);
htControls.Add("__main_label15",__main_label15);
__main_label14=new CEnhancedTextBox(this);__main_label14.name="__main_label14";
__main_label14.Left=15;__main_label14.Top=405;__main_label14.Width=455;__main_label14.Text="14";__main_label14.BackColor=Color.FromArgb(-1);__main_label14.ForeColor=Color.FromArgb(-16777216);__main_label14.Enabled=true;__main_label14.Visible=true;__main_label14.Height=60;__main_label14.Font=new Font(__main_label14.Font.Name,8f,__main_label14.Font.Style);__main_label14.multiline=true;
__main_label14.AddEvents();
__main_frmdata2.Controls.Add(__main_label14);
htControls.Add("__main_label14",__main_label14);
__main_label13=new CEnhancedTextBox(this);__main_label13.name="__main_label13";
__main_label13.Left=15;__main_label13.Top=340;__main_label13.Width=455;__main_label13.Text="13";__main_label13.BackColor=Color.FromArgb(-1);__main_label13.ForeColor=Color.FromArgb(-16777216);__main_label13.Enabled=true;__main_label13.Visible=true;__main_label13.Height=60;__main_label13.Font=new Font(__main_label13.Font.Name,8f,__main_label13.Font.Style);__main_label13.multiline=true;
__main_label13.AddEvents();
__main_frmdata2.Controls.Add(__main_label13);
htControls.Add("__main_label13",__main_label13);
__main_label12=new CEnhancedTextBox(this);__main_label12.name="__main_label12";
__main_label12.Left=15;__main_label12.Top=275;__main_label12.Width=455;__main_label12.Text="12";__main_label12.BackColor=Color.FromArgb(-1);__main_label12.ForeColor=Color.FromArgb(-16777216);__main_label12.Enabled=true;__main_label12.Visible=true;__main_label12.Height=60;__main_label12.Font=new Font(__main_label12.Font.Name,8f,__main_label12.Font.Style);__main_label12.multiline=true;
__main_label12.AddEvents();
__main_frmdata2.Controls.Add(__main_label12);
htControls.Add("__main_label12",__main_label12);
__main_label11=new CEnhancedTextBox(this);__main_label11.name="__main_label11";
__main_label11.Left=15;__main_label11.Top=210;__main_label11.Width=455;__main_label11.Text="11";__main_label11.BackColor=Color.FromArgb(-1);__main_label11.ForeColor=Color.FromArgb(-16777216);__main_label11.Enabled=true;__main_label11.Visible=true;__main_label11.Height=60;__main_label11.Font=new Font(__main_label11.Font.Name,8f,__main_label11.Font.Style);__main_label11.multiline=true;
__main_label11.AddEvents();
__main_frmdata2.Controls.Add(__main_label11);
htControls.Add("__main_label11",__main_label11);
__main_label10=new CEnhancedTextBox(this);__main_label10.name="__main_label10";
__main_label10.Left=15;__main_label10.Top=145;__main_label10.Width=455;__main_label10.Text="10";__main_label10.BackColor=Color.FromArgb(-1);__main_label10.ForeColor=Color.FromArgb(-16777216);__main_label10.Enabled=true;__main_label10.Visible=true;__main_label10.Height=60;__main_label10.Font=new Font(__main_label10.Font.Name,8f,__main_label10.Font.Style);__main_label10.multiline=true;
__main_label10.AddEvents();
__main_frmdata2.Controls.Add(__main_label10);
htControls.Add("__main_label10",__main_label10);
__main_label9=new CEnhancedTextBox(this);__main_label9.name="__main_label9";
__main_label9.Left=15;__main_label9.Top=80;__main_label9.Width=455;__main_label9.Text="9";__main_label9.BackColor=Color.FromArgb(-1);__main_label9.ForeColor=Color.FromArgb(-16777216);__main_label9.Enabled=true;__main_label9.Visible=true;__main_label9.Height=60;__main_label9.Font=new Font(__main_label9.Font.Name,8f,__main_label9.Font.Style);__main_label9.multiline=true;
__main_label9.AddEvents();
__main_frmdata2.Controls.Add(__main_label9);
htControls.Add("__main_label9",__main_label9);
__main_label8=new CEnhancedTextBox(this);__main_label8.name="__main_label8";
__main_label8.Left=15;__main_label8.Top=10;__main_label8.Width=455;__main_label8.Text="8";__main_label8.BackColor=Color.FromArgb(-1);__main_label8.ForeColor=Color.FromArgb(-16777216);__main_label8.Enabled=true;__main_label8.Visible=true;__main_label8.Height=60;__main_label8.Font=new Font(__main_label8.Font.Name,8f,__main_label8.Font.Style);__main_label8.multiline=true;
__main_label8.AddEvents();
__main_frmdata2.Controls.Add(__main_label8);
htControls.Add("__main_label8",__main_label8);
__main_mnulist2=new CEnhancedMenu(this);
__main_mnulist2.name="__main_mnulist2";
__main_mnulist2.Text="LIST";
__main_mnulist2.Enabled=true;
__main_mnulist2.Checked=false;
// The menu refers to its form by the same name string under which that form is stored in
// htControls.
__main_mnulist2.AddToObject("__main_frmdata2");
__main_mnulist2.AddEvents();
htControls.Add("__main_mnulist2",__main_mnulist2);
__main_mnup1=new CEnhancedMenu(this);
__main_mnup1.name="__main_mnup1";
__main_mnup1.Text="PAGE 1";
__main_mnup1.Enabled=true;
__main_mnup1.Checked=false;
__main_mnup1.AddToObject("__main_frmdata2");
__main_mnup1.AddEvents();
htControls.Add("__main_mnup1",__main_mnup1);
__main_frmdata=new CEnhancedForm(this);__main_frmdata.name="__main_frmdata";
__main_frmdata.Text="frmData";__main_frmdata.BackColor=Color.FromArgb(-1);__main_frmdata.graphics.FillRectangle(new SolidBrush(__main_frmdata.BackColor),0,0,__main_frmdata.Width,__main_frmdata.Height);
__main_frmdata.AddEvents();
htControls.Add("__main_frmdata",__main_frmdata);
__main_label7=new CEnhancedTextBox(this);__main_label7.name="__main_label7";
// The frmdata text boxes are 460 wide, with tops from 5 to 435, and each box is 60 tall.
__main_label7.Left=10;__main_label7.Top=435;__main_label7.Width=460;__main_label7.Text="7";__main_label7.BackColor=Color.FromArgb(-1);__main_label7.ForeColor=Color.FromArgb(-16777216);__main_label7.Enabled=true;__main_label7.Visible=true;__main_label7.Height=60;__main_label7.Font=new Font(__main_label7.Font.Name,8f,__main_label7.Font.Style);__main_label7.multiline=true;
__main_label7.AddEvents();
__main_frmdata.Controls.Add(__main_label7);
htControls.Add("__main_label7",__main_label7);
__main_label6=new CEnhancedTextBox(this);__main_label6.name="__main_label6";
__main_label6.Left=10;__main_label6.Top=365;__main_label6.Width=460;__main_label6.Text="6";__main_label6.BackColor=Color.FromArgb(-1);__main_label6.ForeColor=Color.FromArgb(-16777216);__main_label6.Enabled=true;__main_label6.Visible=true;__main_label6.Height=60;__main_label6.Font=new Font(__main_label6.Font.Name,8f,__main_label6.Font.Style);__main_label6.multiline=true;
__main_label6.AddEvents();
__main_frmdata.Controls.Add(__main_label6);
htControls.Add("__main_label6",__main_label6);
__main_label5=new CEnhancedTextBox(this);__main_label5.name="__main_label5";
__main_label5.Left=10;__main_label5.Top=290;__main_label5.Width=460;__main_label5.Text="5";__main_label5.BackColor=Color.FromArgb(-1);__main_label5.ForeColor=Color.FromArgb(-16777216);__main_label5.Enabled=true;__main_label5.Visible=true;__main_label5.Height=60;__main_label5.Font=new Font(__main_label5.Font.Name,8f,__main_label5.Font.Style);__main_label5.multiline=true;
__main_label5.AddEvents();
__main_frmdata.Controls.Add(__main_label5);
htControls.Add("__main_label5",__main_label5);
__main_label4=new CEnhancedTextBox(this);__main_label4.name="__main_label4";
__main_label4.Left=10;__main_label4.Top=220;__main_label4.Width=460;__main_label4.Text="4";__main_label4.BackColor=Color.FromArgb(-1);__main_label4.ForeColor=Color.FromArgb(-16777216);__main_label4.Enabled=true;__main_label4.Visible=true;__main_label4.Height=60;__main_label4.Font=new Font(__main_label4.Font.Name,8f,__main_label4.Font.Style);__main_label4.multiline=true;
__main_label4.AddEvents();
__main_frmdata.Controls.Add(__main_label4);
htControls.Add("__main_label4",__main_label4);
__main_label3=new CEnhancedTextBox(this);__main_label3.name="__main_label3";
__main_label3.Left=10;__main_label3.Top=150;__main_label3.Width=460;__main_label3.Text="3";__main_label3.BackColor=Color.FromArgb(-1);__main_label3.ForeColor=Color.FromArgb(-16777216);__main_label3.Enabled=true;__main_label3.Visible=true;__main_label3.Height=60;__main_label3.Font=new Font(__main_label3.Font.Name,8f,__main_label3.Font.Style);__main_label3.multiline=true;
__main_label3.AddEvents();
__main_frmdata.Controls.Add(__main_label3);
htControls.Add("__main_label3",__main_label3);
__main_label2=new CEnhancedTextBox(this);__main_label2.name="__main_label2";
__main_label2.Left=10;__main_label2.Top=80;__main_label2.Width=460;__main_label2.Text="2";__main_label2.BackColor=Color.FromArgb(-1);__main_label2.ForeColor=Color.FromArgb(-16777216);__main_label2.Enabled=true;__main_label2.Visible=true;__main_label2.Height=60;__main_label2.Font=new Font(__main_label2.Font.Name,8f,__main_label2.Font.Style);__main_label2.multiline=true;
__main_label2.AddEvents();
__main_frmdata.Controls.Add(__main_label2);
htControls.Add("__main_label2",__main_label2);
__main_label1=new CEnhancedTextBox(this);__main_label1.name="__main_label1";
// Its design-time text "TextBox1" stays visible until a row is selected.
__main_label1.Left=10;__main_label1.Top=5;__main_label1.Width=460;__main_label1.Text="TextBox1";__main_label1.BackColor=Color.FromArgb(-1);__main_label1.ForeColor=Color.FromArgb(-16777216);__main_label1.Enabled=true;__main_label1.Visible=true;__main_label1.Height=60;__main_label1.Font=new Font(__main_label1.Font.Name,8f,__main_label1.Font.Style);__main_label1.multiline=true;
__main_label1.AddEvents();
__main_frmdata.Controls.Add(__main_label1);
htControls.Add("__main_label1",__main_label1);
__main_mnulist1=new CEnhancedMenu(this);
__main_mnulist1.name="__main_mnulist1";
__main_mnulist1.Text="LIST";
__main_mnulist1.Enabled=true;
__main_mnulist1.Checked=false;
__main_mnulist1.AddToObject("__main_frmdata");
__main_mnulist1.AddEvents();
htControls.Add("__main_mnulist1",__main_mnulist1);
__main_mnup2=new CEnhancedMenu(this);
__main_mnup2.name="__main_mnup2";
__main_mnup2.Text="PAGE 2";
__main_mnup2.Enabled=true;
__main_mnup2.Checked=false;
__main_mnup2.AddToObject("__main_frmdata");
__main_mnup2.AddEvents();
htControls.Add("__main_mnup2",__main_mnup2);
__main_frmlist=new CEnhancedForm(this);__main_frmlist.name="__main_frmlist";
__main_frmlist.Text="frmList";__main_frmlist.BackColor=Color.FromArgb(-4934411);__main_frmlist.graphics.FillRectangle(new SolidBrush(__main_frmlist.BackColor),0,0,__main_frmlist.Width,__main_frmlist.Height);
__main_frmlist.AddEvents();
htControls.Add("__main_frmlist",__main_frmlist);
// Starts hidden and is shown only while __main_app_start loads data. It is 480 by 535 at 0,0 and
// is added to frmlist before table1 and imggps, so under WinForms z-order it sits in front of them
// while visible.
__main_imgsplash=new CEnhancedImage(this);__main_imgsplash.name="__main_imgsplash";
__main_imgsplash.Left=0;__main_imgsplash.Top=0;__main_imgsplash.Width=480;__main_imgsplash.Height=535;
__main_imgsplash.BackColor=Color.FromArgb(-657956);
__main_imgsplash.Enabled=true;__main_imgsplash.Visible=false;
__main_imgsplash.MyImageMode="cCenterImage";
// The image is loaded from the embedded resource named "b4p.splashv.jpg".
__main_imgsplash.MyBitmap=Other.GetBitmapFromResource("b4p.splashv.jpg");
__main_imgsplash.AddEvents();
__main_frmlist.Controls.Add(__main_imgsplash);
htControls.Add("__main_imgsplash",__main_imgsplash);
// The grid is 450 wide, so the 700-wide columns set in __main_loadtables need horizontal
// scrolling.
__main_table1=new CEnhancedTable(this,"__main_table1");__main_table1.name="__main_table1";
__main_table1.Left=10;__main_table1.Top=30;__main_table1.Width=450;__main_table1.Height=485;__main_table1.Text="";__main_table1.propColor=Color.FromArgb(-657931);__main_table1.ForeColor=Color.FromArgb(-16777216);__main_table1.Enabled=true;__main_table1.Visible=true;__main_table1.Font=new Font(__main_table1.Font.Name,9,__main_table1.Font.Style);
__main_table1.AddEvents();
__main_frmlist.Controls.Add(__main_table1);
htControls.Add("__main_table1",__main_table1);
// A 30 by 30 image button at the top-left corner of frmlist; no sub for it is registered in
// htSubs.
__main_imggps=new CEnhancedImageButton(this);__main_imggps.name="__main_imggps";
__main_imggps.Left=0;__main_imggps.Top=5;__main_imggps.Width=30;__main_imggps.Height=30;__main_imggps.Text="";__main_imggps.BackColor=Color.FromArgb(-16744448);__main_imggps.ForeColor=Color.FromArgb(-8323328);__main_imggps.imageMode="cCenterImage";__main_imggps.Transparent=true;
__main_imggps.Enabled=true;__main_imggps.Visible=true;
__main_imggps.Font=new Font(__main_imggps.Font.Name,9,__main_imggps.Font.Style);
__main_imggps.AddEvents();
__main_frmlist.Controls.Add(__main_imggps);
htControls.Add("__main_imggps",__main_imggps);
}
	}}
