/*
 * Runs a hidden tray program that turns a typed term into a translation notice and lets global
 * keys act on the newest notice. The constructor loads settings, notes whether another process of
 * the same name is running and fills the language list. frmMain_Shown then either exits or hides
 * the form, makes sure settings exist and installs the key and mouse hooks. A term goes from
 * ExecuteManual through DoIt to Threads.FetchData. The showResults timer polls the shared
 * Res.Results list and turns the newest entry into a notice, and the key handlers then work on the
 * last entry of Res.Notifications.
 */
namespace zAngA
{
    #region Using directives
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    using System.Linq;
    using zAngA.Properties;
    using GAPI;
    #endregion

    public class frmMain : Form
    {
        #region Members
        /// <summary>
        /// Second tray helper, created hidden in the constructor; both exit paths hide it, dispose
        /// it and set it to null before calling Application.Exit.
        /// </summary>
        internal vbAccelerator.Components.Shell.SysTray sysTray;
        /// <summary>
        /// Backing field for UpperLeftCornerIsOn; change it only through the property so the menu
        /// check marks and the mouse hook stay in step.
        /// </summary>
        private bool _UpperLeftCornerIsOn;
        /// <summary>
        /// True when another process with this process's name was found at construction; only
        /// frmMain_Shown acts on it.
        /// </summary>
        private bool ExitFlag = false;
        private String myText = String.Empty;
        private NotifyIcon myNotifyIcon;
        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip myContextMenu;
        private ToolStripMenuItem menuExecuteManual;
        private ToolStripMenuItem menuSettings;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem menuAbout;
        private ToolStripMenuItem menuExit;
        private Timer showResults;
        private ToolStripMenuItem menuHistory;
        /// <summary>
        /// Backing field for RepeatHistory; menuHistory_Click clears it before opening the history
        /// form.
        /// </summary>
        String repeatHistory;
        private ToolStripMenuItem setCornerToolStripMenuItem;
        private ToolStripMenuItem upperLeftCornerIsONToolStripMenuItem;
        private ToolStripMenuItem upperLeftCornerOFFToolStripMenuItem;
        #endregion

        #region Constructor and destructor
        public frmMain()
        {
            // Controls must exist first, since later steps and the Shown handler use them.
            this.InitializeComponent();
            // A null result is allowed here; frmMain_Shown replaces it with empty Settings before
            // the key hook, which reads it, is installed.
            Res.ZangaSettings = Res.LoadSettings();
            // Only recorded here; the exit itself happens in frmMain_Shown.
            ExitFlag = IsApplicationAlreadyRunning();
            sysTray = new vbAccelerator.Components.Shell.SysTray(this);
            sysTray.ToolTipText = string.Empty;
            sysTray.ShowInSysTray = false;          
            // FillLangList appends without clearing, so it must run once per process or every
            // language appears twice.
            Lang.FillLangList();
            Res.tmpPath = System.IO.Path.GetTempPath();
        }
        #endregion

        #region Events
        /// <summary>
        /// Minimize to systray
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Another instance is running: tear down the tray and exit, returning early so no
            // hooks are installed for this instance.
            if (ExitFlag)
            {
                sysTray.ShowInSysTray = false;
                sysTray.Dispose();
                sysTray = null;
                Application.Exit();
                return;
            }
            else
            {
                // The form starts minimized and is hidden so only the tray icon shows.
                this.Hide();
                if (Res.ZangaSettings == null)
                {
                    // Empty settings until the user saves, since the notice and the hot keys read them.
                    Res.ZangaSettings = new Settings();
                    Res.Notify(Application.ProductName,
                              "There are no settings selected!\n\nPlease make the desired selections.",
                              5, frmNotification.IconToDisplay.Remove, false,null,String.Empty);
                    frmSettings myfrmSettings = new frmSettings();
                    myfrmSettings.Show();
                }
            }

            // Hooks go in only after Res.ZangaSettings is non-null, because HookManager_KeyUp
            // reads UseSpecialKeys on every key release.
            HookManager.KeyUp += HookManager_KeyUp;
            HookManager.KeyDown += HookManager_KeyDown;
            // Going through the property subscribes the mouse-move hook and ticks the ON menu item
            // at startup.
            this.UpperLeftCornerIsOn = true;
        }

