/*
 * Runs a Windows Forms organizer for the bookmark files in one favorites folder. It lists that
 * folder's files and subfolders, lets the user tag each file with a folder index, and moves tagged
 * files into the matching subfolder. Every list box entry is a name, then "||", then an optional
 * index, and g_strArrFavoritos and g_strArrFavoritoFolders mirror the two list boxes item for
 * item, so a handler that edits one must edit the other. On load it writes first-run and last-use
 * values under one registry key, creates its working folder and files, runs the demo and license
 * checks (which can exit the app), and then fills both lists.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Net;
using Microsoft.Win32;

namespace Favorito
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Every registry read and write in this class uses this one key; the root name is part of
        /// the string that Registry.GetValue and SetValue parse.
        /// </summary>
        private const string g_userRoot = @"HKEY_LOCAL_MACHINE\SOFTWARE\LansaTix";
        private const string g_subkey = "Favorito";
        private const string g_keyName = g_userRoot + "\\" + g_subkey;

        public string g_strUserName = "";
        public string g_strOS = "";
        public string g_strBrowser = "";
        public bool g_bSplashOnStartup = true;
        /// <summary>
        /// Position in lstFavoritos of the last search hit, or -1 before any search; the next
        /// search starts after it.
        /// </summary>
        public int g_iSearchIndex;
        /// <summary>
        /// Number of files loaded by fnFillFavorites; fnAlwaysFindSearch uses it as the modulus of
        /// its wrap-round scan, and btnGo_Click branches on whether it is zero.
        /// </summary>
        public int g_iNumOfFavoritos;
		/// <summary>
		/// Replaced by fnCheckIfDemo with 7 minus the days since the stored install date.
		/// </summary>
		public int g_iNumDaysDemoLeft = 7;
        public int g_iSplashDelay;
        /// <summary>
        /// Loaded from the registry value numtimeslicenseenterredwrong in
        /// fnFirstTimeArcticUVKRegistry and kept in step with it by fnIncrementNumTimesBadPassword;
        /// above 5, batoy is set to 0.
        /// </summary>
        public int g_iNumTimesLicenseEnterredWrong;
        public string g_strLastRunDate;
        public bool g_bCheckSum;
		public string g_strOwner = "";
        /// <summary>
        /// Read from the registry in fnFigureLicenseOrDemo: -1 skips the demo check, 1 shows the
        /// demo message, 0 leads to the redirect and exit paths.
        /// </summary>
        public int g_iBatoy = 1;
        /// <summary>
        /// Host name compared in fnCheckBatoy; when it is empty, that method stores the current
        /// host name.
        /// </summary>
        public string g_strBatoyip="";
		/// <summary>
		/// Set true only when FavoritoInstall was empty, and then it stops fnCheckBatoy from
		/// exiting on batoy 0.
		/// </summary>
		public bool g_bFirstTimeRunning = false;
        
		// Declare the components
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;

		private string g_strAppPath;
		/// <summary>
		/// Folder-name cache: fnFillFavorites and fnPerformSaves overwrite it, and
		/// fnFillFavoritoFolders reads it back.
		/// </summary>
		private string g_strCfgFilePath;
        private string g_strLogPath;
		private string g_strAppSettingsFile;
		private string g_strFavoritoFolders;
		/// <summary>
		/// Only its last line is used, as the starting favorites folder.
		/// </summary>
		private string g_strAppFolders;
		private string g_strCurrentFavoritesFolder;
		/// <summary>
		/// Written by fnPerformSaves only.
		/// </summary>
		private string g_strFavoritosFile;
        /// <summary>
        /// Set by fnFigureDate; every Split of a date string depends on it, so fnFigureDate must
        /// run before them.
        /// </summary>
        private char[] g_delims;
        private string[] g_tokens;
        /// <summary>
        /// After fnFigureDate this holds a zero-padded MM/DD/YYYY string.
        /// </summary>
        private string g_strTodaysDate;
		private string g_strMonth;
		private string g_strDay;
		private string g_strYear;
		private string g_strCompareMonth;
		private string g_strCompareDay;
		private string g_strCompareYear;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstFavoritoFolders;
		private System.Windows.Forms.ListBox lstFavoritos;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtCurrentFavoritesFolders;
		/// <summary>
		/// Entries are "name||index" and sit at the same positions as in lstFavoritoFolders.
		/// </summary>
		private System.Collections.ArrayList g_strArrFavoritoFolders;
		/// <summary>
		/// Entries are "name||" or "name||index" and sit at the same positions as in lstFavoritos.
		/// </summary>
		private System.Collections.ArrayList g_strArrFavoritos;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.TextBox txtNumFavoritos;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
        private PinkieControls.ButtonXP buttonXP1;
        private PinkieControls.ButtonXP buttonXP2;
        private PinkieControls.ButtonXP buttonXP3;
        private PinkieControls.ButtonXP btnCreateFolder;
        private PinkieControls.ButtonXP buttonXP4;
        private PinkieControls.ButtonXP buttonXP5;
        private PinkieControls.ButtonXP buttonXP6;
        private PinkieControls.ButtonXP buttonXP7;
        private PinkieControls.ButtonXP buttonXP8;
        private PinkieControls.ButtonXP buttonXP9;
        private PinkieControls.ButtonXP buttonXP10;
        private PinkieControls.ButtonXP buttonXP11;
        private PinkieControls.ButtonXP buttonXP12;
        private PinkieControls.ButtonXP buttonXP13;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Made before Show, so that under Mono a Close in Form1_Load (the license checks) does
			// not leave Show to set the menu on a closed window and crash before the registry is saved.
			this.CreateHandle();
			// All working files live in the msf subfolder of this fixed folder.
			g_strAppPath = @"C:\Program Files (x86)\LansaTix\Favorito";

			g_strCfgFilePath = g_strAppPath + "\\msf\\fvo.txt";
			g_strFavoritoFolders = g_strAppPath + "\\msf\\folders.txt";
			g_strLogPath = g_strAppPath + "\\msf\\fvolog.txt";
			g_strAppSettingsFile = g_strAppPath + "\\msf\\app.txt";
			g_strAppFolders = g_strAppPath + "\\msf\\appfolders.txt";
			g_strFavoritosFile = g_strAppPath + "\\msf\\favoritos.txt";
			// Default starting folder, replaced by fnReadFromAppConfig when appfolders.txt has at
			// least one line.
			g_strCurrentFavoritesFolder = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
			// Must follow the log path assignment, because fnFigureDate writes to the log; it also
			// sets g_delims for the later date parsing.
			fnFigureDate();
			fnReadFromAppConfig();
			g_strArrFavoritoFolders = new ArrayList();
			g_strArrFavoritos = new ArrayList();
			// -1 marks that no search has run yet.
			g_iSearchIndex = -1;
			g_iNumOfFavoritos = 0;
		}
		/// <summary>
		/// Each line read overwrites the folder, so only the last line counts; an empty file keeps
		/// the Favorites default, and a missing file's exception goes to the console only.
		/// </summary>
		private void fnReadFromAppConfig()
		{
			try
			{
				// Create an instance of StreamReader to read from a file.
				// The using statement also closes the StreamReader.
				string strLine = "";
      
				using (StreamReader sr = new StreamReader(g_strAppFolders)) 
				{
					while ( (strLine = sr.ReadLine()) != null) 
					{
						g_strCurrentFavoritesFolder = strLine;
					}
				} 
			}
			catch (Exception e) 
			{
				System.Console.WriteLine(e.ToString());
			}
			// Runs even when reading failed, so the text box shows whichever folder is in use.
			txtCurrentFavoritesFolders.Text = g_strCurrentFavoritesFolder;
		}
		/// <summary>
		/// Logs the current date and time, then rebuilds g_strTodaysDate as zero-padded MM/DD/YYYY;
		/// month 3 and day 7 give "03/07/" followed by the four-digit year.
		/// </summary>
		public void fnFigureDate()
		{
			g_strTodaysDate = "";
            g_strTodaysDate = Convert.ToString(System.DateTime.Now);
            g_strMonth = Convert.ToString(System.DateTime.Now.Month);
            g_strDay = Convert.ToString(System.DateTime.Now.Day);
            g_strYear = Convert.ToString(System.DateTime.Now.Year);
			this.fnWriteToLog("Todays date is : "+ g_strTodaysDate);
            this.g_strTodaysDate = this.fnTwoDigit(g_strMonth) + "/" + this.fnTwoDigit(g_strDay) + "/" + g_strYear;
            // Split with this separator turns "03/07/YYYY" into month, day and year tokens.
            g_delims = "/".ToCharArray();
		}
        /// <summary>
        /// Opens, appends one line and closes the file on every call; any failure is printed to the
        /// console only, so logging never stops the caller.
        /// </summary>
        private void fnWriteToLog(string strInString)
        {
            try
            {
                StreamWriter sw = new StreamWriter(g_strLogPath, true);
                sw.WriteLine(strInString);
                sw.Close();
            }
            catch (Exception exp)
            {
                System.Console.WriteLine(exp.ToString());
                
            }
        }
        /// <summary>
        /// Pads a single character only: "7" becomes "07", "12" stays "12", and "" becomes "0".
        /// </summary>
        private string fnTwoDigit(string inStr)
        {
            string strRet = inStr;
            if (inStr.Length < 2)
            {
                strRet = "0" + strRet;
            }
            return strRet;
        }
		/// <summary>
		/// ListBox.FindString is tried first; it matches items whose text begins with the search
		/// text, ignoring case, and searches after iGo, wrapping round. If that fails, a substring
		/// scan runs over g_strArrFavoritos. btnGo_Click stores the returned index back into
		/// g_iSearchIndex, so repeated clicks step through the matches.
		/// </summary>
		private int fnAlwaysFindSearch()
		{
			// FindString ignores case, and the substring scan lowers each entry, so lowering the
			// search text makes both searches case-insensitive.
			string strFindMe = this.txtSearch.Text.Trim().ToLower();
			int iGo = 0;
			int iFind = 0;
			int iResult = 0;
			if (g_iSearchIndex < 0)
			{
				// FindString begins after the start index, so starting from 0 leaves item 0 as the
				// last item it checks.
				g_iSearchIndex = 0;
			}
			iGo = this.g_iSearchIndex;
			// ok, now find the first non selected find.
			try
			{
				iResult = this.lstFavoritos.FindString(strFindMe,iGo);
				if (iResult == -1)
				{
					iGo = this.g_iSearchIndex;
					if (this.g_iSearchIndex < 0)
					{
						iGo = 0;
					}
					string strCheck = "";
					// Like FindString, the substring scan starts after the last hit and wraps round
					// to it. It reads g_strArrFavoritos, which fnFillFavorites fills in the same
					// order as the list box.
					for (int k = 1 ; k <= g_iNumOfFavoritos ; k++)
					{
						// With 5 favorites and iGo 3, k = 1..5 gives i = 4, 0, 1, 2, 3, so every
						// entry is visited once and the previous hit comes last; with 0 favorites
						// the loop does not run.
						int i = (iGo + k) % g_iNumOfFavoritos;
						strCheck = "";
						// get the value to check, the listbox or arraylist is indexed 0..n
						try
						{
							// The "||" and any assigned index are part of the checked text, so a
							// search for a digit can match an entry by its index.
							strCheck = g_strArrFavoritos[i].ToString().ToLower().Trim();
							iFind = strCheck.IndexOf(strFindMe);
							if (iFind != -1)
							{
								iResult = i;
								break;
							}
						}
						catch (Exception)
						{
						}
					}
				}
			}
			catch (Exception)
			{
			}
			// Stays -1 when neither search matched, and 0 when FindString threw. Otherwise it is
			// the position of a match.
			return iResult;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.label1 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.label2 = new System.Windows.Forms.Label();
			this.lstFavoritoFolders = new System.Windows.Forms.ListBox();
			this.lstFavoritos = new System.Windows.Forms.ListBox();
			this.txtCurrentFavoritesFolders = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.txtNumFavoritos = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.buttonXP1 = new PinkieControls.ButtonXP();
			this.buttonXP2 = new PinkieControls.ButtonXP();
			this.buttonXP3 = new PinkieControls.ButtonXP();
			this.btnCreateFolder = new PinkieControls.ButtonXP();
			this.buttonXP4 = new PinkieControls.ButtonXP();
			this.buttonXP5 = new PinkieControls.ButtonXP();
			this.buttonXP6 = new PinkieControls.ButtonXP();
			this.buttonXP7 = new PinkieControls.ButtonXP();
			this.buttonXP8 = new PinkieControls.ButtonXP();
			this.buttonXP9 = new PinkieControls.ButtonXP();
			this.buttonXP10 = new PinkieControls.ButtonXP();
			this.buttonXP11 = new PinkieControls.ButtonXP();
			this.buttonXP12 = new PinkieControls.ButtonXP();
			this.buttonXP13 = new PinkieControls.ButtonXP();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Favorites";
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem3});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2});
			this.menuItem1.Text = "&File";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "E&xit";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem4,
																					  this.menuItem5});
			this.menuItem3.Text = "&Help";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 0;
			this.menuItem4.Text = "How to use Favorito";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "&Purchase Favorito";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(360, 14);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(192, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "Favorites Folders and Subfolders";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// lstFavoritoFolders
			// 
			this.lstFavoritoFolders.Location = new System.Drawing.Point(360, 35);
			this.lstFavoritoFolders.Name = "lstFavoritoFolders";
			this.lstFavoritoFolders.Size = new System.Drawing.Size(328, 238);
			this.lstFavoritoFolders.TabIndex = 4;
			this.lstFavoritoFolders.DoubleClick += new System.EventHandler(this.lstFavoritoFolders_DoubleClick);
			// 
			// lstFavoritos
			// 
			this.lstFavoritos.HorizontalScrollbar = true;
			this.lstFavoritos.Location = new System.Drawing.Point(16, 35);
			this.lstFavoritos.Name = "lstFavoritos";
			this.lstFavoritos.ScrollAlwaysVisible = true;
			this.lstFavoritos.Size = new System.Drawing.Size(320, 238);
			this.lstFavoritos.TabIndex = 5;
			this.lstFavoritos.DoubleClick += new System.EventHandler(this.lstFavoritos_DoubleClick);
			// 
			// txtCurrentFavoritesFolders
			// 
			this.txtCurrentFavoritesFolders.Location = new System.Drawing.Point(160, 440);
			this.txtCurrentFavoritesFolders.Name = "txtCurrentFavoritesFolders";
			this.txtCurrentFavoritesFolders.ReadOnly = true;
			this.txtCurrentFavoritesFolders.Size = new System.Drawing.Size(408, 20);
			this.txtCurrentFavoritesFolders.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 442);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(136, 23);
			this.label3.TabIndex = 7;
			this.label3.Text = "Current Favorites Folder:";
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(72, 296);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(264, 20);
			this.txtSearch.TabIndex = 12;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 297);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 23);
			this.label4.TabIndex = 13;
			this.label4.Text = "Search:";
			// 
			// txtNumFavoritos
			// 
			this.txtNumFavoritos.Location = new System.Drawing.Point(536, 296);
			this.txtNumFavoritos.Name = "txtNumFavoritos";
			this.txtNumFavoritos.Size = new System.Drawing.Size(48, 20);
			this.txtNumFavoritos.TabIndex = 19;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(424, 297);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 23);
			this.label5.TabIndex = 20;
			this.label5.Text = "Number of Favorites: ";
			// 
			// buttonXP1
			// 
			this.buttonXP1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP1.DefaultScheme = true;
			this.buttonXP1.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP1.Hint = "";
			this.buttonXP1.Location = new System.Drawing.Point(32, 336);
			this.buttonXP1.Name = "buttonXP1";
			this.buttonXP1.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP1.Size = new System.Drawing.Size(96, 23);
			this.buttonXP1.TabIndex = 21;
			this.buttonXP1.Text = "&Open URL";
			this.buttonXP1.Click += new System.EventHandler(this.btnOpenURL_Click);
			// 
			// buttonXP2
			// 
			this.buttonXP2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP2.DefaultScheme = true;
			this.buttonXP2.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP2.Hint = "";
			this.buttonXP2.Location = new System.Drawing.Point(344, 296);
			this.buttonXP2.Name = "buttonXP2";
			this.buttonXP2.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP2.Size = new System.Drawing.Size(40, 23);
			this.buttonXP2.TabIndex = 22;
			this.buttonXP2.Text = "Go";
			this.buttonXP2.Click += new System.EventHandler(this.btnGo_Click);
			// 
			// buttonXP3
			// 
			this.buttonXP3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP3.DefaultScheme = true;
			this.buttonXP3.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP3.Hint = "";
			this.buttonXP3.Location = new System.Drawing.Point(579, 417);
			this.buttonXP3.Name = "buttonXP3";
			this.buttonXP3.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP3.Size = new System.Drawing.Size(96, 23);
			this.buttonXP3.TabIndex = 23;
			this.buttonXP3.Text = "&Back";
			this.buttonXP3.Click += new System.EventHandler(this.buttonXP3_Click);
			// 
			// btnCreateFolder
			// 
			this.btnCreateFolder.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.btnCreateFolder.DefaultScheme = true;
			this.btnCreateFolder.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCreateFolder.Hint = "";
			this.btnCreateFolder.Location = new System.Drawing.Point(579, 336);
			this.btnCreateFolder.Name = "btnCreateFolder";
			this.btnCreateFolder.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCreateFolder.Size = new System.Drawing.Size(96, 23);
			this.btnCreateFolder.TabIndex = 24;
			this.btnCreateFolder.Text = "Create &Folder";
			this.btnCreateFolder.Click += new System.EventHandler(this.btnCreateFolder_Click);
			// 
			// buttonXP4
			// 
			this.buttonXP4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP4.DefaultScheme = true;
			this.buttonXP4.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP4.Hint = "";
			this.buttonXP4.Location = new System.Drawing.Point(32, 368);
			this.buttonXP4.Name = "buttonXP4";
			this.buttonXP4.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP4.Size = new System.Drawing.Size(96, 23);
			this.buttonXP4.TabIndex = 25;
			this.buttonXP4.Text = "&Delete Favorite";
			this.buttonXP4.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// buttonXP5
			// 
			this.buttonXP5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP5.DefaultScheme = true;
			this.buttonXP5.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP5.Hint = "";
			this.buttonXP5.Location = new System.Drawing.Point(32, 400);
			this.buttonXP5.Name = "buttonXP5";
			this.buttonXP5.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP5.Size = new System.Drawing.Size(96, 23);
			this.buttonXP5.TabIndex = 26;
			this.buttonXP5.Text = "Open &Current";
			this.buttonXP5.Click += new System.EventHandler(this.btnOpenFolder_Click);
			// 
			// buttonXP6
			// 
			this.buttonXP6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP6.DefaultScheme = true;
			this.buttonXP6.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP6.Hint = "";
			this.buttonXP6.Location = new System.Drawing.Point(160, 336);
			this.buttonXP6.Name = "buttonXP6";
			this.buttonXP6.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP6.Size = new System.Drawing.Size(176, 23);
			this.buttonXP6.TabIndex = 27;
			this.buttonXP6.Text = "&Assign Folder";
			this.buttonXP6.Click += new System.EventHandler(this.btnAssignFolder_Click);
			// 
			// buttonXP7
			// 
			this.buttonXP7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP7.DefaultScheme = true;
			this.buttonXP7.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP7.Hint = "";
			this.buttonXP7.Location = new System.Drawing.Point(160, 368);
			this.buttonXP7.Name = "buttonXP7";
			this.buttonXP7.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP7.Size = new System.Drawing.Size(176, 23);
			this.buttonXP7.TabIndex = 28;
			this.buttonXP7.Text = "&Save Changes";
			this.buttonXP7.Click += new System.EventHandler(this.btnSaveChanges_Click);
			// 
			// buttonXP8
			// 
			this.buttonXP8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP8.DefaultScheme = true;
			this.buttonXP8.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP8.Hint = "";
			this.buttonXP8.Location = new System.Drawing.Point(160, 400);
			this.buttonXP8.Name = "buttonXP8";
			this.buttonXP8.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP8.Size = new System.Drawing.Size(176, 23);
			this.buttonXP8.TabIndex = 29;
			this.buttonXP8.Text = "&Perform Moves";
			this.buttonXP8.Click += new System.EventHandler(this.btnPerformMoves_Click);
			// 
			// buttonXP9
			// 
			this.buttonXP9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP9.DefaultScheme = true;
			this.buttonXP9.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP9.Hint = "";
			this.buttonXP9.Location = new System.Drawing.Point(360, 336);
			this.buttonXP9.Name = "buttonXP9";
			this.buttonXP9.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP9.Size = new System.Drawing.Size(208, 23);
			this.buttonXP9.TabIndex = 30;
			this.buttonXP9.Text = "Extract Favorito Folders";
			this.buttonXP9.Click += new System.EventHandler(this.btnExtractFavoritoFolders_Click);
			// 
			// buttonXP10
			// 
			this.buttonXP10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP10.DefaultScheme = true;
			this.buttonXP10.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP10.Hint = "";
			this.buttonXP10.Location = new System.Drawing.Point(360, 368);
			this.buttonXP10.Name = "buttonXP10";
			this.buttonXP10.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP10.Size = new System.Drawing.Size(208, 23);
			this.buttonXP10.TabIndex = 31;
			this.buttonXP10.Text = "Extract Favorites";
			this.buttonXP10.Click += new System.EventHandler(this.btnExtractFavorites_Click);
			// 
			// buttonXP11
			// 
			this.buttonXP11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP11.DefaultScheme = true;
			this.buttonXP11.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP11.Hint = "";
			this.buttonXP11.Location = new System.Drawing.Point(360, 400);
			this.buttonXP11.Name = "buttonXP11";
			this.buttonXP11.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP11.Size = new System.Drawing.Size(208, 23);
			this.buttonXP11.TabIndex = 32;
			this.buttonXP11.Text = "&Reindex Folders";
			this.buttonXP11.Click += new System.EventHandler(this.btnReindex_Click);
			// 
			// buttonXP12
			// 
			this.buttonXP12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP12.DefaultScheme = true;
			this.buttonXP12.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP12.Hint = "";
			this.buttonXP12.Location = new System.Drawing.Point(579, 443);
			this.buttonXP12.Name = "buttonXP12";
			this.buttonXP12.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP12.Size = new System.Drawing.Size(96, 23);
			this.buttonXP12.TabIndex = 33;
			this.buttonXP12.Text = "&Browse";
			this.buttonXP12.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// buttonXP13
			// 
			this.buttonXP13.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(255)), ((System.Byte)(69)), ((System.Byte)(0)));
			this.buttonXP13.DefaultScheme = true;
			this.buttonXP13.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP13.Hint = "";
			this.buttonXP13.Location = new System.Drawing.Point(579, 368);
			this.buttonXP13.Name = "buttonXP13";
			this.buttonXP13.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.buttonXP13.Size = new System.Drawing.Size(96, 23);
			this.buttonXP13.TabIndex = 34;
			this.buttonXP13.Text = "&Move to Folder";
			this.buttonXP13.Click += new System.EventHandler(this.buttonXP13_Click);
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.OrangeRed;
			this.ClientSize = new System.Drawing.Size(704, 481);
			this.Controls.Add(this.buttonXP13);
			this.Controls.Add(this.buttonXP12);
			this.Controls.Add(this.buttonXP11);
			this.Controls.Add(this.buttonXP10);
			this.Controls.Add(this.buttonXP9);
			this.Controls.Add(this.buttonXP8);
			this.Controls.Add(this.buttonXP7);
			this.Controls.Add(this.buttonXP6);
			this.Controls.Add(this.buttonXP5);
			this.Controls.Add(this.buttonXP4);
			this.Controls.Add(this.btnCreateFolder);
			this.Controls.Add(this.buttonXP3);
			this.Controls.Add(this.buttonXP2);
			this.Controls.Add(this.buttonXP1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtNumFavoritos);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtCurrentFavoritesFolders);
			this.Controls.Add(this.lstFavoritos);
			this.Controls.Add(this.lstFavoritoFolders);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "Favorito version 1.0 by LansaTix";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Application.Run returns when the form closes or when Application.Exit is called.
			Application.Run(new Form1());
		}

		/// <summary>
		/// Order matters: the registry values must exist before the license checks read batoy and
		/// lastused, and the msf files must exist before fnRefresh reads them; fnRefresh still runs
		/// after fnFigureLicenseOrDemo has asked to close.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			this.fnFirstTimeArcticUVKRegistry();
			this.fnCreateFolders();
			this.fnFigureLicenseOrDemo();
			this.fnRefresh();
		}
		/// <summary>
		/// Expects MM/DD/YYYY. Fewer than three tokens, non-numeric parts or an impossible date
		/// throw an exception, and fnCheckIfDemo catches it. The absolute day difference is taken
		/// from 7: an install date 4 days before today gives 3, and from day 7 onward the result is
		/// 0 or negative.
		/// </summary>
		private int fnCalculateNumberDaysLeftForDemo(string strUmoDate)
		{
			// please note, Date has a format of MM/DD/YYYY
			System.DateTime instDate = new System.DateTime();
			// g_delims must already have been set by fnFigureDate.
			string[] strTok = strUmoDate.Split(g_delims);
			g_strCompareMonth = strTok[0];
            g_strCompareDay = strTok[1];
            g_strCompareYear = strTok[2];
			
			System.DateTime dtInstallDateTime = new System.DateTime(Convert.ToInt16(g_strCompareYear),Convert.ToInt16(g_strCompareMonth),Convert.ToInt16(g_strCompareDay));
			string strInstallDate = g_strCompareYear +fnTwoDigit(g_strCompareMonth) + fnTwoDigit(g_strCompareDay);
			string strTodaysDate = g_strYear +fnTwoDigit(g_strMonth) + fnTwoDigit(g_strDay);
			Convert.ToInt32(strInstallDate);
			Convert.ToInt32(strTodaysDate);
			int iInstallDate = Convert.ToInt16(g_strCompareYear);
			int iInstallMonth = Convert.ToInt16(fnTwoDigit(g_strCompareMonth));
			int iInstallDay = Convert.ToInt16(fnTwoDigit(g_strCompareDay));

			int iTodaysDate = Convert.ToInt16(g_strYear);
			int iTodaysMonth = Convert.ToInt16(fnTwoDigit(g_strMonth));
			int iTodaysDay = Convert.ToInt16(fnTwoDigit(g_strDay));
			
			dtInstallDateTime = new System.DateTime(iInstallDate, iInstallMonth, iInstallDay);
			instDate = new System.DateTime(iTodaysDate, iTodaysMonth, iTodaysDay);

			// Install day minus today: 4 days earlier gives ts.Days = -4, and Math.Abs makes it 4.
			TimeSpan ts = (dtInstallDateTime - instDate);
			int iResult = Math.Abs(Convert.ToInt16(ts.Days));
			return (7 - iResult);
		}
		private void fnCheckIfDemo()
		{
			// g_strLastRunDate was read back from lastused, which fnFirstTimeArcticUVKRegistry had
			// just set to today's MM/DD/YYYY, so it splits into three tokens; this call sits
			// outside the try.
			fnSetCompareDates();
			// i need to check if this is the first timing running, if so set the demo timer and what not.
			string strComp = "";
            // Holds the install date written on the first run; if it is empty, the calculation
            // throws and the catch below skips every dialog.
            strComp = Convert.ToString(Registry.GetValue(g_keyName, "FavoritoInstall", ""));
            try
            {
                this.g_iNumDaysDemoLeft = this.fnCalculateNumberDaysLeftForDemo(strComp);
                // Only batoy 1 shows the days-left message, batoy 0 goes straight to the redirect,
                // and any other value does nothing here.
                if (this.g_iBatoy == 1)
                {
                    // if more than 1 display messages else show dialog license.
                    FavoritoMessage frmMessage = new FavoritoMessage();
                    if (this.g_iNumDaysDemoLeft <= 0)
                    {
                        frmMessage.MyMessage = "This is the Favorito Demo version and the trial period has ended! Now loading license screen...";
                    }
                    else
                    {
                        frmMessage.MyMessage = "This is the Favorito Demo version. The trial period ends in " + this.g_iNumDaysDemoLeft + " days.";
                    }
                    frmMessage.ShowDialog();
                    // The license dialog appears only once the trial has ended.
                    if (this.g_iNumDaysDemoLeft <= 0)
                    {
                        License lic = new License();
                        System.Windows.Forms.DialogResult r1 = lic.ShowDialog();
                        // No or Cancel counts as one bad entry; because the counter starts from
                        // the registry value, five earlier failures plus this one give 6, which is
                        // above 5 and sets batoy to 0.
                        if (r1 == DialogResult.No || r1 == DialogResult.Cancel)
                        {
                            try
                            {
                                this.fnRedirectToArcticFavoritoWeb();
                                // basically that batoy is 1.
                                this.g_iBatoy = 1;
                                // increment the number of times the license was entered wrong.
                                this.fnIncrementNumTimesBadPassword();
                                // and save it counter.
                                Registry.SetValue(g_keyName, "batoy", "1", RegistryValueKind.String);
                                if (this.g_iNumTimesLicenseEnterredWrong > 5)
                                {
                                    this.g_iBatoy = 0;
                                    Registry.SetValue(g_keyName, "batoy", "0", RegistryValueKind.String);
                                }
                                // save the application settings file.
                                this.fnSaveWriteAppSettingsFile(g_bCheckSum);
                                this.Close();
                                System.Windows.Forms.Application.Exit();
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else if (r1 == DialogResult.Yes)
                        {
                            // Yes marks the copy as licensed: batoy -1 is saved to the registry by
                            // fnSaveWriteAppSettingsFile, and fnFigureLicenseOrDemo then skips
                            // fnCheckIfDemo on later runs.
                            this.g_bCheckSum = true;
                            this.g_iBatoy = -1;
                            this.g_strOwner = lic.OwnerName;
                            // save the application settings file.
                            this.fnSaveWriteAppSettingsFile(g_bCheckSum);
                        }
                    }
                }
                else if (this.g_iBatoy == 0)
                {
                    this.fnRedirectToArcticFavoritoWeb();
                }
            }
            catch (Exception)
            {
            }
		}
		/// <summary>
		/// The parameter hides the field of the same name. It writes key=value lines and copies
		/// Owner, batoy and lastip into the registry. A failure inside the inner try still reaches
		/// writer.Close, while a failure opening the file skips both the file and the registry
		/// writes.
		/// </summary>
		private void fnSaveWriteAppSettingsFile(bool g_bCheckSum)
		{
            try
            {
                System.IO.StreamWriter writer = new System.IO.StreamWriter(@"C:\Program Files (x86)\LansaTix\UltimateVK\msf\app.txt", false);
                try
                {
                    writer.WriteLine("VirusDefFile=" + @"C:\Program Files (x86)\LansaTix\UltimateVK\msf\uvk.cfg" + "");
                    writer.WriteLine("OS=" + this.g_strOS);
                    writer.WriteLine("Browser=" + this.g_strBrowser);
                    if (g_bCheckSum)
                    {
                        writer.WriteLine("CheckSum=1");
                    }
                    else
                    {
                        writer.WriteLine("CheckSum=0");
                    }
                    writer.WriteLine("Owner=" + Convert.ToString(this.g_strOwner));
                    // Save to registry too instead of app.txt
                    Registry.SetValue(g_keyName, "Owner", this.g_strOwner, RegistryValueKind.String);
                    writer.WriteLine("Batoy=" + this.g_iBatoy.ToString());
                    // save to registry too instead of app.txt
                    Registry.SetValue(g_keyName, "batoy", this.g_iBatoy.ToString(), RegistryValueKind.String);
                    writer.WriteLine("Batoyip=" + Convert.ToString(this.g_strBatoyip));
                    // save to registry too instead of app.txt
                    Registry.SetValue(g_keyName, "lastip", Convert.ToString(this.g_strBatoyip), RegistryValueKind.String);


                }
                catch (Exception exp)
                {
                    System.Console.WriteLine(exp.ToString());
                }
                writer.Close();
            }
            catch (Exception exp)
            {
                System.Console.WriteLine(exp.ToString());
            }
		}
		/// <summary>
		/// Runs three steps in a fixed order: the demo check unless batoy is -1, then the
		/// bad-password check for batoy 0, then the host-name check that saves the registry. Each
		/// step reads the g_iBatoy left by the step before it.
		/// </summary>
		public void fnFigureLicenseOrDemo()
		{
            // The first run writes batoy as "1", so it parses; a non-numeric value throws out of
            // Form1_Load, since there is no try here.
            g_iBatoy = Convert.ToInt16(Registry.GetValue(g_keyName, "batoy", ""));
            g_strLastRunDate = Convert.ToString(Registry.GetValue(g_keyName, "lastused", ""));
			if (g_iBatoy != -1)
			{
				// by default the app will go to this call.
				fnCheckIfDemo();
			}

			fnDisableAppIfUserEnterredBadPasswordAndBatoyWasAlreadyZero();

			fnCheckBatoy();

		}
		/// <summary>
		/// Runs only for batoy 0; fnCheckForLicenseKey hands g_bCheckSum back unchanged, so while
		/// it is false each call raises the counter, and above 5 the app exits.
		/// </summary>
		private void fnDisableAppIfUserEnterredBadPasswordAndBatoyWasAlreadyZero()
		{
			// This is the second check for Batoy, if the user entered a bad password.
			if (this.g_iBatoy == 0)
			{
				this.fnRedirectToArcticFavoritoWeb();
				this.g_bCheckSum = this.fnCheckForLicenseKey(this.g_bCheckSum);
				if (!this.g_bCheckSum)
				{
					this.fnIncrementNumTimesBadPassword();
					if (this.g_iNumTimesLicenseEnterredWrong > 5)
					{
						// second entry of bad password, set batoy to zero in windows registry.
                        Registry.SetValue(g_keyName, "batoy", "0", RegistryValueKind.String);
						System.Windows.Forms.Application.Exit();
					}
				}
			}
		}
		/// <summary>
		/// Needs g_strLastRunDate and g_delims to be set; the compare fields it fills are
		/// overwritten when fnCalculateNumberDaysLeftForDemo parses the install date.
		/// </summary>
		public void fnSetCompareDates()
		{
			this.g_tokens = this.g_strLastRunDate.Split(this.g_delims);
			g_strCompareMonth = this.g_tokens[0];
            g_strCompareDay = this.g_tokens[1];
            g_strCompareYear = this.g_tokens[2];
		}
		/// <summary>
		/// Returns its argument unchanged; the parameter hides the field of the same name.
		/// </summary>
		public bool fnCheckForLicenseKey(bool g_bCheckSum)
		{
			return g_bCheckSum;
		}
		/// <summary>
		/// Writes the same three registry values as fnSaveWriteAppSettingsFile, without the text
		/// file.
		/// </summary>
		public void fnSaveWriteFavoritoRegistry(bool bCheckSum)
		{
            Registry.SetValue(g_keyName, "Owner", this.g_strOwner, RegistryValueKind.String);
            Registry.SetValue(g_keyName, "batoy", this.g_iBatoy.ToString(), RegistryValueKind.String);
            Registry.SetValue(g_keyName, "lastip", Convert.ToString(this.g_strBatoyip), RegistryValueKind.String);
		}
		/// <summary>
		/// An empty g_strBatoyip takes the current host name; if it already equals the host name
		/// and batoy is not -1, batoy is reset to 1. The registry is then saved. If batoy is still
		/// 0 and this is not the first run, it counts a bad entry, shows a message, redirects and
		/// exits. It returns g_bFirstTimeRunning.
		/// </summary>
		private bool fnCheckBatoy()
		{
			// Get the DNS host name of computer.
            String strHostName = Dns.GetHostName();
            if (this.g_strBatoyip.CompareTo("") == 0)
            {
                // save hostname...
                this.g_strBatoyip = strHostName;
            }
            else if (this.g_iBatoy != -1 && strHostName.CompareTo(this.g_strBatoyip) == 0)
            {
                this.g_iBatoy = 1;
            }
			fnSaveWriteFavoritoRegistry(this.g_bCheckSum);
            if (this.g_iBatoy == 0 && !this.g_bFirstTimeRunning)
            {
				this.fnIncrementNumTimesBadPassword();
				if (!this.g_bFirstTimeRunning)
				{
	                FavoritoMessage frmMessage = new FavoritoMessage();
					frmMessage.MyMessage = "Sorry you have enterred a wrong password. Please purchase Favorito from the Arctic Store.";
					frmMessage.ShowDialog();
					this.fnRedirectToArcticFavoritoWeb();
					Application.Exit();
					// Exit is requested first, and then the form is closed and disposed.
					this.Close();this.Dispose();
				}
            }
			return g_bFirstTimeRunning;
		}
		/// <summary>
		/// Creates only what is missing and leaves existing files untouched; File.Create returns an
		/// open stream, which is closed at once so later readers can open the file.
		/// </summary>
		private void fnCreateFolders()
		{
			// check to see if folder is created.
			if (!Directory.Exists(this.g_strAppPath))
			{
				// create the directory.
				Directory.CreateDirectory(this.g_strAppPath);
			}
			if (!Directory.Exists(this.g_strAppPath + "\\msf"))
			{
				// create the directory.
				Directory.CreateDirectory(this.g_strAppPath + "\\msf");
			}
			if (!File.Exists(this.g_strAppPath + "\\msf\\fvo.txt"))
			{
				File.Create(this.g_strAppPath + "\\msf\\fvo.txt").Close();
			}
			if (!File.Exists(this.g_strAppPath + "\\msf\\favoritos.txt"))
			{
				File.Create(this.g_strAppPath+"\\msf\\favoritos.txt").Close();
			}
			if (!File.Exists(this.g_strAppPath + "\\msf\\appfolders.txt"))
			{
				File.Create(this.g_strAppPath+"\\msf\\appfolders.txt").Close();
			}
		}
		/// <summary>
		/// Lists the files (not the subfolders) of the current folder as "name||" with no index, in
		/// the same order in the list box and in g_strArrFavoritos, and counts them. It then
		/// overwrites fvo.txt with the plain subfolder names. A missing folder makes GetFiles throw
		/// before anything is cleared, so the old lists stay on screen behind the error message.
		/// </summary>
		public void fnFillFavorites()
		{
			try
			{
				DirectoryInfo di = new DirectoryInfo(g_strCurrentFavoritesFolder);

				FileInfo[] rgFiles = di.GetFiles();
				this.lstFavoritos.Items.Clear();
				this.g_strArrFavoritos.Clear();
				g_iNumOfFavoritos = 0;
				foreach(FileInfo fi in rgFiles) 
				{
					lstFavoritos.Items.Add(fi.Name + "||");
					this.g_strArrFavoritos.Add(fi.Name +"||");
					g_iNumOfFavoritos++;
				}
				this.txtNumFavoritos.Text = this.g_iNumOfFavoritos.ToString();
				this.lstFavoritos.Refresh();
				DirectoryInfo[] directories = di.GetDirectories();
				StreamWriter sw = new StreamWriter(g_strCfgFilePath);
				foreach(DirectoryInfo d in directories) 
				{
					sw.WriteLine(d.Name);
					// Appends without clearing; in fnRefresh, fnFillFavoritoFolders then clears
					// this list and rebuilds it from the file just written.
					g_strArrFavoritoFolders.Add(d.Name);
				}
				sw.Close();
			}
			catch (Exception exp)
			{
                FavoritoMessage fm = new FavoritoMessage();
                fm.MyMessage = "Error reading app config file, fnFillFavorites: " + exp.ToString();
                fm.ShowDialog();
				System.Console.WriteLine("Error reading app config file, fnFillFavorites: "+exp.ToString());
			}
		}
		/// <summary>
		/// Gives each line of fvo.txt "||" and its zero-based line position, so "News" and "Work"
		/// become "News||0" and "Work||1"; favorites are tagged with these numbers, and
		/// fnPerformMovesForItem matches on them.
		/// </summary>
		public void fnFillFavoritoFolders()
		{
            try
            {
				// Create an instance of StreamReader to read from a file.
				// The using statement also closes the StreamReader.
				string strLine = "";
      
				using (StreamReader sr = new StreamReader(g_strCfgFilePath)) 
				{
					strLine = "";
					g_strArrFavoritoFolders.Clear();
					lstFavoritoFolders.Items.Clear();
					int ip = 0;
					while ( (strLine = sr.ReadLine()) != null) 
					{
						lstFavoritoFolders.Items.Add(strLine + "||" + ip);
						g_strArrFavoritoFolders.Add(strLine + "||" + ip);
						ip++;
					}
					lstFavoritoFolders.Refresh();
					sr.Close();
				} 
			}
			catch (Exception exp) 
			{
                FavoritoMessage fm = new FavoritoMessage();
                fm.MyMessage = "Error reading app config file, fnFillFavoritoFolders: " + exp.ToString();
                fm.ShowDialog();
                System.Console.WriteLine("Error reading app config file, fnFillFavoritoFolders: " + exp.ToString());
			}
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Rebuilds the folder list straight from disk with the same position numbering; fvo.txt is
		/// not written here.
		/// </summary>
		private void btnExtractFavoritoFolders_Click(object sender, System.EventArgs e)
		{
			lstFavoritoFolders.Items.Clear();
			g_strArrFavoritoFolders.Clear();
			DirectoryInfo di = new DirectoryInfo(g_strCurrentFavoritesFolder);
			DirectoryInfo[] directories = di.GetDirectories();
			int ip = 0;	
			foreach(DirectoryInfo d in directories) 
			{
				lstFavoritoFolders.Items.Add(d.Name + "||" + ip);
				g_strArrFavoritoFolders.Add(d.Name + "||" + ip);
				ip++;
			}		
			lstFavoritoFolders.Refresh();
		}

		/// <summary>
		/// Reloads the favorites from disk, so every index assigned but not moved is dropped from
		/// the list.
		/// </summary>
		private void btnExtractFavorites_Click(object sender, System.EventArgs e)
		{
			lstFavoritos.Items.Clear();
			g_strArrFavoritos.Clear();
			fnFillFavorites();

		}

		/// <summary>
		/// Renumbers each folder entry to its position: "Work||5" at position 1 becomes "Work||1".
		/// An entry with no "||" makes Substring throw, and the catch appends the index to the
		/// whole text. Indexes already assigned to favorites are left as they are.
		/// </summary>
		private void btnReindex_Click(object sender, System.EventArgs e)
		{
			// first get the names of the folders.
			this.lstFavoritoFolders.Items.Clear();
			string strName = "";
			string strHolder = "";
			for (int i = 0 ; i < this.g_strArrFavoritoFolders.Count ; i ++)
			{
				try
				{
					strHolder = g_strArrFavoritoFolders[i].ToString();
					strName = strHolder.Substring(0,strHolder.IndexOf("||"));
					g_strArrFavoritoFolders[i] = strName + "||" + i.ToString();
				}
				catch (Exception)
				{
					strHolder = g_strArrFavoritoFolders[i].ToString();
					strName = strHolder.Substring(0,strHolder.Length);
					g_strArrFavoritoFolders[i] = strName + "||" + i.ToString();
				}
			}
			for (int i = 0 ; i < this.g_strArrFavoritoFolders.Count ; i ++)
			{
				this.lstFavoritoFolders.Items.Add(g_strArrFavoritoFolders[i].ToString());
			}
			this.lstFavoritoFolders.Refresh();
		}

		/// <summary>
		/// With a folder selected, that folder's position becomes the index. Otherwise
		/// PopupFolderAssignment is prefilled with the favorite's current index text, and its
		/// result goes through Convert.ToInt32, which throws on empty or non-numeric text. The list
		/// box entry and the array entry at the same position are both rebuilt, so "a.url||" with
		/// folder 2 becomes "a.url||2".
		/// </summary>
		private void btnAssignFolder_Click(object sender, System.EventArgs e)
		{
			if (this.lstFavoritos.SelectedIndex != -1)
			{
				int iListIndex = 0;
				int iIndexToUse = 0;
				PopupFolderAssignment pfr = new PopupFolderAssignment();
				string strItemAssignment = "";
				if (this.lstFavoritoFolders.SelectedIndex == -1)
				{
					strItemAssignment = this.lstFavoritos.SelectedItem.ToString();
					pfr.MyIndexAssignment = strItemAssignment.Substring(strItemAssignment.IndexOf("||")+2,strItemAssignment.Length-(strItemAssignment.IndexOf("||")+2));
					pfr.ShowDialog();
					iIndexToUse = Convert.ToInt32(pfr.MyIndexAssignment);
				}
				else
				{
					strItemAssignment = this.lstFavoritos.SelectedItem.ToString();		
					iIndexToUse = this.lstFavoritoFolders.SelectedIndex;
				}
				iListIndex = lstFavoritos.SelectedIndex;
				lstFavoritos.Items[iListIndex] = strItemAssignment.Substring(0,strItemAssignment.IndexOf("||")+2) + iIndexToUse.ToString();
				g_strArrFavoritos[iListIndex] = strItemAssignment.Substring(0,strItemAssignment.IndexOf("||")+2) + iIndexToUse.ToString() ;
			}
			else
			{
				MessageBox.Show("Please select a favorito first.");
			}
		}

		private void btnSaveChanges_Click(object sender, System.EventArgs e)
		{
			this.fnPerformSaves();
			MessageBox.Show("Favorites & Favorites Folders Saved.");
		}
		/// <summary>
		/// Overwrites favoritos.txt with the favorite entries and fvo.txt with the folder entries,
		/// each with its "||" suffix kept.
		/// </summary>
		private void fnPerformSaves()
		{
			StreamWriter sw = new StreamWriter(g_strFavoritosFile);
			for(int ip = 0 ; ip < g_strArrFavoritos.Count ; ip ++)
			{
				sw.WriteLine(g_strArrFavoritos[ip].ToString());
			}
			sw.Close();
			StreamWriter sw2 = new StreamWriter(g_strCfgFilePath);
			for(int ip = 0 ; ip < g_strArrFavoritoFolders.Count ; ip ++)
			{
				sw2.WriteLine(g_strArrFavoritoFolders[ip].ToString());
			}
			sw2.Close();
		}
		/// <summary>
		/// Returns the text before the first "||": "Work||3" gives "Work". With no "||", or with
		/// "||" at position 0, the whole string comes back.
		/// </summary>
		public string fnGetStringPart(string strItem)
		{
			string strReturn ="";
			int ip = 0;
			ip = strItem.IndexOf("||");
			if (ip > 0)
			{
				strReturn = strItem.Substring(0,ip);
			}
			else
			{
				strReturn = strItem;
			}
			return strReturn;
		}
		/// <summary>
		/// Returns the text after the first "||": "a.url||3" gives "3" and "a.url||" gives "". With
		/// no "||", IndexOf returns -1 and the first character is dropped, so "abc" gives "bc".
		/// </summary>
		public string fnGetVal(string strFavoritoItem)
		{
			return strFavoritoItem.Substring(strFavoritoItem.IndexOf("||")+2,strFavoritoItem.Length-(strFavoritoItem.IndexOf("||")+2));
		}
		/// <summary>
		/// Counts the entries that have a non-empty index after "||".
		/// </summary>
		public int fnCountNumMovesRequired()
		{
			int iRet = 0;
			for(int ip = 0 ; ip < lstFavoritos.Items.Count ; ip ++)
			{
				if (fnGetVal(lstFavoritos.Items[ip].ToString()).Length > 0)
				{
					iRet++;
				}
			}
			return iRet;
		}

		/// <summary>
		/// Saves first, then moves every entry that has an index. The list is read by position
		/// during the loop, and fnPerformMovesForItem does not change it. The closing fnRefresh
		/// reloads from disk, which clears all the assigned indexes.
		/// </summary>
		private void btnPerformMoves_Click(object sender, System.EventArgs e)
		{
			this.fnPerformSaves();
			this.fnCountNumMovesRequired();
			string strNumStr = "";
			for(int ip = 0 ; ip < this.lstFavoritos.Items.Count ; ip ++)
			{
				strNumStr = this.fnGetVal(this.lstFavoritos.Items[ip].ToString());
				if (strNumStr.Length > 0)
				{
					this.fnPerformMovesForItem(this.lstFavoritos.Items[ip].ToString());
				}
			}
			this.fnRefresh();
		}
		private void fnPerformMovesForItem(string strFavoritoItem)
		{
			// (1) determine index of item.
			// (2) determine value of item.
			// (3) determine folder name by using an arrayList.
            //		* if value is not empty and contains a digit the perform steps 3 and 4.
            //		* find in array list the item at that index
            //		* from string returned, get the folder name
            // (4) use the index to move the selected item into an subdirectory specified by the foldername.
			bool bFind = false;
			string strStringLeft = "";
			string strStringRead = "";
			string strFolderValue = "";
			string strArrayItem = "";
			string strFolder = "";
			
			// 1 - strFavoritoItem is the item passed in, i.e., something like www.amazon.com||3
			strStringLeft = strFavoritoItem;

			
			// 2 - strStringRead will be 3, it is the index value.
			strStringRead = strStringLeft.Substring(strStringLeft.IndexOf("||"),strStringLeft.Length-strStringLeft.IndexOf("||")).Replace("||","");
	

			// 3 - this gets the bookmark/favorito title.
			strStringLeft = strFavoritoItem.Substring(0,strFavoritoItem.IndexOf("||"));


			for(int ip = 0 ; ip < g_strArrFavoritoFolders.Count ; ip++)
			{
				strArrayItem = g_strArrFavoritoFolders[ip].ToString();
				// get the folder index.
				strFolderValue = strArrayItem.Substring(strArrayItem.IndexOf("||")+2,strArrayItem.Length- (strArrayItem.IndexOf("||")+2));
				// strFolderValue should equal to strStringRead
				if (strFolderValue.CompareTo(strStringRead) == 0)
				{
					// get the folder to move it into.
					strFolder = strArrayItem.Substring(0,strArrayItem.IndexOf("||"));
					bFind = true;
					break;
				}
			}
			if (bFind)
			{
				// don't forget that the [g_strCurrentFavoritesFolder] is the favorites folder.
				string strCopyTo = this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strFolder;
				// An existing file of the same name in the target folder is deleted before the
				// copy, because File.Move fails when the destination exists.
				if (!System.IO.File.Exists(strCopyTo + Path.DirectorySeparatorChar + strStringLeft) )
				{
					try { 
						System.IO.File.Move(this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strStringLeft,strCopyTo + Path.DirectorySeparatorChar + strStringLeft);
						MessageBox.Show("Successfully Moved " + this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strStringLeft + " to " + strCopyTo );
					} 
					catch (Exception) 
					{
						// Fallback when Move throws: copy, then delete the source; an exception
						// here is not caught inside this method.
						System.IO.File.Copy(this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strStringLeft,strCopyTo +Path.DirectorySeparatorChar+strStringLeft);
						System.IO.File.Delete(this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strStringLeft);
						MessageBox.Show("Successfully Moved " + this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strStringLeft + " to " + this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strFolder );
					}
				}
				else
				{
					try
					{
						System.IO.File.Delete(strCopyTo + Path.DirectorySeparatorChar + strStringLeft);
						System.IO.File.Copy(this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strStringLeft,strCopyTo +Path.DirectorySeparatorChar+strStringLeft);
						System.IO.File.Delete(this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strStringLeft);
						MessageBox.Show("Successfully Moved " + this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strStringLeft + " to " + this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strFolder );
					}
					catch (Exception exp2)
					{
						MessageBox.Show("Error during copy " + exp2.ToString());
					}
				}
			}
			else
			{
				// Shown when no folder entry ends in this index, for example after Reindex has
				// renumbered the folders.
				MessageBox.Show("There is no assigned folder for index " + strStringRead);
			}
		}

		/// <summary>
		/// The name before "||" is the file name in the current folder, and its full path is passed
		/// to the iexplore process as the argument.
		/// </summary>
		private void btnOpenURL_Click(object sender, System.EventArgs e)
		{
			if (this.lstFavoritos.SelectedIndex != -1)
			{
				string strFavoritoItem = this.lstFavoritos.SelectedItem.ToString();
				string strTitle = strFavoritoItem.Substring(0,strFavoritoItem.IndexOf("||"));

				System.Diagnostics.Process oProcessOne;
				oProcessOne = new System.Diagnostics.Process();
				oProcessOne.EnableRaisingEvents=false;
				oProcessOne.StartInfo.FileName="iexplore";
				oProcessOne.StartInfo.Arguments = g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strTitle;
				oProcessOne.Start();
			}
			else
			{
				MessageBox.Show("Please select a favorites first.");
			}
			
		}

		/// <summary>
		/// The file is deleted on disk at once, with no confirmation, and then both lists are
		/// reloaded.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (lstFavoritos.SelectedIndex != -1)
			{
				string strFavoritoItem = this.lstFavoritos.SelectedItem.ToString();
				string strTitle = strFavoritoItem.Substring(0,strFavoritoItem.IndexOf("||"));
				File.Delete(g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strTitle);
				MessageBox.Show("Favorite Deleted.");
				fnRefresh();
			}
			else
			{
				MessageBox.Show("Please select a favorites first.");
			}
		}
		/// <summary>
		/// fnFillFavorites runs first and rewrites fvo.txt with plain names, so
		/// fnFillFavoritoFolders numbers the current subfolders and not entries saved with a
		/// suffix.
		/// </summary>
		private void fnRefresh()
		{
			fnFillFavorites();
			fnFillFavoritoFolders();
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// The dialog result is not checked; after Cancel, SelectedPath keeps this Favorites
			// path, so the current folder switches to it. The lists are not reloaded here.
			folderBrowserDialog1.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
			folderBrowserDialog1.ShowDialog();
			this.txtCurrentFavoritesFolders.Text = folderBrowserDialog1.SelectedPath;
			g_strCurrentFavoritesFolder = folderBrowserDialog1.SelectedPath;
		}

		private void btnOpenFolder_Click(object sender, System.EventArgs e)
		{

				System.Diagnostics.Process oProcessOne;
				oProcessOne = new System.Diagnostics.Process();
				oProcessOne.EnableRaisingEvents=false;
				oProcessOne.StartInfo.FileName="explorer.exe";
				oProcessOne.StartInfo.Arguments = g_strCurrentFavoritesFolder;
				oProcessOne.Start();
		}
		/// <summary>
		/// Shows the message modally and returns how the dialog was closed.
		/// </summary>
		public DialogResult fnFavoritoMessage(string strMyMessage)
		{
			FavoritoMessage fm = new FavoritoMessage();
			fm.MyMessage = strMyMessage;
			return fm.ShowDialog();
		}
		private void btnGo_Click(object sender, System.EventArgs e)
		{
			int ip = 0;
			// The multiselect branch below runs only when no favorites are loaded.
			if (this.g_iNumOfFavoritos > 0)
			{
				try
				{
					ip = this.fnAlwaysFindSearch();
					// On -1 the search is retried once from the top.
					if (ip == -1)
					{
						this.g_iSearchIndex = 0; // reset if not found
						// The retry resets the start to 0, so FindString searches from item 1 and
						// wraps round to item 0 last.
						this.lstFavoritos.SelectedIndex = 0;
						ip = this.fnAlwaysFindSearch();
					}
					// A result of -1 clears the selection.
					this.lstFavoritos.SelectedIndex = ip;
					if (ip == -1)
						this.fnFavoritoMessage("No Song found...");
					// Storing -1 makes the next search start from the top, because
					// fnAlwaysFindSearch clamps it to 0.
					this.g_iSearchIndex = ip;
				}
				catch (Exception wex)
				{
					this.fnFavoritoMessage("Bad error in btnGo_Click: single select find: " + wex.ToString());
				}
			}
			else
			{
				try
				{
					lstFavoritos.SelectionMode = SelectionMode.One;
					string strFindMe = this.txtSearch.Text.Trim().ToLower();
					string strCheck = "";
					int iFind = 0;
					for(int i = 0 ; i < this.g_iNumOfFavoritos ; i ++)
					{
						strCheck = lstFavoritos.Items[i].ToString().ToLower();
						iFind = strCheck.IndexOf(strFindMe);
						if (iFind != -1)
						{
							lstFavoritos.SetSelected(i,true);
						}
					}
				}
				catch (Exception wex)
				{
					this.fnFavoritoMessage("Bad error in btnGo_Click: multiselect find: " + wex.ToString());
				}
			}
		}
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Thank you for using... Favorito....");
			Application.Exit();
		}

		/// <summary>
		/// Process.Start on a document path opens it with the application associated with its file
		/// type.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start(@"C:\Program Files (x86)\LansaTix\Favorito\FavoritoInstructions.doc");
		}
		/// <summary>
		/// Keeps the field and its registry copy in step; the registry stores the count as a
		/// string.
		/// </summary>
		private void fnIncrementNumTimesBadPassword()
		{
			g_iNumTimesLicenseEnterredWrong ++;
            Registry.SetValue(g_keyName, "numtimeslicenseenterredwrong", Convert.ToString(g_iNumTimesLicenseEnterredWrong), RegistryValueKind.String);
		}
		/// <summary>
		/// An empty or missing FavoritoInstall marks the first run, which writes the default values
		/// and stores today's date as the install date. On every run it clears lastip, stamps
		/// lastused and lastfolderchecked, and loads the bad-entry counter. Form1_Load calls it
		/// before the license checks, which read these values.
		/// </summary>
		public void fnFirstTimeArcticUVKRegistry()
		{
			string strFirstRunArcticUVK;

            strFirstRunArcticUVK = Convert.ToString(Registry.GetValue(g_keyName, "FavoritoInstall", ""));
			if (strFirstRunArcticUVK.Length == 0)
			{
				// yes it is the first time the application gets run by the user.
				FavoritoMessage msg = new FavoritoMessage();
				msg.MyMessage = "Running Favorito for the first time...";
				msg.ShowDialog();

                // Stored in the MM/DD/YYYY form from fnFigureDate, which
                // fnCalculateNumberDaysLeftForDemo parses.
                Registry.SetValue(g_keyName, "FavoritoInstall", this.g_strTodaysDate, RegistryValueKind.String);
                Registry.SetValue(g_keyName, "LicenseType", "demo", RegistryValueKind.String);

                Registry.SetValue(g_keyName, "Owner", "", RegistryValueKind.String);
                Registry.SetValue(g_keyName, "uvp", "", RegistryValueKind.String);
                Registry.SetValue(g_keyName, "batoy", "1", RegistryValueKind.String);
                Registry.SetValue(g_keyName, "batoyip", Dns.GetHostName(), RegistryValueKind.String);
                Registry.SetValue(g_keyName, "numtimeslicenseenterredwrong", "0", RegistryValueKind.String);
                Registry.SetValue(g_keyName, "SplashDelay", "0", RegistryValueKind.String);
                Registry.SetValue(g_keyName, "SplashOnStartup", "1", RegistryValueKind.String);
				// so the license.fnBatoy works properly, I will not need to use this again.
				g_bFirstTimeRunning = true;
			}
			// always save these values to the machine.
            Registry.SetValue(g_keyName, "lastip", "", RegistryValueKind.String);
            Registry.SetValue(g_keyName, "lastused", g_strTodaysDate, RegistryValueKind.String);
            Registry.SetValue(g_keyName, "lastfolderchecked", g_strCurrentFavoritesFolder, RegistryValueKind.String);
            g_iNumTimesLicenseEnterredWrong = Convert.ToInt16(Registry.GetValue(g_keyName, "numtimeslicenseenterredwrong", ""));
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process oProcessOne;
			oProcessOne = new System.Diagnostics.Process();
			oProcessOne.EnableRaisingEvents=false;
			oProcessOne.StartInfo.FileName="iexplore";
			oProcessOne.StartInfo.Arguments = "http://shop.lansatix.example/Favorito-Bookmarks-Favorites-Organizer-0000009.htm";
			oProcessOne.Start();
		}
		/// <summary>
		/// The message is modal, so the iexplore process starts only after the user dismisses it;
		/// several license paths call this method.
		/// </summary>
		public void fnRedirectToArcticFavoritoWeb()
		{
			FavoritoMessage fm  = new FavoritoMessage();
			fm.MyMessage = "Sorry you do not have a good license. Try re-enterring, or purchase from the Arctic Store, which we will redirect to you now...";
			fm.ShowDialog();
			System.Diagnostics.Process oProcessOne;
			oProcessOne = new System.Diagnostics.Process();
			oProcessOne.EnableRaisingEvents=false;
			oProcessOne.StartInfo.FileName="iexplore";
			oProcessOne.StartInfo.Arguments = "http://shop.lansatix.example/Favorito-Bookmarks-Favorites-Organizer-0000009.htm";
			oProcessOne.Start();
		}

		/// <summary>
		/// Stores the current folder as lastfolderchecked before going down one level, then appends
		/// the selected folder's name with its suffix removed: a folder entry "Work||1" under the
		/// current path ends in "\Work".
		/// </summary>
		private void lstFavoritoFolders_DoubleClick(object sender, System.EventArgs e)
		{
			if (lstFavoritoFolders.SelectedIndex == -1)
			{
				return;
			}
            Registry.SetValue(g_keyName, "lastfolderchecked", fnGetStringPart(this.txtCurrentFavoritesFolders.Text), RegistryValueKind.String);
			this.g_strCurrentFavoritesFolder = this.txtCurrentFavoritesFolders.Text + Path.DirectorySeparatorChar + fnGetStringPart(lstFavoritoFolders.SelectedItem.ToString());
			this.txtCurrentFavoritesFolders.Text = this.g_strCurrentFavoritesFolder;
			fnRefresh();
		}

		/// <summary>
		/// Returns to the folder saved by the last double-click; each double-click overwrites it,
		/// so only one level back is remembered.
		/// </summary>
		private void buttonXP3_Click(object sender, System.EventArgs e)
		{
            this.g_strCurrentFavoritesFolder = Convert.ToString(Registry.GetValue(g_keyName, "lastfolderchecked", ""));
			this.txtCurrentFavoritesFolders.Text = this.g_strCurrentFavoritesFolder;
			fnRefresh();
		}

		/// <summary>
		/// Creates the subfolder under the current folder and reloads, which renumbers the folder
		/// list, so the numbers on existing folders can shift.
		/// </summary>
		private void btnCreateFolder_Click(object sender, System.EventArgs e)
		{
			CreateNewFolder cnf = new CreateNewFolder();
			DialogResult dr1 = cnf.ShowDialog();
			if (dr1 == DialogResult.OK || dr1 == DialogResult.Yes)
			{
				if (cnf.MyNewFolder.Length > 0)
				{
					string strNewFolder = cnf.MyNewFolder;
					try
					{
						System.IO.DirectoryInfo di = new DirectoryInfo(g_strCurrentFavoritesFolder);
						di.CreateSubdirectory(strNewFolder);
						fnRefresh();
					}
					catch (Exception exp)
					{
						MessageBox.Show("Error creating new folder: " + exp.ToString());
					}
				}
			}
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			cnf.Dispose();
		}

		/// <summary>
		/// Moves the selected favorite's file into the folder picked in the dialog. Picking the
		/// current folder does nothing, and an existing file of the same name is deleted first
		/// because File.Move fails when the destination exists. Both lists are reloaded on success.
		/// </summary>
		private void buttonXP13_Click(object sender, System.EventArgs e)
		{
			if (this.lstFavoritos.SelectedIndex != -1)
			{
				string sFavoritoTxt = "";
				string sPathDest = "";
				bool bChoose = true;
				sFavoritoTxt = fnGetStringPart(this.lstFavoritos.SelectedItem.ToString());

				this.folderBrowserDialog1.SelectedPath = this.g_strCurrentFavoritesFolder;


				this.folderBrowserDialog1.ShowDialog();
				try 
				{
					sPathDest = folderBrowserDialog1.SelectedPath;
					if (sPathDest.CompareTo(g_strCurrentFavoritesFolder) == 0)
					{
						bChoose = false;
					}
				}
				catch (Exception )
				{
					bChoose = false;
				}
				if (bChoose)
				{
					try 
					{
						sPathDest = folderBrowserDialog1.SelectedPath;
						if (sPathDest.Length > 0)
						{
							if (System.IO.File.Exists(sPathDest + Path.DirectorySeparatorChar + sFavoritoTxt))
							{
								System.IO.File.Delete(sPathDest + Path.DirectorySeparatorChar + sFavoritoTxt);
							}
							System.IO.File.Move(this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + sFavoritoTxt,folderBrowserDialog1.SelectedPath + Path.DirectorySeparatorChar + sFavoritoTxt);
							MessageBox.Show("Successfully Moved " + this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + sFavoritoTxt + " to " + this.g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + folderBrowserDialog1.SelectedPath );
							fnRefresh();
						}
					} 
					catch (Exception exp) 
					{
						MessageBox.Show("Error moving bookmark: "+exp.ToString());
					}
				}
			}
		}

		/// <summary>
		/// Opens the selected favorite in the same way as the Open URL button.
		/// </summary>
		private void lstFavoritos_DoubleClick(object sender, System.EventArgs e)
		{
			if (lstFavoritos.SelectedIndex != -1)
			{
				string strFavoritoItem = this.lstFavoritos.SelectedItem.ToString();
				string strTitle = strFavoritoItem.Substring(0,strFavoritoItem.IndexOf("||"));

				System.Diagnostics.Process oProcessOne;
				oProcessOne = new System.Diagnostics.Process();
				oProcessOne.EnableRaisingEvents=false;
				oProcessOne.StartInfo.FileName="iexplore";
				oProcessOne.StartInfo.Arguments = g_strCurrentFavoritesFolder + Path.DirectorySeparatorChar + strTitle;
				oProcessOne.Start();
			}
			else
			{
				MessageBox.Show("Please select a favorites first.");
			}
		}


	}
}
