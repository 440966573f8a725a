/*
 * Shows a borderless, topmost notification window at the lower right of the primary screen that
 * fades in, stays for a set number of seconds, then fades out and closes. The caller fills
 * NotificationTitle, NotificationText, ShowIcon, SecondsToShow, EnableTitleClick, Term and
 * myLinkList before the form loads, because the Load handler reads them to size the window, stack
 * link rows and set tooltips. Three timers chain the lifetime: ShowTimer raises opacity,
 * ShowingTimer counts seconds, and HideNotification starts HideTimer, which lowers opacity and
 * closes the form. Clicks on the title or text can copy the text to the clipboard or open it in
 * Notepad.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using Notification;
using zAngA.Properties;
using System.Linq;

namespace zAngA
{

    #region Translation frmNotification (code)

    public class frmNotification : Form
    {
        #region Usings

        #region internal DLLs usage for moving the form with a drag by the mouse

        //taken from here: http://stackoverflow.com/questions/6172841/c-sharp-how-to-drag-and-move-the-window-frmNotification-if-borderstyle-is-non
        public const int WM_NCLBUTTONDOWN = 0xA1;

        /// <summary>
        /// Sent with WM_NCLBUTTONDOWN, this hit-test value makes Windows treat a press on the form
        /// as a press on a title bar, so the borderless window can be dragged.
        /// </summary>
        public const int HT_CAPTION = 0x2;


        /// <summary>
        /// ReleaseCapture is called first so the clicked control gives up the mouse and the sent
        /// message can start the system move loop.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        #endregion       

        #endregion

        #region Fields

        private A1Panel myPanel;
        private Timer ShowTimer;
        private Timer HideTimer;
        private Timer ShowingTimer;
        private ImageList IL;
        private PictureBox IconToShow;
        private myLabel lblText;
        private LinkLabel lblTitle;
        private PictureBox imgClose;
        private ToolTip myTT;
        /// <summary>
        /// Y coordinate where the next link row goes; set in Load and advanced by FixLinks.
        /// </summary>
        private int LastTop;
        private IContainer components = null;

        #endregion

        #region Nested Types

        /// <summary>
        /// Each value equals the ImageList index named after it in InitializeComponent, so
        /// (int)ShowIcon picks the image, e.g. Globe = 5 is "Globe.png"; a new member needs an
        /// image at the same index.
        /// </summary>
        internal enum IconToDisplay
        {
            Cancel = 0,
            Check = 1,
            Delete = 2,
            Download = 3,
            Favorites = 4,
            Globe = 5,
            Help = 6,
            Information = 7,
            Negative = 8,
            Positive = 9,
            Remove = 10,
            Search = 11,
            Upload = 12
        }

        #endregion

        #region Protected Methods
        //member

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods
        //member

        #region Designer generated code

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmNotification));
            myPanel = new A1Panel();
            imgClose = new PictureBox();
            lblTitle = new LinkLabel();
            lblText = new myLabel();
            IconToShow = new PictureBox();
            ShowTimer = new Timer(components);
            HideTimer = new Timer(components);
            ShowingTimer = new Timer(components);
            IL = new ImageList(components);
            myTT = new ToolTip(components);
            myPanel.SuspendLayout();
            ((ISupportInitialize)imgClose).BeginInit();
            ((ISupportInitialize)IconToShow).BeginInit();
            SuspendLayout();
            //
            //myPanel
            //
            myPanel.BackColor = Color.DimGray;
            myPanel.BorderColor = Color.DimGray;
            myPanel.Controls.Add(imgClose);
            myPanel.Controls.Add(lblTitle);
            myPanel.Controls.Add(lblText);
            myPanel.Controls.Add(IconToShow);
            myPanel.Dock = DockStyle.Fill;
            myPanel.GradientEndColor = Color.SteelBlue;
            myPanel.GradientStartColor = Color.Black;
            myPanel.Image = null;
            myPanel.ImageLocation = new Point(4, 4);
            myPanel.Location = new Point(0, 0);
            myPanel.Name = "myPanel";
            myPanel.RoundCornerRadius = 15;
            myPanel.ShadowOffSet = 1;
            myPanel.Size = new Size(362, 273);
            myPanel.TabIndex = 0;
            myPanel.Click += Clicked;
            myPanel.MouseDown += MouseDownMove;
            //
            //imgClose
            //
            imgClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            imgClose.BackColor = Color.Transparent;
            imgClose.Location = new Point(326, 5);
            imgClose.Name = "imgClose";
            imgClose.Size = new Size(24, 24);
            imgClose.TabIndex = 6;
            imgClose.TabStop = false;
            //
            //lblTitle
            //
            lblTitle.BackColor = Color.Transparent;
            lblTitle.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 161);
            lblTitle.LinkColor = Color.White;
            lblTitle.Location = new Point(57, 9);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(115, 20);
            lblTitle.TabIndex = 5;
            lblTitle.TabStop = true;
            lblTitle.Text = "Title";
            lblTitle.TextAlign = ContentAlignment.TopCenter;
            lblTitle.LinkClicked += lblTitle_LinkClicked;
            //
            //lblText
            //
            lblText.AutoSize = true;
            lblText.BackColor = Color.Transparent;
            lblText.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 161);
            lblText.ForeColor = Color.White;
            lblText.Location = new Point(12, 59);
            lblText.Name = "lblText";
            lblText.Size = new Size(0, 17);
            lblText.TabIndex = 4;
            lblText.MouseDown += MouseDownMove;
            //
            //IconToShow
            //
            IconToShow.BackColor = Color.Transparent;
            IconToShow.Location = new Point(3, 3);
            IconToShow.Name = "IconToShow";
            IconToShow.Size = new Size(32, 32);
            IconToShow.SizeMode = PictureBoxSizeMode.StretchImage;
            IconToShow.TabIndex = 2;
            IconToShow.TabStop = false;
            IconToShow.Click += Clicked;
            IconToShow.MouseDown += MouseDownMove;
            //
            //ShowTimer
            //
            ShowTimer.Interval = 10;
            ShowTimer.Tick += ShowTimer_Tick;
            //
            //HideTimer
            //
            HideTimer.Interval = 10;
            HideTimer.Tick += HideTimer_Tick;
            //
            //ShowingTimer
            //
            ShowingTimer.Interval = 1000;
            ShowingTimer.Tick += ShowingTimer_Tick;
            //
            //IL
            //
            IL.ImageStream = (ImageListStreamer)resources.GetObject("IL.ImageStream");
            IL.TransparentColor = Color.DimGray;
            IL.Images.SetKeyName(0, "Cancel.png");
            IL.Images.SetKeyName(1, "Check.png");
            IL.Images.SetKeyName(2, "Delete.png");
            IL.Images.SetKeyName(3, "Download.png");
            IL.Images.SetKeyName(4, "Favorites.png");
            IL.Images.SetKeyName(5, "Globe.png");
            IL.Images.SetKeyName(6, "Help.png");
            IL.Images.SetKeyName(7, "Information.png");
            IL.Images.SetKeyName(8, "Negative.png");
            IL.Images.SetKeyName(9, "Positive.png");
            IL.Images.SetKeyName(10, "Remove.png");
            IL.Images.SetKeyName(11, "Search.png");
            IL.Images.SetKeyName(12, "Upload.png");
            //
            //myTT
            //
            myTT.AutoPopDelay = 100000;
            myTT.InitialDelay = 500;
            myTT.IsBalloon = true;
            myTT.ReshowDelay = 100;
            myTT.ToolTipIcon = ToolTipIcon.Info;
            //
            //frmNotification
            //
            AutoScaleDimensions = new SizeF(6.0F, 13.0F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.DimGray;
            ClientSize = new Size(362, 273);
            Controls.Add(myPanel);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.None;
            Icon = ((Icon)resources.GetObject("$this.Icon"));
            Name = "frmNotification";
            Opacity = 0D;
            Text = "Notification";
            TopMost = true;
            TransparencyKey = Color.DimGray;
            Load += frmNotification_Load;
            myPanel.ResumeLayout(false);
            myPanel.PerformLayout();
            ((ISupportInitialize)imgClose).EndInit();
            ((ISupportInitialize)IconToShow).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Control event handlers

        //design dependent (or data dependent!)
        private void frmNotification_Load(object sender, EventArgs e)
        {
            // The text is set before sizing so the auto-sized lblText already has its measured
            // size.
            lblTitle.Text = NotificationTitle;
            lblText.Text = NotificationText;
            IconToShow.Image = IL.Images[(int)ShowIcon];

            // An 80-pixel margin around the text, e.g. a 200-pixel label gives a width of 280.
            Width = lblText.Width + 80;

            // E.g. text 17 high, title 20 high at top 9: 17 + 20 + 9 + 50 = 96.
            Height = lblText.Height + lblTitle.Height + lblTitle.Top + 50;

            // Anything under 100 jumps to 120, so 96 becomes 120 while 100 stays 100.
            if(Height < 100)
                Height = 120;

            // With search only, link rows start just under the icon (3 + 32 + 2 = 37); otherwise
            // they start below the current height.
            if(Res.ZangaSettings.UseSearch && (!Res.ZangaSettings.UseTranslation))
            {
                LastTop = IconToShow.Top + IconToShow.Height + 2;
            }
            else
            {
                LastTop = Height;
            }

            // FixLinks can change Width and Height, so the placement below has to come after it.
            if(myLinkList != null)
                FixLinks();

            // Anchors the window's bottom-right corner to the working area's height and width.
            Top = Screen.PrimaryScreen.WorkingArea.Height - Height;
            Left = Screen.PrimaryScreen.WorkingArea.Width - Width;

            // Only notifications carrying a link list appear in the taskbar, captioned with Term.
            if(myLinkList == null)
            {
                Text = string.Empty;
                ShowInTaskbar = false;
            }
            else
            {
                ShowInTaskbar = true;
                Text = Term;
            }

            // These handlers are removed again in HideNotification, so the close button stops
            // reacting once fading out starts.
            imgClose.Image = Resources.unpressedClose;
            imgClose.MouseClick += imgClose_MouseClick;
            imgClose.MouseEnter += imgClose_MouseEnter;
            imgClose.MouseLeave += imgClose_MouseLeave;

            myTT.ToolTipIcon = ToolTipIcon.Info;
            myTT.ToolTipTitle = Application.ProductName;
            // The hint matches lblTitle_LinkClicked, which opens Notepad only when
            // EnableTitleClick is set.
            if(EnableTitleClick)
            {
                myTT.SetToolTip(lblTitle, "Left click opens the text in notepad,\nright click copies the text to clipboard");
            }
            else
            {
                myTT.SetToolTip(lblTitle, "Right click copies the text to clipboard");
            }
            myTT.SetToolTip(imgClose, "Closes the notification");

            myTT.SetToolTip(lblText, "Right click copies the text to clipboard");

            // Opacity starts at 0 from InitializeComponent, so the form is invisible until this
            // fade-in runs.
            ShowTimer.Enabled = true;
        }

        /// <summary>
        /// Adds 0.05 every 10 ms, about 20 ticks to full opacity, then hands over to the one-second
        /// ShowingTimer.
        /// </summary>
        private void ShowTimer_Tick(object sender, EventArgs e)
        {
            if(Opacity < 1D)
            {
                Opacity += 0.05D;
            }
            else
            {
                ShowTimer.Enabled = false;
                ShowingTimer.Enabled = true;
            }
        }

        private int SecondsEllapsed = 0;
        private void ShowingTimer_Tick(object sender, EventArgs e)
        {
            SecondsEllapsed++;
            // Compared by equality, so a SecondsToShow of 0 or less is never reached and the
            // notice stays until closed by hand.
            if(SecondsEllapsed == SecondsToShow)
            {
                ShowingTimer.Enabled = false;
                SecondsEllapsed = 0;
                HideNotification();
            }
        }

        /// <summary>
        /// Fades out in 0.05 steps; at zero opacity Term is cleared and the form closes.
        /// </summary>
        private void HideTimer_Tick(object sender, EventArgs e)
        {
            if(Opacity > 0D)
            {
                Opacity -= 0.05D;
            }
            else
            {
                ShowingTimer.Enabled = false; //CAUTIOUS: to make sure it is disabled!
                Term = string.Empty;
                Close();
            }
        }

        /// <summary>
        /// Wired to the panel and the icon, so a click anywhere on them dismisses the notice.
        /// </summary>
        private void Clicked(object sender, EventArgs e)
        {
            HideNotification();
        }

        private void txtESC_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true; //to prevent the ESC key to be displayed in the text
        }

        /// <summary>
        /// Stops both showing timers and detaches the close-button handlers before fading, so a
        /// later tick or click during fade-out can't restart the cycle; the form also leaves
        /// Res.Notifications right away, not when it closes.
        /// </summary>
        internal void HideNotification()
        {
            ShowTimer.Enabled = false;
            ShowingTimer.Enabled = false;
            imgClose.MouseClick -= imgClose_MouseClick;
            imgClose.MouseEnter -= imgClose_MouseEnter;
            imgClose.MouseLeave -= imgClose_MouseLeave;
            SecondsEllapsed = 0;
            Res.Notifications.Remove(this);
            HideTimer.Enabled = true;
        }

        /// <summary>
        /// Left click, only with EnableTitleClick, writes the text to zAngA.txt under Res.tmpPath
        /// and opens it in Notepad; right click copies it to the clipboard.
        /// </summary>
        private void lblTitle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            switch(e.Button)
            {
                case MouseButtons.Left:
                    {
                        if(EnableTitleClick)
                        {
                            //write translation / text into tmp file
                            TextWriter TW = new StreamWriter(Res.tmpPath + "zAngA.txt");
                            TW.Write(NotificationText);
                            TW.Close();

                            Process P = null;
                            try
                            {
                                P = new Process();

                                P.StartInfo.FileName = "notepad";
                                P.StartInfo.Arguments = Res.tmpPath + "zAngA.txt";

                                P.Start();
                            }
                            catch(Exception E)
                            {
                                // A failure to start Notepad is reported as another notification
                                // rather than thrown.
                                Res.Notify(Application.ProductName, "Exception occured :" + "\n\n" + E.Message, 5,
                                    frmNotification.IconToDisplay.Remove, false, null, "Error");
                            }
                        }
                        break;
                    }
                case MouseButtons.Right:
                    {
                        CopyTranslationToClipboard(); break;
                    }
            }
        }

        private void CopyTranslationToClipboard()
        {
            // Clipboard.SetText throws on null or empty text, so a notice without text copies
            // nothing.
            if(string.IsNullOrEmpty(NotificationText))
                return;
            Clipboard.SetText(NotificationText);
            // The confirmation is itself a separate notification with the Positive icon.
            Res.Notify(Application.ProductName, "Copied to clipboard!", 5, frmNotification.IconToDisplay.Positive, false, null, null);
        }

        private void FixLinks()
        {
            int MaxWidthTBD = 0;
            // A null NotificationText is not equal to string.Empty, so only an empty string with
            // no links gives the "Nothing to show!" notice.
            if(myLinkList.Count == 0 && NotificationText == string.Empty)
            {
                ShowIcon = IconToDisplay.Cancel;
                IconToShow.Image = IL.Images[(int)ShowIcon];
                lblText.Text = "Nothing to show!";
                Width = 200;
            }
            else
            {
                // Each link becomes a LinkItem stacked from LastTop down, e.g. starting at 37 with
                // rows 25 high gives tops 37, 62, 87.
                foreach(Link L in myLinkList)
                {
                    LinkItem LI = new LinkItem();
                    LI.myLink = L;
                    myPanel.Controls.Add(LI);
                    LI.Top = LastTop;
                    LastTop += LI.Height;
                    if(LI.Width > MaxWidthTBD)
                        MaxWidthTBD = LI.Width;
                }
                // Height ends 20 pixels below the last row; width grows to the widest row plus 10
                // only when that row is wider than the form.
                Height = LastTop + 20;
                if(MaxWidthTBD > Width)
                    Width = MaxWidthTBD + 10;
            }
        }

        private void imgClose_MouseEnter(object sender, EventArgs e)
        {
            imgClose.Image = Resources.pressedClose;
        }

        private void imgClose_MouseLeave(object sender, EventArgs e)
        {
            imgClose.Image = Resources.unpressedClose;
        }

        private void imgClose_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click closes; a right click is ignored.
            switch(e.Button)
            {
                case MouseButtons.Left:
                HideNotification();
                break;

                case MouseButtons.Right:
                break;
            }
        }

        /// <summary>
        /// Wired to the panel, icon and text label: a left press drags the window, and a right
        /// press copies when it is on lblText and dismisses the notice anywhere else.
        /// </summary>
        private void MouseDownMove(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
            else if(e.Button == MouseButtons.Right)
            {
                // The full type name must be exactly zAngA.myLabel, so a subclass of myLabel would
                // not count and its right click would dismiss instead.
                var sn = sender.GetType().ToString();
                if(sn == "zAngA.myLabel")
                {
                    var label = sender as myLabel;
                    if(label.Name == "lblText")
                    {
                        CopyTranslationToClipboard();
                        return;
                    }
                }
                HideNotification();
            }
        }
        #endregion

        #endregion

        #region Constructors

        public frmNotification()
        {
            InitializeComponent();
        }

        #endregion

        #region Instance Properties

        internal string NotificationTitle { get; set; }

        internal string NotificationText { get; set; }

        private IconToDisplay showIcon;
        internal IconToDisplay ShowIcon
        {
            get { return showIcon; }
            set { showIcon = value; }
        }

        internal string Term { get; set; }

        internal int SecondsToShow { get; set; }

        private bool enableTitleClick;
        internal bool EnableTitleClick
        {
            get { return enableTitleClick; }
            set { enableTitleClick = value; }
        }

        private List<Link> linkList;
        /// <summary>
        /// Null means a plain notification with no link rows and no taskbar entry.
        /// </summary>
        internal List<Link> myLinkList
        {
            get { return linkList; }
            set { linkList = value; }
        }
        #endregion
    }
    #endregion
}