        /// <summary>
        /// Counts processes sharing the current process name, the current one included, so one
        /// instance gives 1 and false, and a second launch sees 2 and gets true.
        /// </summary>
        private static bool IsApplicationAlreadyRunning()
        {
            string strModuleName = Process.GetCurrentProcess().ProcessName;
            Process[] arrayProcesses = Process.GetProcessesByName(strModuleName);//here 1 means at least one process with same name exists.
            if (arrayProcesses.Length > 1)
                return true;else
                return false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// A null or empty term is ignored; otherwise the term is passed through the static
        /// FetchDataParameter, which must be set before FetchData is called.
        /// </summary>
        internal void DoIt(string Term)
        {
            if (!String.IsNullOrEmpty(Term))
            {
                Threads.FetchDataParameter = Term;
                Threads.FetchData();
            }
        }
        #endregion

        #region showResultsTick
        /// <summary>
        /// Each tick shows at most one result, the last in the list, and removes it. With three
        /// queued results, index 2 is shown first, then index 1 on the next tick, so the newest
        /// appears first. An empty Term gives a short cancel notice lasting 10; otherwise the
        /// translation is shown for 120 with its search results attached.
        /// </summary>
        private void showResults_Tick(object sender, EventArgs e)
        {       
            if (Res.Results.Count != 0)
            {                
                Result myResult = Res.Results[Res.Results.Count - 1];
                if (myResult.Term==String.Empty)
                    Res.Notify(Application.ProductName,
                                  "No translation to show!", 10,
                                  frmNotification.IconToDisplay.Cancel, false, myResult.SearchResults,myResult.Term);
                else
                  Res.Notify(Application.ProductName,
                                    myResult.TranslationResult, 120,
                                    frmNotification.IconToDisplay.Information, true, myResult.SearchResults,myResult.Term);
                Res.Results.Remove(myResult);
            }
        }          
        #endregion      

        #region menuExit_Click
        /// <summary>
        /// The tray is hidden before it is disposed, and the field is set to null once it is gone.
        /// </summary>
        private void menuExit_Click(object sender, EventArgs e)
        {
            sysTray.ShowInSysTray = false;
            sysTray.Dispose();
            sysTray = null;
            Application.Exit();
        }
        #endregion
              

        #region RepeatHistory
        /// <summary>
        /// Plain read and write access to repeatHistory for other forms.
        /// </summary>
        internal String RepeatHistory
        {
            get
            {
               return repeatHistory;
            }
            set{ repeatHistory=value;}
        }
        #endregion
             

        #region  menuHistory_Click
        /// <summary>
        /// With an empty history only a notice appears; otherwise RepeatHistory is reset before the
        /// history form opens.
        /// </summary>
        private void menuHistory_Click(object sender, EventArgs e)
        {
            if (Res.History.Count == 0)
            {
                Res.Notify(Application.ProductName,
                              "There is no history yet!",
                              5, frmNotification.IconToDisplay.Cancel, false,null,String.Empty);
            }
            else
            {
                RepeatHistory = String.Empty;
                frmHistory myFrmHistory = new frmHistory();
                myFrmHistory.Show();
            }
        }
        #endregion

        #region  menuExecuteManual_Click
        private void menuExecuteManual_Click(object sender, EventArgs e)
        {
            this.ExecuteManual(String.Empty);
        }

        /// <summary>
        /// The input box is prefilled with SelectedText. An empty reply ends here; otherwise a
        /// waiting balloon is shown before the fetch starts.
        /// </summary>
        void ExecuteManual(String SelectedText)
        {
            String SelectedTerm=Res.InputBox(SelectedText);
            if (SelectedTerm != String.Empty)
            {
                Res.ShowBalloon("zAngA!", String.Format("Please wait for translation/search of \n\n {0}\n", SelectedTerm));
                this.DoIt(SelectedTerm);
            }
        }
        #endregion

        #region UpperLeftCornerIsOn
        /// <summary>
        /// The setter keeps the two menu check marks and the mouse-move subscription in step.
        /// Removing the handler before adding it means that choosing ON again does not attach
        /// Res.HookManager_MouseMove twice, and OFF removes it.
        /// </summary>
        private Boolean UpperLeftCornerIsOn
        {
            get
            {
                return _UpperLeftCornerIsOn;
            }
            set
            {
                _UpperLeftCornerIsOn = value;
                if (_UpperLeftCornerIsOn)
                {
                    upperLeftCornerIsONToolStripMenuItem.Image = Resources.CheckIcon.ToBitmap();
                    upperLeftCornerOFFToolStripMenuItem.Image =null;
                    HookManager.MouseMove -= Res.HookManager_MouseMove;
                    HookManager.MouseMove += Res.HookManager_MouseMove;
                }
                else
                {
                    upperLeftCornerIsONToolStripMenuItem.Image = null;
                    upperLeftCornerOFFToolStripMenuItem.Image = Resources.CheckIcon.ToBitmap();
                    HookManager.MouseMove -= Res.HookManager_MouseMove;
                }
            }
        }
        #endregion

        #region upperLeftCornerIsONToolStripMenuItem_Click
        private void upperLeftCornerIsONToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UpperLeftCornerIsOn=true;
        }
        #endregion

