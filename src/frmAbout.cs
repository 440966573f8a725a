/*
 * Shows a borderless About window that fades in and out. Load starts ShowTimer, which raises
 * Opacity by 0.05 every 10 ms tick from 0 toward 1, about 20 ticks. Clicking the panel, labels,
 * logo or background calls ManageClose, which stops the fade-in and starts HideTimer, whose ticks
 * lower Opacity and close the form at 0. TransparencyKey equals the DimGray back colour, so areas
 * painted in that colour become see-through.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace zAngA
{
    internal class frmAbout : Form
    {
        private Notification.A1Panel myPanel;
        private GroupBox frameMain;
        private Label lblMain;
        private PictureBox pictureBox1;
        private Label label1;
        private LinkLabel linkEZ;
        private Label label3;
        private LinkLabel linkLicense;
        private PictureBox imgDonate;
        private Label label2;
        private Label label6;
        private Label label5;
        private Label label7;
        private myLabel BGLabel;
        /// <summary>
        /// Holds the two donate images: index 0 at rest, index 1 while the mouse is over the image.
        /// </summary>
        private ImageList IL;
        private LinkLabel linkSendFeedback;
        private ToolTip myTT;
        private System.Windows.Forms.Timer HideTimer;
        private System.Windows.Forms.Timer ShowTimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.myPanel = new Notification.A1Panel();
            this.frameMain = new System.Windows.Forms.GroupBox();
            this.imgDonate = new System.Windows.Forms.PictureBox();
            this.linkEZ = new System.Windows.Forms.LinkLabel();
            this.linkSendFeedback = new System.Windows.Forms.LinkLabel();
            this.linkLicense = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMain = new System.Windows.Forms.Label();
            this.IL = new System.Windows.Forms.ImageList(this.components);
            this.myTT = new System.Windows.Forms.ToolTip(this.components);
            this.HideTimer = new System.Windows.Forms.Timer(this.components);
            this.ShowTimer = new System.Windows.Forms.Timer(this.components);
            this.BGLabel = new zAngA.myLabel();
            this.myPanel.SuspendLayout();
            this.frameMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDonate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // myPanel
            // 
            this.myPanel.BackColor = System.Drawing.Color.DimGray;
            this.myPanel.BorderColor = System.Drawing.Color.DimGray;
            this.myPanel.Controls.Add(this.frameMain);
            this.myPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPanel.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myPanel.GradientEndColor = System.Drawing.Color.SteelBlue;
            this.myPanel.GradientStartColor = System.Drawing.Color.Black;
            this.myPanel.Image = null;
            this.myPanel.ImageLocation = new System.Drawing.Point(0, 0);
            this.myPanel.Location = new System.Drawing.Point(9, 9);
            this.myPanel.Name = "myPanel";
            this.myPanel.RoundCornerRadius = 15;
            this.myPanel.ShadowOffSet = 1;
            this.myPanel.Size = new System.Drawing.Size(407, 245);
            this.myPanel.TabIndex = 0;
            this.myPanel.Click += new System.EventHandler(this.myPanel_Click);
            // 
            // frameMain
            // 
            this.frameMain.BackColor = System.Drawing.Color.Transparent;
            this.frameMain.Controls.Add(this.imgDonate);
            this.frameMain.Controls.Add(this.linkEZ);
            this.frameMain.Controls.Add(this.linkSendFeedback);
            this.frameMain.Controls.Add(this.linkLicense);
            this.frameMain.Controls.Add(this.pictureBox1);
            this.frameMain.Controls.Add(this.label3);
            this.frameMain.Controls.Add(this.label7);
            this.frameMain.Controls.Add(this.label6);
            this.frameMain.Controls.Add(this.label5);
            this.frameMain.Controls.Add(this.label2);
            this.frameMain.Controls.Add(this.label1);
            this.frameMain.Controls.Add(this.lblMain);
            this.frameMain.Controls.Add(this.BGLabel);
            this.frameMain.Location = new System.Drawing.Point(6, 1);
            this.frameMain.Name = "frameMain";
            this.frameMain.Size = new System.Drawing.Size(386, 226);
            this.frameMain.TabIndex = 0;
            this.frameMain.TabStop = false;
            // 
            // imgDonate
            // 
            this.imgDonate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgDonate.Image = ((System.Drawing.Image)(resources.GetObject("imgDonate.Image")));
            this.imgDonate.Location = new System.Drawing.Point(256, 157);
            this.imgDonate.Name = "imgDonate";
            this.imgDonate.Size = new System.Drawing.Size(74, 21);
            this.imgDonate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgDonate.TabIndex = 3;
            this.imgDonate.TabStop = false;
            // 
            // linkEZ
            // 
            this.linkEZ.AutoSize = true;
            this.linkEZ.LinkColor = System.Drawing.Color.White;
            this.linkEZ.Location = new System.Drawing.Point(168, 40);
            this.linkEZ.Name = "linkEZ";
            this.linkEZ.Size = new System.Drawing.Size(134, 13);
            this.linkEZ.TabIndex = 2;
            this.linkEZ.TabStop = true;
            this.linkEZ.Text = "http://www.vendor.example";
            this.linkEZ.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkClicked);
            // 
            // linkSendFeedback
            // 
            this.linkSendFeedback.AutoSize = true;
            this.linkSendFeedback.LinkColor = System.Drawing.Color.White;
            this.linkSendFeedback.Location = new System.Drawing.Point(168, 108);
            this.linkSendFeedback.Name = "linkSendFeedback";
            this.linkSendFeedback.Size = new System.Drawing.Size(134, 13);
            this.linkSendFeedback.TabIndex = 2;
            this.linkSendFeedback.TabStop = true;
            this.linkSendFeedback.Text = "Send me some feedback!";
            this.myTT.SetToolTip(this.linkSendFeedback, "Questions, suggestions... or just say hello!");
            this.linkSendFeedback.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSendFeedback_LinkClicked);
            // 
            // linkLicense
            // 
            this.linkLicense.AutoSize = true;
            this.linkLicense.LinkColor = System.Drawing.Color.White;
            this.linkLicense.Location = new System.Drawing.Point(168, 83);
            this.linkLicense.Name = "linkLicense";
            this.linkLicense.Size = new System.Drawing.Size(135, 13);
            this.linkLicense.TabIndex = 2;
            this.linkLicense.TabStop = true;
            this.linkLicense.Text = "This program is Freeware";
            this.linkLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLicense_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(6, 21);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.myTT.SetToolTip(this.pictureBox1, "zAngA!");
            this.pictureBox1.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(60, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(304, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Using components from: Codeplex, Google, vbAccelerator";
            this.label3.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(8, 197);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(39, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Alex";
            this.label7.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(8, 181);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(165, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Thanks for using this program.";
            this.label6.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(8, 157);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(224, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "You can show your gratitude by donating!";
            this.label5.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(8, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(373, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "All program functions are provided for free, no restrictions whatsoever.";
            this.label2.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(60, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Created by Alex";
            this.label1.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // lblMain
            // 
            this.lblMain.AutoSize = true;
            this.lblMain.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.lblMain.ForeColor = System.Drawing.Color.White;
            this.lblMain.Location = new System.Drawing.Point(60, 18);
            this.lblMain.Name = "lblMain";
            this.lblMain.Size = new System.Drawing.Size(109, 13);
            this.lblMain.TabIndex = 0;
            this.lblMain.Text = "zAngA! by Vendorsoft";
            this.lblMain.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // IL
            // 
            this.IL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL.ImageStream")));
            this.IL.TransparentColor = System.Drawing.Color.Transparent;
            this.IL.Images.SetKeyName(0, "Donate1.gif");
            this.IL.Images.SetKeyName(1, "Donate2.gif");
            // 
            // HideTimer
            // 
            this.HideTimer.Interval = 10;
            this.HideTimer.Tick += new System.EventHandler(this.HideTimer_Tick);
            // 
            // ShowTimer
            // 
            this.ShowTimer.Interval = 10;
            this.ShowTimer.Tick += new System.EventHandler(this.ShowTimer_Tick);
            // 
            // BGLabel
            // 
            this.BGLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BGLabel.Location = new System.Drawing.Point(3, 18);
            this.BGLabel.Name = "BGLabel";
            this.BGLabel.Size = new System.Drawing.Size(380, 205);
            this.BGLabel.TabIndex = 4;
            this.BGLabel.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // frmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(425, 263);
            this.ControlBox = false;
            this.Controls.Add(this.myPanel);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.Opacity = 0D;
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About zAngA!";
            this.TransparencyKey = System.Drawing.Color.DimGray;
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            this.myPanel.ResumeLayout(false);
            this.frameMain.ResumeLayout(false);
            this.frameMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDonate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private IContainer components = null;

        public frmAbout()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The donate image handlers are attached here and removed in ManageClose, so the image
        /// stops reacting once the fade-out starts.
        /// </summary>
        private void frmAbout_Load(object sender, EventArgs e)
        {
            this.ShowTimer.Enabled = true;
            this.imgDonate.Image = this.IL.Images[0];
            this.imgDonate.MouseEnter += new EventHandler(this.imgDonate_MouseEnter);
            this.imgDonate.MouseLeave += new EventHandler(this.imgDonate_MouseLeave);
            this.imgDonate.Click += new EventHandler(this.imgDonate_Click);
        }

        private void myPanel_Click(object sender, EventArgs e)
        {
            this.ManageClose();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ManageClose();
        }

        /// <summary>
        /// Calling this twice does no harm: removing a handler that is not attached does nothing,
        /// and HideTimer is simply enabled again.
        /// </summary>
        private void ManageClose()
        {
            this.imgDonate.MouseEnter -= new EventHandler(this.imgDonate_MouseEnter);
            this.imgDonate.MouseLeave -= new EventHandler(this.imgDonate_MouseLeave);
            this.imgDonate.Click -= new EventHandler(this.imgDonate_Click);
            this.ShowTimer.Enabled = false;
            this.HideTimer.Enabled = true;
        }

        /// <summary>
        /// The link's own text is used as the target, so changing linkEZ.Text changes where the
        /// link goes.
        /// </summary>
        private void LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel label = sender as LinkLabel;
            Process.Start(label.Text);
        }

        private void ShowTimer_Tick(object sender, EventArgs e)
        {
            if (base.Opacity != 1.0)
            {
                base.Opacity += 0.05;
            }
            else
            {
                this.ShowTimer.Enabled = false;
            }
        }

        /// <summary>
        /// HideTimer is stopped before Close, so it does not tick again after the form closes.
        /// </summary>
        private void HideTimer_Tick(object sender, EventArgs e)
        {
            if (base.Opacity != 0.0)
            {
                base.Opacity -= 0.05;
            }
            else
            {
                this.HideTimer.Enabled = false;
                base.Close();
            }
        }

        private void linkLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://en.wikipedia.org/wiki/Freeware");
        }

        private void imgDonate_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
        }

        private void imgDonate_MouseEnter(object sender, EventArgs e)
        {
            this.imgDonate.Image = this.IL.Images[1];
        }

        private void imgDonate_MouseLeave(object sender, EventArgs e)
        {
            this.imgDonate.Image = this.IL.Images[0];
        }

        /// <summary>
        /// UseShellExecute lets the shell pass the mailto URI to the default mail program, since
        /// the URI cannot be run as an executable.
        /// </summary>
        private void linkSendFeedback_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string mailtoaddress = "mailto:feedback@vendor.example?subject=Hello!&";
            Process mailClient = new Process();
            mailClient.StartInfo.FileName = mailtoaddress;
            mailClient.StartInfo.UseShellExecute = true;
            mailClient.StartInfo.RedirectStandardOutput = false;
            mailClient.Start();
        }
    }
}
