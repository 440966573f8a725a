/*
 * Shows one search result as a small user control: a bold position number, a title and a clickable
 * URL, sized to fit its text. Setting myLink fills the labels, shortens long URLs, sets colours
 * and tooltips from the settings in Res, and recomputes the control's height and width, so it must
 * be set again whenever the shown link changes. Clicking the URL opens or copies the full address,
 * and hovering the control raises the newest notification window.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace zAngA
{
    public class LinkItem : UserControl
    {
        private Link _myLink;
        private myLabel lblTitle;
        private LinkLabel linkURL;
        private ToolTip myTT;
        private myLabel lblPosition;
        private myLabel lblW;
        /// <summary>
        /// Text for the position tooltip: the URL, cut the same way as the visible link text.
        /// </summary>
        private string checkOutString;
        private IContainer components = null;

        public LinkItem()
        {
            this.InitializeComponent();
        }

        private string CheckOutString
        {
            get
            {
                return this.checkOutString;
            }
            set
            {
                this.checkOutString = value;
            }
        }

        /// <summary>
        /// The setter needs a non-null Link whose URL is non-null. Texts are set before positions
        /// because the labels auto-size, so lblPosition.Width is only final once its text is in.
        /// </summary>
        internal Link myLink
        {
            get
            {
                return this._myLink;
            }
            set
            {
                this._myLink = value;
                this.lblPosition.Text = this._myLink.Position.ToString();
                this.lblTitle.Text = this._myLink.Title;
                if (this._myLink.URL.Length <= 60)
                {
                    this.linkURL.Text = this._myLink.URL;
                }
                else
                {
                    // A 75-character URL shows its first 59 characters plus "...", 62 characters
                    // in all; a URL of exactly 60 is shown whole.
                    this.linkURL.Text = this._myLink.URL.Substring(0, 59) + "...";
                }
                // Tag keeps the full URL, so clicks act on it rather than on the shortened text.
                this.linkURL.Tag = this._myLink.URL;
                if (this._myLink.URL.Length <= 60)
                {
                    this.CheckOutString = this._myLink.URL;
                }
                else
                {
                    this.CheckOutString = this._myLink.URL.Substring(0, 59) + "...";
                }
                this.SetTT();
                // Title and URL both start 2 pixels right of the position number.
                this.lblTitle.Left = (this.lblPosition.Left + this.lblPosition.Width) + 2;
                this.linkURL.Left = (this.lblPosition.Left + this.lblPosition.Width) + 2;
                if (this._myLink.HighLight)
                {
                    this.lblTitle.ForeColor = Color.White;
                    this.linkURL.ForeColor = Color.White;
                }
                else
                {
                    this.lblTitle.ForeColor = Color.Gainsboro;
                    this.linkURL.LinkColor = Color.Gainsboro;
                }
                if (Res.ZangaSettings.UseSpecialKeys)
                {
                    this.myTT.SetToolTip(this.lblPosition, "Press " + this.lblPosition.Text + " to check out\n\n" + this.CheckOutString);
                }
                else
                {
                    this.myTT.SetToolTip(this.lblPosition, "HotKeys are disabled!");
                }
                // The control's height ends 5 pixels below the URL line.
                base.Height = (this.linkURL.Top + this.linkURL.Height) + 5;
                // Width follows the wider of URL and title: with position 20, URL 300 and title
                // 200 wide, the width is 300 + 20 + 5 = 325.
                if (this.linkURL.Width > this.lblTitle.Width)
                {
                    base.Width = (this.linkURL.Width + this.lblPosition.Width) + 5;
                }
                else
                {
                    base.Width = (this.lblTitle.Width + this.lblPosition.Width) + 5;
                }
                // lblW is shown or hidden only while this setting is on; otherwise it keeps its
                // earlier visibility, hidden by default.
                if (Res.ZangaSettings.HighLightWikipediaLinks)
                {
                    if (myLink.URL.Contains("wikipedia.org"))
                    {
                        lblW.Visible = true;
                        myTT.SetToolTip(lblW, "Press W to checkout the first Wikipedia result.");
                    }
                    else
                    {
                        lblW.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// The left button opens the full URL from Tag through the shell; the right button copies
        /// it and raises a notification. The tooltip is then set again.
        /// </summary>
        private void linkURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel label = sender as LinkLabel;
            switch (e.Button)
            {
                case MouseButtons.Left:
                    Process.Start(label.Tag.ToString());
                    break;

                case MouseButtons.Right:
                    Clipboard.SetText(label.Tag.ToString());
                    Res.Notify(Application.ProductName, "Copied link to clipboard!", 5, frmNotification.IconToDisplay.Positive, false, null, null);
                    break;
            }
            this.SetTT();
        }

        /// <summary>
        /// The URL tooltip is cleared before the title and text are set, so the new description
        /// replaces the old one. The description goes through Res.Wrap with a width of 60.
        /// </summary>
        private void SetTT()
        {
            this.myTT.SetToolTip(this.linkURL, null);
            this.myTT.ToolTipTitle = Application.ProductName;
            this.myTT.SetToolTip(this.linkURL, Res.Wrap(this.myLink.Description, 60));
        }

        private void LinkItem_MouseEnter(object sender, EventArgs e)
        {
            Res.ArrangeNotifications();
            // Last() throws on an empty sequence, hence the count check.
            if (Res.Notifications.Count > 0)
                Res.BringWindowToFront(Res.Notifications.Last().Handle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// myTT is created on components, so Dispose releases it. lblW starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.linkURL = new LinkLabel();
            this.myTT = new ToolTip(this.components);
            this.lblPosition = new myLabel();
            this.lblTitle = new myLabel();
            this.lblW = new myLabel();
            base.SuspendLayout();
            this.linkURL.AutoSize = true;
            this.linkURL.ForeColor = Color.White;
            this.linkURL.LinkColor = Color.White;
            this.linkURL.Location = new Point(61, 20);
            this.linkURL.Name = "linkURL";
            this.linkURL.Size = new Size(47, 15);
            this.linkURL.TabIndex = 1;
            this.linkURL.TabStop = true;
            this.linkURL.Text = "linkURL";
            this.linkURL.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkURL_LinkClicked);
            this.myTT.AutoPopDelay = 20000;
            this.myTT.InitialDelay = 500;
            this.myTT.IsBalloon = true;
            this.myTT.ReshowDelay = 100;
            this.myTT.ToolTipIcon = ToolTipIcon.Info;
            this.lblPosition.AutoSize = true;
            this.lblPosition.Font = new Font("Segoe UI", 12f, FontStyle.Bold, GraphicsUnit.Point, 161);
            this.lblPosition.ForeColor = Color.White;
            this.lblPosition.Location = new Point(1, 1);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new Size(64, 21);
            this.lblPosition.TabIndex = 0;
            this.lblPosition.Text = "lblTitle";
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 161);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(61, 1);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(46, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "lblTitle";
            this.lblW.AutoSize = true;
            this.lblW.Font = new Font("Times New Roman", 12f, FontStyle.Bold, GraphicsUnit.Point, 161);
            this.lblW.ForeColor = Color.White;
            this.lblW.Location = new Point(2, 22);
            this.lblW.Name = "lblW";
            this.lblW.Size = new Size(24, 19);
            this.lblW.TabIndex = 3;
            this.lblW.Text = "W";
            this.lblW.Visible = false;
            base.AutoScaleDimensions = new SizeF(7f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            base.Controls.Add(this.lblW);
            base.Controls.Add(this.linkURL);
            base.Controls.Add(this.lblPosition);
            base.Controls.Add(this.lblTitle);
            base.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, 161);
            base.Name = "LinkItem";
            base.Size = new Size(355, 173);
            this.MouseEnter += new EventHandler(this.LinkItem_MouseEnter);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