        #region upperLeftCornerOFFToolStripMenuItem_Click
        private void upperLeftCornerOFFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.UpperLeftCornerIsOn = false;
        }
        #endregion
      

        #region menuSettings_Click
        /// <summary>
        /// Each click opens a new settings form; nothing stops several from being open at once.
        /// </summary>
        private void menuSettings_Click(object sender, EventArgs e)
        {
            frmSettings myfrmSettings = new frmSettings();
            myfrmSettings.Show();         
        }
        #endregion

        #region menuAbout_Click
        private void menuAbout_Click(object sender, EventArgs e)
        {
            frmAbout myFrmAbout = new frmAbout();
            myFrmAbout.Show();
        }
        #endregion

        #region menuHelp_Click
        private void menuHelp_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.translator-help.example");
        }
        #endregion

        #region myNotifyIcon_MouseDoubleClick
        /// <summary>
        /// Double-clicking the tray icon does the same as the "Do it!" menu item: it opens an empty
        /// input box.
        /// </summary>
        private void myNotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.ExecuteManual(String.Empty);
        }
        #endregion

        #region HookManager_KeyDown
        /// <summary>
        /// Escape is marked handled on key down only while a notice exists; hiding the notice is
        /// left to the key-up handler.
        /// </summary>
        void HookManager_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape && Res.Notifications.Count!=0)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region HookManager_KeyUp
        /// <summary>
        /// If special keys are off, every key is ignored. Otherwise Ctrl+F12, Escape and W act at
        /// once, and digits 1 to 9 (top row or keypad) set No, which stays 0 for any other key and
        /// selects a link after the switch.
        /// </summary>
        void HookManager_KeyUp(object sender, KeyEventArgs e)
        {
            if (!Res.ZangaSettings.UseSpecialKeys)
                return;
            Int32 No=0;
            switch (e.KeyCode)
            {
                case Keys.F12:
                    // ModifierKeys reads the current modifier state, so F12 alone does nothing and
                    // only Ctrl+F12 opens the input box.
                    if ((ModifierKeys & Keys.Control) == Keys.Control)													
                    {
                        this.ExecuteManual(String.Empty);
                    }
                    break;

                case Keys.Escape:
					if (Res.Notifications.Count > 0)
					{
						// Notices are rearranged before the last one is taken, as in the W and
						// digit branches too.
						Res.ArrangeNotifications();
						Res.Notifications.Last().HideNotification();
					}
                    break;

                case Keys.D1:
                case Keys.NumPad1:
                     No=1;
                    break;

                case Keys.D2:
                case Keys.NumPad2:
                     No=2;
                    break;

                case Keys.D3:
                case Keys.NumPad3:
                     No=3;
                    break;

                case Keys.D4:
                case Keys.NumPad4:
                     No=4;
                    break;

                case Keys.D5:
                case Keys.NumPad5:
                     No=5;
                    break;

                case Keys.D6:
                case Keys.NumPad6:
                     No=6;
                    break;

                case Keys.D7:
                case Keys.NumPad7:
                     No=7;
                    break;

                case Keys.D8:
                case Keys.NumPad8:
                     No=8;
                    break;

                case Keys.D9:
                case Keys.NumPad9:
                     No=9;
                    break;

                case Keys.W:
                    // Only the last notice is checked; W with no notices does nothing.
                    if (Res.Notifications.Count != 0)
                    {
						Res.ArrangeNotifications();
						// A browser opens only when the notice has a link list holding a Wikipedia
						// result. Otherwise W does nothing.
						if(Res.Notifications.Last().myLinkList != null && !String.IsNullOrEmpty(Res.GetFirstWikipediaResult(Res.Notifications.Last().myLinkList)))
							{
								Process.Start(Res.GetFirstWikipediaResult(Res.Notifications.Last().myLinkList));
							}
                    }
                    break;
            }
            if (No != 0 && No!=27)
			{
				// Digit n opens the link at index n-1. Pressing 3 on a notice with five links
				// opens myLinkList[2]; with two links nothing opens.
				if (Res.Notifications.Count != 0)
                    {
						Res.ArrangeNotifications();
						// A notification may hold no link list or fewer than nine links, so a digit
						// beyond the list length is ignored rather than indexing out of range.
						if (Res.Notifications.Last().myLinkList != null && No <= Res.Notifications.Last().myLinkList.Count)
							Process.Start(Res.Notifications.Last().myLinkList[No - 1].URL);
                    }
			}
            #endregion
        }

        #region Dispose
        /// <summary>
        /// components holds the notify icon, context menu and timer, so disposing them here stops
        /// the polling timer and removes the tray icon with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Form initializing
        /// <summary>
        /// Builds the tray icon, its context menu and the result timer. The timer is enabled here,
        /// so polling of Res.Results starts as soon as the form is built, at the default interval
        /// because none is set. The notify icon is visible at once, and the Shown handler wired
        /// here runs the startup checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.myNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            // Mono's NotifyIcon(IContainer) does not join the container: without this the icon is not
            // disposed with the form, and hiding it from its finalizer at exit crashes or hangs Mono.
            this.components.Add(this.myNotifyIcon);
            this.myContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuExecuteManual = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.setCornerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upperLeftCornerIsONToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upperLeftCornerOFFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.showResults = new System.Windows.Forms.Timer(this.components);
            this.myContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // myNotifyIcon
            // 
            this.myNotifyIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.myNotifyIcon.BalloonTipTitle = "zAngA!";
            this.myNotifyIcon.ContextMenuStrip = this.myContextMenu;
            this.myNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("myNotifyIcon.Icon")));
            this.myNotifyIcon.Text = "zAngA!";
            this.myNotifyIcon.Visible = true;
            this.myNotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.myNotifyIcon_MouseDoubleClick);
            // 
            // myContextMenu
            // 
            this.myContextMenu.BackColor = System.Drawing.SystemColors.Control;
            this.myContextMenu.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.myContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuExecuteManual,
            this.menuHistory,
            this.setCornerToolStripMenuItem,
            this.menuSettings,
            this.toolStripSeparator1,
            this.menuHelp,
            this.menuAbout,
            this.menuExit});
            this.myContextMenu.Name = "myContextMenu";
            this.myContextMenu.Size = new System.Drawing.Size(124, 164);
            // 
            // menuExecuteManual
            // 
            this.menuExecuteManual.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.menuExecuteManual.Image = ((System.Drawing.Image)(resources.GetObject("menuExecuteManual.Image")));
            this.menuExecuteManual.Name = "menuExecuteManual";
            this.menuExecuteManual.Size = new System.Drawing.Size(123, 22);
            this.menuExecuteManual.Text = "Do it!";
            this.menuExecuteManual.Click += new System.EventHandler(this.menuExecuteManual_Click);
            // 
            // menuHistory
            // 
            this.menuHistory.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.menuHistory.Image = ((System.Drawing.Image)(resources.GetObject("menuHistory.Image")));
            this.menuHistory.Name = "menuHistory";
            this.menuHistory.Size = new System.Drawing.Size(123, 22);
            this.menuHistory.Text = "History";
            this.menuHistory.Click += new System.EventHandler(this.menuHistory_Click);
            // 
            // setCornerToolStripMenuItem
            // 
            this.setCornerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.upperLeftCornerIsONToolStripMenuItem,
            this.upperLeftCornerOFFToolStripMenuItem});
            this.setCornerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("setCornerToolStripMenuItem.Image")));
            this.setCornerToolStripMenuItem.Name = "setCornerToolStripMenuItem";
            this.setCornerToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.setCornerToolStripMenuItem.Text = "Mouse";
            // 
            // upperLeftCornerIsONToolStripMenuItem
            // 
            this.upperLeftCornerIsONToolStripMenuItem.Name = "upperLeftCornerIsONToolStripMenuItem";
            this.upperLeftCornerIsONToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.upperLeftCornerIsONToolStripMenuItem.Text = "Upper left corner ON";
            this.upperLeftCornerIsONToolStripMenuItem.Click += new System.EventHandler(this.upperLeftCornerIsONToolStripMenuItem_Click);
            // 
            // upperLeftCornerOFFToolStripMenuItem
            // 
            this.upperLeftCornerOFFToolStripMenuItem.Name = "upperLeftCornerOFFToolStripMenuItem";
            this.upperLeftCornerOFFToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.upperLeftCornerOFFToolStripMenuItem.Text = "Upper left corner OFF";
            this.upperLeftCornerOFFToolStripMenuItem.Click += new System.EventHandler(this.upperLeftCornerOFFToolStripMenuItem_Click);
            // 
            // menuSettings
            // 
            this.menuSettings.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.menuSettings.Image = ((System.Drawing.Image)(resources.GetObject("menuSettings.Image")));
            this.menuSettings.Name = "menuSettings";
            this.menuSettings.Size = new System.Drawing.Size(123, 22);
            this.menuSettings.Text = "Settings";
            this.menuSettings.Click += new System.EventHandler(this.menuSettings_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(120, 6);
            // 
            // menuHelp
            // 
            this.menuHelp.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.menuHelp.Image = ((System.Drawing.Image)(resources.GetObject("menuHelp.Image")));
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(123, 22);
            this.menuHelp.Text = "Help";
            this.menuHelp.Click += new System.EventHandler(this.menuHelp_Click);
            // 
            // menuAbout
            // 
            this.menuAbout.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.menuAbout.Image = ((System.Drawing.Image)(resources.GetObject("menuAbout.Image")));
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Size = new System.Drawing.Size(123, 22);
            this.menuAbout.Text = "About";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // menuExit
            // 
            this.menuExit.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.menuExit.Image = ((System.Drawing.Image)(resources.GetObject("menuExit.Image")));
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(123, 22);
            this.menuExit.Text = "Exit";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // showResults
            // 
            this.showResults.Enabled = true;
            this.showResults.Tick += new System.EventHandler(this.showResults_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(631, 377);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "zAngA!";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.myContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Holds the languages offered by the program, kept in the order they were added.
    /// </summary>
    internal static class Lang
    {
        /// <summary>
        /// Starts empty; only FillLangList adds to it.
        /// </summary>
        internal static List<Gapi.Language.Language> LangList = new List<Gapi.Language.Language>();

        /// <summary>
        /// Appends 87 languages in a fixed order: a group of major languages first, then the rest.
        /// Index positions in LangList follow this order, so inserting a line moves every later
        /// entry.
        /// </summary>
        internal static void FillLangList()
        {
            Lang.LangList.Add(Gapi.Language.Language.Danish);
            Lang.LangList.Add(Gapi.Language.Language.Dutch);
            Lang.LangList.Add(Gapi.Language.Language.English);
            Lang.LangList.Add(Gapi.Language.Language.French);
            Lang.LangList.Add(Gapi.Language.Language.German);
            Lang.LangList.Add(Gapi.Language.Language.Greek);
            Lang.LangList.Add(Gapi.Language.Language.Italian);
            Lang.LangList.Add(Gapi.Language.Language.Portuguese);
            Lang.LangList.Add(Gapi.Language.Language.Russian);
            Lang.LangList.Add(Gapi.Language.Language.Spanish);
            Lang.LangList.Add(Gapi.Language.Language.Albanian);
			Lang.LangList.Add(Gapi.Language.Language.Azerbaijani);
			Lang.LangList.Add(Gapi.Language.Language.Belarusian);
            Lang.LangList.Add(Gapi.Language.Language.Bulgarian);
            Lang.LangList.Add(Gapi.Language.Language.Catalan);
            Lang.LangList.Add(Gapi.Language.Language.Chineese_Simplified);
            Lang.LangList.Add(Gapi.Language.Language.Chineese_Traditional);
            Lang.LangList.Add(Gapi.Language.Language.Croatian);
            Lang.LangList.Add(Gapi.Language.Language.Czech);			
			Lang.LangList.Add(Gapi.Language.Language.English_British);
            Lang.LangList.Add(Gapi.Language.Language.Estonian);
            Lang.LangList.Add(Gapi.Language.Language.Filipino);
            Lang.LangList.Add(Gapi.Language.Language.Finnish);
            Lang.LangList.Add(Gapi.Language.Language.French_Canadian);
            Lang.LangList.Add(Gapi.Language.Language.Galician);
            Lang.LangList.Add(Gapi.Language.Language.Hebrew);
            Lang.LangList.Add(Gapi.Language.Language.Hindi);
            Lang.LangList.Add(Gapi.Language.Language.Hungarian);
            Lang.LangList.Add(Gapi.Language.Language.Icelandic);
            Lang.LangList.Add(Gapi.Language.Language.Indonesian);
            Lang.LangList.Add(Gapi.Language.Language.Irish);
            Lang.LangList.Add(Gapi.Language.Language.Japanese);
            Lang.LangList.Add(Gapi.Language.Language.Korean);
            Lang.LangList.Add(Gapi.Language.Language.Latvian);
			Lang.LangList.Add(Gapi.Language.Language.Lithuanian);
			Lang.LangList.Add(Gapi.Language.Language.Macedonian);
            Lang.LangList.Add(Gapi.Language.Language.Malay);
            Lang.LangList.Add(Gapi.Language.Language.Maltese);
			Lang.LangList.Add(Gapi.Language.Language.Norwegian);
            Lang.LangList.Add(Gapi.Language.Language.Persian);
            Lang.LangList.Add(Gapi.Language.Language.Polish);
            Lang.LangList.Add(Gapi.Language.Language.Romanian);
			Lang.LangList.Add(Gapi.Language.Language.Slovak);
			Lang.LangList.Add(Gapi.Language.Language.Slovenian);
            Lang.LangList.Add(Gapi.Language.Language.Swedish);
            Lang.LangList.Add(Gapi.Language.Language.Thai);
            Lang.LangList.Add(Gapi.Language.Language.Turkish);
            Lang.LangList.Add(Gapi.Language.Language.Ukrainian);
			Lang.LangList.Add(Gapi.Language.Language.Vietnamese);
            Lang.LangList.Add(Gapi.Language.Language.Welsh);
            Lang.LangList.Add(Gapi.Language.Language.Yiddish);
            Lang.LangList.Add(Gapi.Language.Language.Afrikaans);
            Lang.LangList.Add(Gapi.Language.Language.Amharic);
            Lang.LangList.Add(Gapi.Language.Language.Arabic);
            Lang.LangList.Add(Gapi.Language.Language.Armenian);
            Lang.LangList.Add(Gapi.Language.Language.Basque);
            Lang.LangList.Add(Gapi.Language.Language.Bengali);
            Lang.LangList.Add(Gapi.Language.Language.Bosnian);
            Lang.LangList.Add(Gapi.Language.Language.Breton);
            Lang.LangList.Add(Gapi.Language.Language.Cebuano);
            Lang.LangList.Add(Gapi.Language.Language.Corsican);
            Lang.LangList.Add(Gapi.Language.Language.Esperanto);
            Lang.LangList.Add(Gapi.Language.Language.Faroese);
            Lang.LangList.Add(Gapi.Language.Language.Georgian);
            Lang.LangList.Add(Gapi.Language.Language.Gujarati);
            Lang.LangList.Add(Gapi.Language.Language.Haitian_Creole);
            Lang.LangList.Add(Gapi.Language.Language.Hausa);
            Lang.LangList.Add(Gapi.Language.Language.Hmong);
            Lang.LangList.Add(Gapi.Language.Language.Igbo);
            Lang.LangList.Add(Gapi.Language.Language.Javanese);
            Lang.LangList.Add(Gapi.Language.Language.Kannada);
            Lang.LangList.Add(Gapi.Language.Language.Kazakh);
            Lang.LangList.Add(Gapi.Language.Language.Khmer);
            Lang.LangList.Add(Gapi.Language.Language.Kurdish);
            Lang.LangList.Add(Gapi.Language.Language.Lao);
            Lang.LangList.Add(Gapi.Language.Language.Latin);
            Lang.LangList.Add(Gapi.Language.Language.Luxembourgish);
            Lang.LangList.Add(Gapi.Language.Language.Marathi);
            Lang.LangList.Add(Gapi.Language.Language.Mongolian);
            Lang.LangList.Add(Gapi.Language.Language.Nepali);
            Lang.LangList.Add(Gapi.Language.Language.Punjabi);
            Lang.LangList.Add(Gapi.Language.Language.Serbian);
            Lang.LangList.Add(Gapi.Language.Language.Swahili);
            Lang.LangList.Add(Gapi.Language.Language.Tamil);
            Lang.LangList.Add(Gapi.Language.Language.Telugu);
            Lang.LangList.Add(Gapi.Language.Language.Urdu);
            Lang.LangList.Add(Gapi.Language.Language.Uzbek);
        }
    }


}
